/*
 * Replays a battle from stored reconnect data as a local, non-network stage. enterReplayStage
 * resolves the dungeon, builds the stage with a time scale, registers one opponent per room user,
 * keeps the raw bytes and enters the stage. reconnectReplayBeginBattleInfo later unpacks those
 * bytes into a RetCurBattleInfo, decompresses its zipped battle info, unpacks that into a
 * CurBattleInfo and starts the battle manager from it; startBattle then starts the battle thread.
 * Most player-facing hooks are empty, and _onBeginBattle calls enterSeePoint for every map cell
 * before installing NormalStageOp.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using GarvaFen;
using ZALSALIO.p010_BattleOp;
using ZALSALIO.p002_MatchOp;

// 战场典型场景驱动逻辑
public class WCGGStageBattleReconectReply : _AWCGGStageBattle
{
	/// <summary>
	/// Raw reconnect package; set by enterReplayStage and read by reconnectReplayBeginBattleInfo,
	/// so it stays null until the stage is created that way.
	/// </summary>
	private byte[] _m_arReconnectDatas;

	/// <summary>
	/// Unlike the live stage, this constructor is public and carries a time scale for the replay.
	/// </summary>
	public WCGGStageBattleReconectReply( WCGDungeonRefObj _dungeonRef, long _battleId, int _battleStageLevel , float _timeScale, EWCGRoomType _roomType ) : 
		base( _dungeonRef , _battleId , _battleStageLevel , _timeScale , _roomType )
	{
	}

	/// <returns>The reply battle stage.</returns>
	/// <param name="_battleId">Battle identifier.</param>
	/// <param name="roomInfo">Room info.</param>
	/// <param name="_reconnectDatas">Reconnect datas.</param>
	/// <param name="_timeScale">Time scale.</param>
	public static WCGGStageBattleReconectReply enterReplayStage( long _battleId, ZALSALIO_002_010_RetNormalRoomInfo roomInfo, byte[] _reconnectDatas, float _timeScale )
	{
		// Returns null and logs an error when the dungeon id is unknown; nothing is registered or
		// stored then.
		WCGDungeonRefObj dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef( roomInfo.getDungeonId() );
		if( dungeonRef == null )
		{
			Debug.LogError( "Can not find dungeon! dungeon id: " + roomInfo.getDungeonId() );
			return null;
		}

		WCGGStageBattleReconectReply battleStage = new WCGGStageBattleReconectReply( dungeonRef, _battleId, roomInfo.getBattleStageLevel() , _timeScale, (EWCGRoomType)roomInfo.getRoomType() );

		for( int i = 0 ; i < roomInfo.getUserInfo().Count ; i++ )
		{
			WCGNormalOpponent opponent = new WCGNormalOpponent( battleStage , roomInfo.getUserInfo()[ i ] );
			battleStage._m_sBattleMgr.BattleInfo.RegPlayer( opponent );
		}
		
		// The bytes are stored before enterStage, so they are already in place when the stage is
		// entered.
		battleStage._m_arReconnectDatas = _reconnectDatas;

		battleStage.enterStage();

		return battleStage;
	}

    /// <summary>
    /// These flags mark a local replay: no pause on timeline errors, no network, no actor checks,
    /// result, camp and replay button shown, but no grade, reward or ping.
    /// </summary>
    public override bool needPauseWhenTimeLineErr
    { 
		get{ return false; }
	}

	public override bool IsReplay
	{ 
		get{ return true; } 
	}

    public override bool IsDeepFog
    {
        get { return false; }
    }

	public override bool IsNetwork
	{ 
		get{ return false; } 
	}

    /// <summary>
    /// 是否测试战斗（游戏设定开关）
    /// </summary>
	public override bool IsTestBattle
	{ 
		get{ return false; } 
	}

	public override int DelayTime
	{ 
		get{ return 0; } 
	}

	public override bool NeedCheckActor
	{ 
		get{ return false; } 
	}

	public override bool NeedShowResult
	{ 
		get{ return true; } 
	}

	public override bool NeedShowResultGrade
	{ 
		get{ return false; } 
	}

	public override bool NeedShowCamp
	{ 
		get{ return true; } 
	}

	public override bool NeedShowResultReward
	{ 
		get{ return false; } 
	}

    public override bool NeedShowReplayButton
    {
        get { return true; }
    }

    public override bool NeedShowPing
    {
        get { return false; }
    }

	public override void Defeat( int _groupId, long _timeline )
	{
		_m_sBattleMgr.Defeat( _groupId, _timeline );
	}

	/// <summary>
	/// A locally ended replay opens the replay result screen.
	/// </summary>
	public override void doLocalBattleEnd()
	{
		// 打开结算界面
		WCGSingleton<BattleResultMgr>.instance.ShowResultReplay();
	}

	/// <summary>
	/// Builds a fresh result by adding the camp for each camp object index from 0 to CamObjCount
	/// minus 1, looked up by its camp_id, then ranks the teams.
	/// </summary>
	public override void doServerBattleEnd( List<int> _winGroupIds )
	{
		_m_dStageBattleResult = new WCGStageBattleResult();

		for( int i = 0 ; i < BattleMgr.CamObjCount ; i++ )
		{
			_m_dStageBattleResult.addCamp( BattleMgr.getCampById( BattleMgr.getCamObj( i ).camp_id ) );
		}

		// 战队排名排序
		_m_dStageBattleResult.calcuHonorTeam();
	}

	public override void onTimeLineError()
	{
	}

    /// <summary>
    //通知客户端，摄像机位置变化，需要刷新任何在这个过程中可能会有属性的东西
    /// </summary>
    public override void onCameraPosChg()
    {
        // Same camera refresh as the live stage except that map remarks are not refreshed.
        WCGGGUIWndBattle.instance.SetBattleMiniMapVisualBoxPosV3( WCGCameraController.instance.curFocusPos );

        WCGSingleton<WCGCreateBuilding>.instance.refreshBuildScreenDrag();
        WCGSingleton<WCGUseSkill>.instance.RefreshSkill();
        //客户端刷新主动技能面板
        WCGSingleton<WCGUseHeroSkill>.instance.RefreshSkillPos();
    }

    public override void onEnterBattleUIState( BattleUIState _battleUIState )
    {
    }

    public override void onExitBattleUIState( BattleUIState _battleUIState )
    {
    }

	public override void onActorKilled( WCGActorLogic _killer, WCGActorLogic _deader )
    {
    }

	public override void onActorInjuried( WCGActorLogic _caster, WCGActorLogic _instance )
    {
    }

	public override void onActorOperationComplete( WCGActorLogic _caster, WCGActorOperation _operation )
    {
    }

	/// <summary>
	/// The coordinates are packed into a Vector3; only GOLD and ROUGH amounts are shown, other
	/// resource types are ignored.
	/// </summary>
	public override void onShowResourceInfo( EWCGResourceTipType _tipType, EWCGResouceType _resType, int _value, float _x, float _y, float _z, long _timeline )
	{
		Vector3 locPos;
		locPos.x = _x;
		locPos.y = _y;
		locPos.z = _z;
        if (_resType == EWCGResouceType.GOLD || _resType == EWCGResouceType.ROUGH)
        {
            WCGGGUIWndBloodNoOp.instance.showResourceInfo(_tipType, locPos, _resType, _value, _timeline);
        }
    }

	public override void showSpeciHurtInfo( EWCGSpecialHurtTipType _tipType, string _showTip, float _x, float _y, float _z )
	{
		Vector3 locPos;
		locPos.x = _x;
		locPos.y = _y;
		locPos.z = _z;
        // A null tip text falls back to the translation looked up with "#*" followed by the tip
        // type's enum name.
        WCGGGUIWndBloodNoOp.instance.showSpecialHurtInfo(_tipType, locPos, _showTip == null ? WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _tipType) : _showTip);
	}

    public override void showMiniMapNoticeInfo(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType)
    {
    }

    public override void showMiniMapRemarkInfo(long _groupID, Vector3 _worldPos, EWCGMapRemark _remarkType)
    {
        // The minimap may not exist yet, so the remark is only shown when it does.
        if (WCGGGUIWndBattle.instance.miniMap != null)
        {
            WCGGGUIWndBattle.instance.miniMap.showMiniMapRemark(_groupID, _worldPos, _remarkType);
        }
	}

	public override void showRaceFaceInfo( int _groupId, long _faceId, WCGRaceRefObj _raceRef )
	{
	}

	public override void showQuickMessageNotice( int _groupId, long _uId, WCGQuickMessageRefObj _messageRef )
	{
	}

	public override void DoPlayerOperation( _AWCGPlayerOperation _operation )
	{}

	public override void noticeBuildingBuildFail( long _buildingActorId )
	{}

	public override void noticeResNotEnough()
	{}

	public override void noticeResNotEnough( EWCGResouceType _resType )
	{}

	public override void noticeTextInfo( string _info )
	{}

	public override void noticePopulationNotEnough()
	{
	}

	public override void onConfirmBuilding( WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel )
	{
	}

	/// <summary>
	/// The replay tick only updates the top bar's system power and time.
	/// </summary>
	public override void onTick()
	{
        WCGGGUIWndBattleTopBar.instance.updateSystemPowerAndTime();
	}

	protected override void _onTimerCheck()
	{
	}

	/// <summary>
	/// Unlike the live stage, quitting shows no loading mist: input is unlocked and the face camera
	/// reset at once, and only leaving the battle UI stage is queued as a mono task.
	/// </summary>
	public override void QuitBattle()
	{
		WCGSingleton<WCGNewInputListener>.instance.unlockInput();
		FaceCameraMgr.instance.reset();
		ALMonoTaskMgr.instance.addMonoTask( ALCommonActionMonoTask.createCommonActionTask(() => {

			WCGSingleton<WCGGUIQueueMgr>.instance.quitStage( EWCGUIQueueStageType.BATTLE, true );
		} ) );
	}

	public override void Victory( int _groupId, long _timeline )
	{
		_m_sBattleMgr.Victory( _groupId, _timeline );
	}

	public override void Draw( long _timeline )
	{
		_m_sBattleMgr.Draw( _timeline );
	}

	protected override void _onBeginBattle()
	{
		// Walks every cell of the map, width by length, calling enterSeePoint with false before
		// the operation state is set.
		for( int i = 0 ; i < BattleMgr.Map.mapWidth ; i++ )
		{
			for( int j = 0 ; j < BattleMgr.Map.mapLength ; j++ )
			{
                BattleMgr.Map.enterSeePoint(i, j , false);
			}
		}

        SetOperationState(new NormalStageOp());
	}

    // 收到服务器消息通知需要开始对战
	protected override void _afterBeginBattle()
	{
	}

	protected override void _onClearBattleRes()
	{
	}

	protected override void _onTDSCeneLoaded( Action<float> _processDelegate )
	{
		_m_sBattleMgr.PreloadMgr.PreloadMap( _processDelegate, _onPreLoadDone );
	}

	public override void initBattleUnit()
	{
	}

	public override void beginBattle( long _tickTime )
	{
	}

	protected void _onPreLoadDone()
	{
		// Uses _judgeCanSee, which always returns false, then queues the replay scene node, whose
		// init runs setStageInited.
		readyBattleData( _judgeCanSee );

		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGUISceneQueueReplayNode() );

		WCGGUISceneReplay.instance.regInitDelegate( setStageInited );
	}

	public void reconnectReplayBeginBattleInfo()
	{
		// Must run after enterReplayStage has stored the bytes; the outer package is read first,
		// then its zipped payload is decoded and read as CurBattleInfo.
		ZALSALIO_010_002_RetCurBattleInfo battleGroupRoomInfo = new ZALSALIO_010_002_RetCurBattleInfo();
		battleGroupRoomInfo.readPackage( _m_arReconnectDatas );				// 将数组类型的对象解包为 RetCurBattleInfo 类型对象

		ZALSALIO_010_002_CurBattleInfo batchInfo = new ZALSALIO_010_002_CurBattleInfo();
		batchInfo.readPackage( WCGSingleton<SevenZipTransition>.instance.Decoder( battleGroupRoomInfo.getZippedBattleInfo() ) );		// 解压缩后解包成 CurBattleInfo 对象

		// Passes true where the live stage passes its fog setting.
		_m_sBattleMgr.beginFromBattleInfo( batchInfo, true );
	}

	/// <summary>
	/// Starts the battle thread; expected after reconnectReplayBeginBattleInfo has loaded the
	/// battle state.
	/// </summary>
	public void startBattle()
	{
		_m_sBattleMgr.startBattleThread();
	}

	public override void onRemoveRecOperation( Actor3DRecOpInfo _opInfo )
	{}

	public override void onActorOperationCancel( WCGActorLogic _caster, WCGActorOperation _operation )
    {
    }

	public override void onCameraViewScaleChg( float _cameraViewScale )
	{}

    /// <summary>
    /// Each call creates a new input listener instance.
    /// </summary>
    public override _AWCGInput getDefaultInputListener()
    {
        return new LANRARIABattleInputListener();
    }
		
	/// <summary>
	/// No team counts as visible through this test in a replay.
	/// </summary>
	protected bool _judgeCanSee( WCGBattleTeam _team )
	{
		return false;
	}

    public override void OnApplicationPause(bool paused)
    {

    }

    protected override void _onShowTimerCheck()
    {
	}
}
