/*
 * Drives one reward card: it loads the prefab named by the item's reference entry, flies from a
 * start position to its target slot frame by frame, and turns over when clicked or when the window
 * works through its drag queue. Card state feeds an animator integer and decides whether the turn
 * button is clickable. Each turn reports back to the window, which counts turned cards and chains
 * queued turns through the done callback.
 */
using UnityEngine;
using System;
using GarvaFen;

public class WCGGGUIWndSummonOpenCard : _ATALSubPrefabObj<WCGGGUIMonoSummonOpenCard> {
	#region override
	protected override string _monoAssetPath { get { return _m_sAssetPath; } }
	protected override string _monoObjName { get { return _m_sObjName; } }
	protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
	#endregion
	
	#region member
	private string _m_sAssetPath = null;
	private string _m_sObjName = null;
	private WCGGuiWndTexture _m_wIcon = null;
	private WCGGuiWndSprite _m_wQuality = null;
	private ItemData _m_itemInfo = null;
	private Vector2 _m_vCurPos = Vector2.zero;
	private Vector2 _m_vTargetPos = Vector2.zero;
	/// <summary>
	/// Rotation of the target slot, applied when the card starts flying.
	/// </summary>
	private Quaternion _m_vRotation;
	/// <summary>
	/// Units per second, set in Fly.
	/// </summary>
	private float _m_fSpeed = 0f;
	private Action _m_acFlyDone = null;
	private Action _m_acTurnDone = null;
	private EWCGSummonOpenCardState _m_eCurState = EWCGSummonOpenCardState.None;
	#endregion
	
