/*
 * Handles touches in the test battle scene. A single-finger press or drag start records a camera
 * anchor, a drag moves the camera, and a scale gesture zooms the camera and refreshes buildings
 * through their singletons. A click places a test actor at the touch position, using the actor,
 * team and toggles of the op data the WCGTestBattleOpMgr holds as current.
 */
using UnityEngine;


public class WCGTestBattleInputListener : _AWCGInput{

	private int pressCount;
	
	public WCGTestBattleInputListener(){
		
	}
	
	public override void Update(){
	}
	
	public override void OnPress( GameObject _go,  bool _press, WCGTouchInfo _touchInfo ){

		// Only a single touch records a camera anchor; multi-touch presses are ignored here.
		if( 1 != WCGSingleton<WCGNewInputListener>.instance.touchCount ){
			return;
		}

		WCGTouchInfo _firstTouchInfo = WCGSingleton<WCGNewInputListener>.instance.getFirstPressTouchInfo();
		if( null != _firstTouchInfo ){
			WCGSingleton<WCGBattleCameraControl>.instance.RecordBegin( _firstTouchInfo.curPos, _firstTouchInfo.opSerialize );
		}
	}

	public override void OnDragStart( GameObject _go, WCGTouchInfo _touchInfo ){		
		WCGSingleton<WCGBattleCameraControl>.instance.RecordBegin( _touchInfo.curPos , _touchInfo.opSerialize );
	}
	
	public override void OnDrag(GameObject _go, Vector2 _delta, WCGTouchInfo _touchInfo ){
		
		// Two or more touches leave the camera to OnScaleChg.
		if( WCGSingleton<WCGNewInputListener>.instance.touchCount >= 2 ){
			return;
		}
		
		WCGSingleton<WCGBattleCameraControl>.instance.ChangeMousePos( _touchInfo.curPos , _touchInfo.opSerialize);
	}
	
	public override void OnDragEnd(GameObject _go, WCGTouchInfo _touchInfo ){
	}
	
	public override void OnClick( GameObject _go, WCGTouchInfo _touchInfo ){
		
		if( pressCount >= 2 ){
			return;
		}

		Create( _touchInfo );
	}
	
	public override void OnHold( GameObject _go ){
	}
	
	private void Create( WCGTouchInfo _touchInfo ){

		OpponentUIGroupOpData _uiGroupOpData = WCGSingleton<WCGTestBattleOpMgr>.instance.CurrentOpData;
		if (_uiGroupOpData == null) {
			return;
		}

		// Nothing is created until the current op data has an actor, an actor level and a team.
		if (_uiGroupOpData.actorRef == null || _uiGroupOpData.actorLevel == null || _uiGroupOpData.team == null) {
			return;
		}

		// CREATE_MODE is checked first, so when both creation toggles are on it wins over
		// CREATE_NON_AI_ACTOR; with neither on, a click creates nothing.
		bool _isActorGuiding = _uiGroupOpData.getTgeState (EWCGTestBattleToggle.CREATE_MODE);

		if (_isActorGuiding) {
			//创建测试卡牌
			WCGSingleton<WCGBattleInteract>.instance.CreateTestActor ( _touchInfo.curPos, _uiGroupOpData.actorRef, _uiGroupOpData.level, _uiGroupOpData.team,  _uiGroupOpData.isInfiniteHp , _uiGroupOpData.isBattleMode ? EWCGActorOpState.BATTLE : EWCGActorOpState.DEFENCE);
			return;
		}


		//创建此类型的无AI的测试卡牌
		bool _isCreateNonAI = _uiGroupOpData.getTgeState(EWCGTestBattleToggle.CREATE_NON_AI_ACTOR);

		if (_isCreateNonAI) {
			
			WCGSingleton<WCGBattleInteract>.instance.CreateTestActorNoneAI ( _touchInfo.curPos, _uiGroupOpData.actorRef, _uiGroupOpData.level, _uiGroupOpData.team );
			return;
		}
	}
	
	public override void OnScaleChg( float _changeValue ){
		
		// The scale change is passed with its sign flipped.
		WCGSingleton<WCGBattleCameraControl>.instance.chgCameraScale( -_changeValue );
		WCGSingleton<WCGCreateBuilding>.instance.RefreshBuilding();
	}
	
	public override void OnExit(){
	}
}
