/*
 * Drives the window shown when a dummy match is found. refreshWindow fills in the map name and
 * sand-table texture from the dungeon's map config, and lays out the local player against a single
 * robot opponent. While the window is shown, a frame task counts down to a deadline set by
 * setCountDownTime and pushes whole-second changes to the time label. Hiding the window stops that
 * task and quits the countdown and dungeon-detail addition scenes if they are entered. Reset,
 * discard and refresh each bump the op serial exposed through opSerialize.
 */
using UnityEngine;

using GarvaFen;

using System.Collections.Generic;


public class WCGGGUIWndDummyMatchSucceed : _AWCGGGUIBasicWnd<WCGGGUIMonoMatchToBeConfirmed>
{
    #region 变量

    WCGGGUIWndTeamMemberGrid _m_wLeftSubWnd;
    WCGGGUIWndOpponentGrid _m_wRightSubWnd;
    WCGGGUIWndLoadingTip _m_wLoadingTipWnd;
    /// <summary>
    /// Absolute deadline in whole seconds of Time.realtimeSinceStartup, not a duration; set by
    /// setCountDownTime and compared against the truncated clock in _update.
    /// </summary>
    long _m_lCountTimeSec = 0;
    long _m_lCurLeftTimeSec = 0;
    /// <summary>
    /// Last remaining-seconds value _update passed to remainingTimeChg, so the label is only
    /// touched when the whole-second count changes.
    /// </summary>
    long _m_lLastLeftTimeSec = 0;
    WCGGuiWndTexture _m_wMapImage;

    /// <summary>
    /// Dungeon config from the latest refreshWindow call; the map-details button does nothing while
    /// it is null, and discard clears it.
    /// </summary>
    WCGDungeonRefObj _m_drDungeonRef = null;

    WCGTeamMemberInfo _m_tmiSelfPlayer;
    List<WCGTeamMemberInfo> _m_lSelfPlayerList;

    List<WCGTeamMemberInfo> _m_lEnemyPlayerList;

    WCGMonoTaskFrameCall _m_ftFrameTask;

    /// <summary>
    /// Incremented on each refresh, reset and discard, and exposed through opSerialize.
    /// </summary>
    int _m_iOpSerialize = 1;
    /// <summary>
    /// Value last shown by remainingTimeChg; it starts at -1 so that the first call, even with 0,
    /// updates the label.
    /// </summary>
    long _m_iShowTimes = -1;
    /// <summary>
    /// Starts true, so _update does nothing until setCountDownTime clears it; _update sets it again
    /// once the count reaches zero.
    /// </summary>
    bool _m_bIsStopCountDonwTime = true;
    #endregion 变量

