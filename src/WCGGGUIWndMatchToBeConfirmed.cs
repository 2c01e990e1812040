/*
 * Drives the match confirmation window shown before a battle. It binds the player's own camp to a
 * team grid and the enemy camp to an opponent grid, shows the map name, sandtable picture, ready
 * count and a countdown, and sends the ready confirmation when the ready button is clicked.
 * Showing the window subscribes it to four match-manager events and starts a per-frame task, and
 * hiding undoes both and leaves the countdown, quick chat and dungeon detail scenes. _refreshWnd
 * runs on match info updates, fills every view and restarts the timer, while player and voice
 * changes update only the affected rows. _m_iOpSerialize is bumped on reset, discard, refresh and
 * tip start, and is handed to the looping loading-tip task.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndMatchToBeConfirmed : _AWCGGGUIBasicWnd<WCGGGUIMonoMatchToBeConfirmed>
{
    public int opSerialize
    {
        get
        {
            return _m_iOpSerialize;
        }
    }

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

    /// <summary>
    /// Counter bumped on each reset, discard, refresh and loading-tip start; the loading-tip task
    /// gets both its value at start and a getter for the live value.
    /// </summary>
    private int _m_iOpSerialize = 1;

    private WCGGGUIWndTeamMemberGrid _m_wLeftSubWnd;
    private WCGGGUIWndOpponentGrid _m_wRightSubWnd;
    private WCGGGUIWndLoadingTip _m_wLoadingTipWnd;
    /// <summary>
    /// Set once the loading-tip loop starts, so a later ready notification does not start a second
    /// loop until reset, discard or init clears it.
    /// </summary>
    private bool _m_bStarShowTip = false;
    /// <summary>
    /// Copied from the match manager's LeftTime and treated by _update as an end point on the
    /// Time.realtimeSinceStartup clock.
    /// </summary>
    private long _m_lCountdownTime;
    private long curTime;
    private long lastTime;
    /// <summary>
    /// Last whole second handed to remainingTimeChg's label check; starts at -1.
    /// </summary>
    private int _m_iShowTimes = -1;
    private WCGGuiWndTexture _m_wMapImage;
    /// <summary>
    /// While true _update does nothing; _refreshWnd clears it and _update sets it again once the
    /// countdown reaches zero.
    /// </summary>
    private bool isStopTime = true;
    private WCGMonoTaskFrameCall _m_ftFrameTask;

    protected WCGGGUIWndMatchToBeConfirmed()
        : base(EALUIWndLayer.NORMAL)
    {
        
    }

    public static WCGGGUIWndMatchToBeConfirmed instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndMatchToBeConfirmed();
            }

            return _g_instance;
        }
    }

    /// <summary>
    /// Each += here has a matching -= in _onHideWnd, and voice changes reuse the player-info
    /// handler. The frame task is restarted on every show.
    /// </summary>
    protected override void _onShowWnd()
    {
        WCGSingleton<WCGMatchMgr>.instance.onMatchPlayerInfoChg += _onMatchPlayerInfoChg;
		WCGSingleton<WCGMatchMgr>.instance.onLineupChg += chgLineUpShow;
		WCGSingleton<WCGMatchMgr>.instance.onVoiceChg += _onMatchPlayerInfoChg;
        WCGSingleton<WCGMatchMgr>.instance.onMatchInfoUpdata += _refreshWnd;
        _initUpdateTask();
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<WCGMatchMgr>.instance.onMatchPlayerInfoChg -= _onMatchPlayerInfoChg;
		WCGSingleton<WCGMatchMgr>.instance.onLineupChg -= chgLineUpShow;
		WCGSingleton<WCGMatchMgr>.instance.onVoiceChg -= _onMatchPlayerInfoChg;
        WCGSingleton<WCGMatchMgr>.instance.onMatchInfoUpdata -= _refreshWnd;
        _discardUpdateTask();

        // Each additional UI scene is quit only if it is currently entered, one check per scene.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDungeonDetail>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDungeonDetail>.instance.quitScene();
        }
    }

    /// <summary>
    /// Clears the grids' contents but keeps the grid objects, resets the loading tip and drops only
    /// the map texture. The serial bump and flag clear let a fresh loading-tip loop start later.
    /// </summary>
    protected override void _onReset()
    {
        ++_m_iOpSerialize;
        _m_bStarShowTip = false;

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

    /// <summary>
    /// Unlike _onReset, every sub-window is discarded and its field set to null, so _onWndInitDone
    /// must run again before they are used.
    /// </summary>
    protected override void _onDiscard() 
    {
        ++_m_iOpSerialize;
        _m_bStarShowTip = false;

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
    }

    /// <summary>
    /// Builds sub-windows only for view parts that exist, which is why later code null-checks these
    /// fields; the map texture wrapper is built in every case.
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

        _m_wMapImage = new WCGGuiWndTexture(wnd.imgMap);
		ALUGUICommon.combineBtnClick(wnd.btnMapDetails, _onClickMapDetailsBtn);
        _m_bStarShowTip = false;
    }

    /// <summary>
    /// Full rebuild on each match info update. For example, with two players per camp and three of
    /// them ready, txtState reads "3/4". Own-camp rows get loading progress, and enemy rows get
    /// neither progress nor reconnection handling.
    /// </summary>
    private void _refreshWnd()
    {
        if(wnd == null)
        {
            return;
        }
        ++_m_iOpSerialize;

        _m_lCountdownTime = WCGSingleton<WCGMatchMgr>.instance.LeftTime;
        isStopTime = false;

        if (_m_wLeftSubWnd != null && WCGSingleton<WCGMatchMgr>.instance.selfCamp != null)
        {
            _m_wLeftSubWnd.setItemsList(WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList, true);
        }

        if (_m_wRightSubWnd != null && WCGSingleton<WCGMatchMgr>.instance.enemyCamp != null)
        {
            _m_wRightSubWnd.setItemsList(WCGSingleton<WCGMatchMgr>.instance.enemyCamp.playerList, false, false);
        } 

        // The ready button stays visible only while the player itself is not ready.
        ALUGUICommon.setGameObjEnable(wnd.btnReady, !WCGSingleton<WCGMatchMgr>.instance.IsSelfReady);
        if (WCGSingleton<WCGMatchMgr>.instance.selfCamp != null && WCGSingleton<WCGMatchMgr>.instance.enemyCamp != null)
        {
            ALUGUICommon.setLabelTxt(wnd.txtState, string.Format("{0}/{1}", 
                                                 WCGSingleton<WCGMatchMgr>.instance.IsReadyNum, WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count + WCGSingleton<WCGMatchMgr>.instance.enemyCamp.playerList.Count));
        }

        WCGMapRefObj mapRef = WCGSingleton<WCGMatchMgr>.instance.mapRefObj;
        if (mapRef != null)
        {
            ALUGUICommon.setLabelTxt(wnd.txtMapName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(mapRef.name));
            if (_m_wMapImage != null)
            {
                _m_wMapImage.setTexture(mapRef.tex_sandtable);
            }
        }

        if (_m_wMapImage != null)
        {
            _m_wMapImage.showWnd();
        }

        // Quick chat is entered only if not already entered. Its view-type callback picks 1v1 chat
        // when the own camp has at most one player, else NvN.
        if (false == _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.EnterScene(WCGSingleton<WCGMatchVoiceMgr>.instance.isEnableVoice(),
                                                                                      WCGSingleton<WCGMatchVoiceMgr>.instance.setMicroOn,
                                                                                      WCGSingleton<WCGMatchVoiceMgr>.instance.setSpeakerOn,
                                                                                      delegate { WCGGGUIWndQuickChat.instance.chgQuickChatViewType(
                                                                                          (WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count <= 1) ? EWCGRoomChatType.QUALIFYING_1V1 : EWCGRoomChatType.QUALIFYING_NVN); });

            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.regInitDelegate(delegate
            {
                WCGGGUIWndQuickChat.instance.setChatUIView(EWCGChatUIView.QUALIFYING_CHAT);
            });
        }

        _tryShowLoadingTip(WCGSingleton<WCGMatchMgr>.instance.selfCamp);
    }
    
    /// <summary>
    /// Two local checks run before the request is sent. An illegal lineup marks the error on the
    /// team grid, and a lineup over the map limit shows a centre tip; either one returns without
    /// sending.
    /// </summary>
    private void _onClickReadyBtn(GameObject _go)
    {
        if(WCGSingleton<WCGMatchMgr>.instance.IsLineUpInfoLegal() == false)
        {
            _m_wLeftSubWnd.showLineUpError();
            return;
        }

        if(WCGSingleton<WCGMatchMgr>.instance.IsMySelfLineUpInfoBeyondMapLimit())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*team_overmax_tip"));
            return;
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_002_006_ReqConfirmMatchReady());
    }

    /// <summary>
    /// Called from _update with whole seconds. The value is floored for display; a positive time
    /// shows the translated seconds text, and zero or less clears the label.
    /// </summary>
    public void remainingTimeChg(float _lefeTime)
    {
        if(wnd == null)
        {
            return;
        }

        int iTime = Mathf.FloorToInt(_lefeTime);
        if (_m_iShowTimes == _lefeTime)
        {
            return;
        }

        _m_iShowTimes = iTime;
        if (_lefeTime > 0)
        {
            ALUGUICommon.setLabelTxt(wnd.txtTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*left_time_second", iTime));
        }
        else
        {
            ALUGUICommon.setLabelTxt(wnd.txtTime, string.Empty);
        }
    }
    
    /// <summary>
    /// Shared by player-info and voice events. The own-camp grid is rebuilt from the full list,
    /// while on the opponent grid only the row whose UID matches is redrawn, and the loop stops at
    /// the first match.
    /// </summary>
    private void _onMatchPlayerInfoChg(WCGTeamMemberInfo _player)
    {
        if(_player == null)
        {
            return;
        } 

        WCGGGUIWndOpponentItem item = null;

        if (_m_wLeftSubWnd != null)
        {
            if (_m_wLeftSubWnd != null)
            {
                _m_wLeftSubWnd.setItemsList(WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList, true);
            }
        }

        if (_m_wRightSubWnd != null)
        {
            for (int i = 0; i < _m_wRightSubWnd.ItemList.Count; i++)
            {
                item = _m_wRightSubWnd.ItemList[i];
                if (item == null || item.player == null)
                {
                    continue;
                }

                if (item.player.UID == _player.UID)
                {
                    item.setOpponentItem(_player, false, false);
                    break;
                }
            }
        }
        // Ready button and count are recomputed the same way as in _refreshWnd.
        ALUGUICommon.setGameObjEnable(wnd.btnReady, !WCGSingleton<WCGMatchMgr>.instance.IsSelfReady);
        ALUGUICommon.setLabelTxt(wnd.txtState, string.Format("{0}/{1}",
                                            WCGSingleton<WCGMatchMgr>.instance.IsReadyNum, WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count + WCGSingleton<WCGMatchMgr>.instance.enemyCamp.playerList.Count));
        _tryShowLoadingTip(WCGSingleton<WCGMatchMgr>.instance.selfCamp);
    }

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }

        _m_ftFrameTask = null;
    }

    /// <summary>
    /// Discarding first keeps at most one frame task bound to _update across repeated shows.
    /// </summary>
    private void _initUpdateTask()
    {
        _discardUpdateTask();

        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    /// <summary>
    /// Per-frame countdown. Example: a deadline of 130 at realtimeSinceStartup 100.7 gives curTime
    /// 130 - 100 = 30. When curTime equals 10 the countdown scene is entered with a 10-second span.
    /// At 0 or below the timer stops without a final label update; otherwise the label is refreshed
    /// only when the whole second differs from lastTime.
    /// </summary>
    private void _update()
    {
        if(isStopTime)
        {
            return;
        }
        
        curTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;
        if (curTime == 10)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.EnterScene(_m_lCountdownTime,10);
        }
        if (curTime <= 0)
        {
            isStopTime = true;
            return;
        }
        if (curTime != lastTime)
        {
            lastTime = curTime;
            instance.remainingTimeChg(lastTime);
        }
    }

    /// <summary>
    /// Forwards the member's UID and lineup-editing flag to the team grid; it is ignored before the
    /// grid exists or for a null member.
    /// </summary>
    public void chgLineUpShow(WCGTeamMemberInfo _teamMemberInfo)
	{
		if(_m_wLeftSubWnd != null && _teamMemberInfo != null)
		{
			_m_wLeftSubWnd.chgLineUpShow(_teamMemberInfo.UID,_teamMemberInfo.IsEditorLineupInfo);
		}
	}

    /// <summary>
    /// Starts the loading-tip loop the first time the own player is seen ready. The serial bump
    /// before starting sets the value the new task captures.
    /// </summary>
    private void _tryShowLoadingTip(WCGMatchCampPlayerData _selfCamp)
    {
        if (_selfCamp == null)
        {
            return;
        }

        if (_selfCamp.selfPlayer.IsReady && !_m_bStarShowTip)
        {
            _m_bStarShowTip = true;
            ++_m_iOpSerialize;

            _showLoadingTip();
        }
    }

    /// <summary>
    /// The task receives a stop condition that turns true once the view is gone or hidden, the
    /// serial at start, the loading tip window, a getter for the live serial, and this method
    /// itself as a callback.
    /// </summary>
    private void _showLoadingTip()
    {
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskLoopShowLoadingTip(
                                      () => { return wnd == null || isShow == false; },
                                      _m_iOpSerialize,
                                      _m_wLoadingTipWnd,
                                      () => { return _m_iOpSerialize; },
                                      _showLoadingTip));
    }
    /// <summary>
    /// Map details need both the match's dungeon entry and a detail entry with the same id. If
    /// either is missing the click does nothing; otherwise a detail node is queued.
    /// </summary>
    private void _onClickMapDetailsBtn(GameObject _go)
    {
        WCGDungeonRefObj dungeonRefObj = WCGSingleton<WCGMatchMgr>.instance.dungeonRefObj;
        if (dungeonRefObj == null)
        {
            return;
        }
        WCGDungeonDetailRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonDetailMap.getRef(dungeonRefObj.id);
        if (refObj == null)
        {
            return;
        }

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueDungeonDetailNode(refObj));
    }

    private static WCGGGUIWndMatchToBeConfirmed _g_instance = new WCGGGUIWndMatchToBeConfirmed();
}