	/// <summary>
	/// If a position or the item is null the card keeps no paths; a missing reference entry also
	/// leaves the asset path unset.
	/// </summary>
	public WCGGGUIWndSummonOpenCard(Transform _parent, RectTransform _initPos, RectTransform _targetPos, ItemData _itemInfo) : base (_parent) {
		if(null == _initPos || null == _targetPos || null == _itemInfo)
			return;
		_m_vCurPos = _initPos.anchoredPosition;
		_m_vTargetPos = _targetPos.anchoredPosition;
		_m_vRotation = _targetPos.localRotation;
		_m_itemInfo = _itemInfo;
		WCGSOUniformRefObj RefInfo = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_m_itemInfo.uniformId);
		if(null == RefInfo || null == RefInfo.summon_item_prefab_path_info)
			return;
		_m_sAssetPath = RefInfo.summon_item_prefab_path_info.assetPath;
		_m_sObjName = RefInfo.summon_item_prefab_path_info.wndObjName;
	}

	protected override void _onDiscard() {
		if(null != _m_wIcon)
			_m_wIcon.discard();
		_m_wIcon = null;
		if(null != _m_wQuality)
			_m_wQuality.discard();
		_m_wQuality = null;
	}
	protected override void _onHide() {
	}
	protected override void _onShow() {
	}
	protected override void _onInitDone() {
		if(null == _m_tObj)
			return;
		if(null != _m_tObj.imgIcon)
			_m_wIcon = new WCGGuiWndTexture(_m_tObj.imgIcon);
		if(null != _m_tObj.imgQuality)
			_m_wQuality = new WCGGuiWndSprite(_m_tObj.imgQuality);
		ALUGUICommon.combineBtnClick(_m_tObj.btnTurn, _onClick);
		ALUGUICommon.combineBtnLongPress(_m_tObj.btnTurn, _onLongPress);
		ALUGUICommon.combinePointerEnter(_m_tObj.btnTurn, _onPointerEnter);
		ALUGUICommon.combinePointerExit(_m_tObj.btnTurn, _onPointerExit);
		ALUGUICommon.combinePointerDown(_m_tObj.btnTurn, _onPointerDown);
		ALUGUICommon.combinePointerUp(_m_tObj.btnTurn, _onPointerUp);
		// The turn button stays hidden until FlyDone so a card cannot be turned mid-flight.
		ALUGUICommon.setGameObjEnable(_m_tObj.btnTurn, false);
		
		_m_acFlyDone = null;
		_m_acTurnDone = null;
		_m_eCurState = EWCGSummonOpenCardState.None;

        // Counts of 0 or less show an empty label.
        if (_m_itemInfo.getCount() > 0)
        {
			ALUGUICommon.setLabelTxt(_m_tObj.txtNum, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*XNum", _m_itemInfo.getCount()));
		}else {
			ALUGUICommon.setLabelTxt(_m_tObj.txtNum, string.Empty);
        }

		if(null != _m_wIcon)
			_m_wIcon.setTexture(_m_itemInfo.getTexIcon());
		if(null != _m_wQuality)
			_m_wQuality.setTexture(_m_itemInfo.getQualityIcon());
	}
	public void Fly(float _speedRate, Action _acFlyDone) {
		_m_acFlyDone = _acFlyDone;
		// Without a prefab instance the callback still runs at once, so the last card's tip is not
		// lost.
		if(null == _m_tObj){
			if(null != _m_acFlyDone)
				_m_acFlyDone();
			return;
		}
		_chgState(EWCGSummonOpenCardState.Flying);
		(_m_tObj.transform as RectTransform).anchoredPosition = _m_vCurPos;
		(_m_tObj.transform as RectTransform).localRotation = this._m_vRotation;
		// Speed scales with distance, so every card takes about 1/_speedRate seconds: 400 units at
		// rate 5 gives 2000 units per second, 0.2 s.
		_m_fSpeed = Vector2.Distance(_m_vCurPos, _m_vTargetPos) * _speedRate;
		ALMonoTaskMgr.instance.addNextFrameTask(new WCGGGUISummonOpenCardFlyTaskMono(this));
	}
	public void FlyByFrame() {
		if(null == _m_tObj)
			return;
		// Unscaled time keeps the flight moving when Time.timeScale is changed; MoveTowards never
		// overshoots and ends exactly on the target, which IsTouchDestination relies on.
		_m_vCurPos = Vector2.MoveTowards(_m_vCurPos, _m_vTargetPos, _m_fSpeed * Time.unscaledDeltaTime);
		(_m_tObj.transform as RectTransform).anchoredPosition = _m_vCurPos;
	}
	public void FlyDone() {
		if(null != _m_acFlyDone)
			_m_acFlyDone();
		ALUGUICommon.setGameObjEnable(_m_tObj.btnTurn, true);
	}
	public bool IsTouchDestination() {
		return _m_vCurPos == _m_vTargetPos;
	}
	#region turn card
	public void TurnCard(Action _acTurnDone) {
		_m_acTurnDone = _acTurnDone;
		// An already turned card completes at once, so the window's turn chain moves past it
		// without waiting.
		if(_m_eCurState == EWCGSummonOpenCardState.Turned) {
			if(null != _m_acTurnDone) 
				_m_acTurnDone();
			return;
		}
		// show card first unlock
		ALUGUICommon.setGameObjEnable(_m_tObj.goFirstUnlock, false);
		if(_m_itemInfo.getItemType() == EWCGItemType.CARD_CHIP) {
			WCGCardInfo _cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_m_itemInfo.subId);
			// Counts as a first unlock when chipNum is one less than the source count, for example
			// source count 1 and chipNum 0; turning then waits for the unlock popup to close, and
			// canTurnCard blocks drag turning meanwhile.
			if(null != _cardInfo && _cardInfo.chipNum == _m_itemInfo.getSrcCount() - 1) {
				ALUGUICommon.setGameObjEnable(_m_tObj.goFirstUnlock, true);
                WCGGGUIWndSummonOpen.instance.canTurnCard = false;
				WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueCardFirstUnlockNode(_m_itemInfo.subId, _onFirstUnlockClose));
			}else {
				_beginTurn();
			}
		}else {
			_beginTurn();
		}
	}
	private void _onFirstUnlockClose() {
		 WCGGGUIWndSummonOpen.instance.canTurnCard = true;
		_beginTurn();
	}
	private void _beginTurn() {
		_chgState(EWCGSummonOpenCardState.Turned);
		if(null == _m_tObj.anim){
			_showCardFace();
		}else
			ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_showCardFace), _m_tObj.duration_anim_turn == 0 ? 2 : _m_tObj.duration_anim_turn);
	}
	private void _showCardFace() {
		// Counts this card toward the close button before handing off to the next queued card.
		WCGGGUIWndSummonOpen.instance.CheckTurnLastCard();
		if(null != _m_acTurnDone)
			_m_acTurnDone();
	}
	#endregion
	// 事件
	private void _onClick(GameObject _go) {
		TurnCard(null);
	}
	private void _onLongPress() {
		_chgState(EWCGSummonOpenCardState.Pressing);
	}
	private void _onPointerEnter(Vector2 _pos) {
		// Entering a card while the button is held adds it to the drag queue; it turns when the
		// press ends.
		if(GarvaFen.ALInputControl.instance.isBtnPress(GarvaFen.EALGUIOpButtonType.OP_BTN)){
			_chgState(EWCGSummonOpenCardState.WaitTurn);
			WCGGGUIWndSummonOpen.instance.AddWaitTurnCard(this);
		}
	}
	private void _onPointerExit(Vector2 _pos) {
		// Leaving while held queues the card too, so a drag that starts on a card still picks it
		// up.
		if(GarvaFen.ALInputControl.instance.isBtnPress(GarvaFen.EALGUIOpButtonType.OP_BTN)){
			_chgState(EWCGSummonOpenCardState.WaitTurn);
			WCGGGUIWndSummonOpen.instance.AddWaitTurnCard(this);
		}
	}
	private void _onPointerDown(Vector2 _pos) {
	}
	private void _onPointerUp(Vector2 _pos) {
		_chgState(EWCGSummonOpenCardState.Idle);
	}
	private void _chgState(EWCGSummonOpenCardState _newState) {
		// Setting the current state again does nothing, so the animator is not re-triggered.
		if(_newState == _m_eCurState) 
			return;
		_m_eCurState = _newState;
		_playAnim();
		switch(_m_eCurState) {
		case EWCGSummonOpenCardState.WaitTurn:
		case EWCGSummonOpenCardState.Turned:
			// Queued and turned cards lose their button so a click cannot turn them again.
			ALUGUICommon.setGameObjEnable(_m_tObj.btnTurn, false);
			break;
		default:
			break;
		}
	}
	private void _playAnim() {
		if(null == _m_tObj.anim)
			return;
		// The animator's state parameter takes the enum's integer value.
		_m_tObj.anim.SetInteger("state", (int)_m_eCurState);
	}
}
public class WCGGGUISummonOpenCardFlyTaskMono : _IALBaseMonoTask {
	#region member
	private WCGGGUIWndSummonOpenCard _m_wCard = null;
	#endregion
	public WCGGGUISummonOpenCardFlyTaskMono(WCGGGUIWndSummonOpenCard _card) {
		_m_wCard = _card;
	}
	public void deal() {
		if(null == _m_wCard)
			return;
		// Arrival is checked before moving, so FlyDone runs the frame after the last step and the
		// task then stops rescheduling.
		if(_m_wCard.IsTouchDestination()){
			_m_wCard.FlyDone();
			return;
		}else {
			_m_wCard.FlyByFrame();
		}
		ALMonoTaskMgr.instance.addNextFrameTask(this);
	}
}