    #region API
    /// <summary>
    /// 单例
    /// </summary>
    static WCGGGUIWndDummyMatchSucceed _g_instance = new WCGGGUIWndDummyMatchSucceed();
    /// <summary>
    /// Protected so the instance comes from the static field; the window sits on the NORMAL UI
    /// layer.
    /// </summary>
    protected WCGGGUIWndDummyMatchSucceed()
        : base(EALUIWndLayer.NORMAL)
    {
        

    }
    static public WCGGGUIWndDummyMatchSucceed instance
    {
        get
        {
            // The field is created eagerly, so this only rebuilds it if it is found null.
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndDummyMatchSucceed();
            }
            return _g_instance;
        }
    }

    public int opSerialize
    {
        get
        {
            return _m_iOpSerialize;
        }
    }

    #endregion API
    #region 接口


    protected override string _monoAssetPath
    {
        get
        {

            return WCGGGUIMonoMatchToBeConfirmed.assetPath;

        }
    }

    protected override string _monoObjName
    {
        get
        {

            return WCGGGUIMonoMatchToBeConfirmed.objName;
        }
    }
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        _initUpdateTask();
    }


    /// <summary>
    /// Only the frame task is stopped, not the countdown flag, so a countdown still running resumes
    /// against the same absolute deadline when the window is shown again.
    /// </summary>
    protected override void _onHideWnd()
    {
        _discardUpdateTask();

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.quitScene();
        }
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDungeonDetail>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDungeonDetail>.instance.quitScene();
        }

       
    }

    /// <summary>
    /// Reset keeps the wrappers for reuse: the grids are discarded and the tip and texture emptied,
    /// but unlike _onDiscard no reference is cleared.
    /// </summary>
    protected override void _onReset()
    {
        _m_iOpSerialize++;
        if (_m_wLeftSubWnd != null)
        {
            _m_wLeftSubWnd.discard();
        }
        if (_m_wRightSubWnd != null)
        {
            _m_wRightSubWnd.discard();
        }

        if (_m_wLoadingTipWnd != null)
        {
            _m_wLoadingTipWnd.resetWnd();
        }

        if (_m_wMapImage != null)
        {
            _m_wMapImage.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        _m_iOpSerialize++;
        if (_m_wLeftSubWnd != null)
        {
            _m_wLeftSubWnd.discard();
        }
        _m_wLeftSubWnd = null;
        if (_m_wRightSubWnd != null)
        {
            _m_wRightSubWnd.discard();
        }
        _m_wRightSubWnd = null;

        if (_m_wLoadingTipWnd != null)
        {
            _m_wLoadingTipWnd.discard();
        }
        _m_wLoadingTipWnd = null;

        if (_m_wMapImage != null)
        {
            _m_wMapImage.discard();
        }
        _m_wMapImage = null;

        _m_drDungeonRef = null;
    }

    /// <summary>
    /// Creates sub-window wrappers only for the parts the prefab provides, wires both buttons, and
    /// creates the two player lists that refreshWindow clears and refills; nothing is set up when
    /// wnd is null.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.teamMemberGrid)
        {
            _m_wLeftSubWnd = new WCGGGUIWndTeamMemberGrid(wnd.teamMemberGrid);
        }


        if (null != wnd.opponentGrid)
        {
            _m_wRightSubWnd = new WCGGGUIWndOpponentGrid(wnd.opponentGrid);
        }

        ALUGUICommon.combineBtnClick(wnd.btnReady, _onClickReadyBtn);


        if (wnd.monoLoadingTip != null)
        {
            _m_wLoadingTipWnd = new WCGGGUIWndLoadingTip(wnd.monoLoadingTip);
        }

        _m_wMapImage= new WCGGuiWndTexture(wnd.imgMap);

        ALUGUICommon.combineBtnClick(wnd.btnMapDetails, _onClickMapDetailsBtn);

        _m_lSelfPlayerList = new List<WCGTeamMemberInfo>();
        _m_lEnemyPlayerList = new List<WCGTeamMemberInfo>();
    }
    #endregion 接口

    /// <summary>
    /// Stores a deadline rather than a duration: with _countTime 30 at realtimeSinceStartup 12.7
    /// the deadline is 30 + 12 = 42. Clearing the stop flag is what lets _update start counting.
    /// </summary>
    public void setCountDownTime(int _countTime)
    {
        _m_lCountTimeSec = _countTime + (long)Time.realtimeSinceStartup;
        _m_bIsStopCountDonwTime = false;
    }

    /// <summary>
    /// Ignored when the window or the dungeon is missing. The serial is bumped and the dungeon
    /// stored before the map and team-config lookups, so a failed lookup logs an error and returns
    /// with the dungeon recorded but the labels and grids left unchanged.
    /// </summary>
    public void refreshWindow(WCGDungeonRefObj _dungeonRef)
    {
        if (null == wnd || null == _dungeonRef)
        {
            return;
        }
        _m_iOpSerialize++;
        _m_drDungeonRef = _dungeonRef;

        WCGMapRefObj mapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_dungeonRef.mapId);
        if (null == mapRef)
        {
            Debug.LogError("Error! can not find map Ref, mapId:  " + _dungeonRef.mapId);
            return;
        }

        WCGTeamConfigRefObj teamConfig = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigMap.getRef(_dungeonRef.team_config_id);
        if (null == teamConfig)
        {
            Debug.LogError("Error! can not find team config, team_config_id:  " + _dungeonRef.team_config_id);
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtMapName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(mapRef.name));

        if (null != _m_wMapImage)
        {
            _m_wMapImage.setTexture(mapRef.tex_sandtable);
        }
        if (null != _m_wMapImage)
        {
            _m_wMapImage.showWnd();
        }
        _m_lSelfPlayerList.Clear();
        // The local player's line-up is built from the dungeon's selected race, team config,
        // actors and heroes, and the player starts not ready.
        _m_tmiSelfPlayer = new WCGTeamMemberInfo(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.makeSelfPlayer());
        LANRARIABattleTeamInfo battleTeam = new LANRARIABattleTeamInfo();
        battleTeam.setRaceId(_m_drDungeonRef.select_race);
        battleTeam.setTeamConfigID(_m_drDungeonRef.team_config_id);
        battleTeam.setActorIds(_m_drDungeonRef.select_actor);
        battleTeam.setHeroIds(_m_drDungeonRef.select_hero);
        _m_tmiSelfPlayer.refreshLineUpInfo(battleTeam.toData()); 
        _m_tmiSelfPlayer.refreshReadyState(false);
        _m_lSelfPlayerList.Add(_m_tmiSelfPlayer);
        if (_m_wLeftSubWnd != null)
        {
            _m_wLeftSubWnd.setItemsList(_m_lSelfPlayerList,true);
        }

        _m_lEnemyPlayerList.Clear();
        // The opposing side is one robot player, marked ready from the start.
        WCGTeamMemberInfo robotPlayer = new WCGTeamMemberInfo(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.makeRobotPlayer());
        robotPlayer.refreshReadyState(true);
        _m_lEnemyPlayerList.Add(robotPlayer);
        if (_m_wRightSubWnd != null)
        {
            _m_wRightSubWnd.setItemsList(_m_lEnemyPlayerList, false,false);
        }

    }

    void _onClickReadyBtn(GameObject _go)
    {
    }

    /// <summary>
    /// Repeated values are skipped; a positive count is shown through the localized seconds text,
    /// and zero or below clears the label.
    /// </summary>
    public void remainingTimeChg(long _lefeTime)
    {
        if (null == wnd)
        {
            return;
        }
        if (_m_iShowTimes == _lefeTime)
        {
            return;
        }
        _m_iShowTimes = _lefeTime;
        if (_lefeTime > 0)
        {
            ALUGUICommon.setLabelTxt(wnd.txtTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*left_time_second",_m_iShowTimes));
        }
        else
        {
            ALUGUICommon.setLabelTxt(wnd.txtTime, string.Empty);
        }
    }

    #region  按帧回调光柱
    void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    /// <summary>
    /// Disposes of any earlier task first, so a repeated show replaces the task rather than adding
    /// a second one.
    /// </summary>
    void _initUpdateTask()
    {
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    /// <summary>
    /// Example: with deadline 42 at realtime 40.3, 2 seconds are left. When the truncated clock
    /// reaches 42 the value is 0, remainingTimeChg clears the label, and the stop flag halts
    /// updates until the next setCountDownTime.
    /// </summary>
    void _update()
    {
        if (_m_bIsStopCountDonwTime)
        {
            return;
        }
        _m_lCurLeftTimeSec = _m_lCountTimeSec - (long)Time.realtimeSinceStartup;

        if (_m_lCurLeftTimeSec != _m_lLastLeftTimeSec)
        {
            _m_lLastLeftTimeSec = _m_lCurLeftTimeSec;
            remainingTimeChg(_m_lLastLeftTimeSec);
        }

        if (_m_lCurLeftTimeSec <=0)
        {
            _m_bIsStopCountDonwTime = true;
            return ;
        }
    }

    #endregion 按帧回调光柱

    /// <summary>
    /// Looks up the detail config by the current dungeon's id and queues a dungeon-detail node with
    /// the GUI queue manager; if the table has no row for that id, it logs an error and stops.
    /// </summary>
    private void _onClickMapDetailsBtn(GameObject _go)
    {
        if (_m_drDungeonRef == null)
        {
            return;
        }
        WCGDungeonDetailRefObj detailRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonDetailMap.getRef(_m_drDungeonRef.id);
        if (detailRefObj == null)
        {
            Debug.LogError(string.Format("副本详情表没有dungeonId： {0} 的数据", _m_drDungeonRef.id));
            return;
        }


        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueDungeonDetailNode(detailRefObj));

    }


}
