/*
 * Shows both camps once the draw is finished and lets the player confirm readiness. Showing
 * subscribes one handler to two match events, player-info and voice changes, and fills the
 * opponent and own-team grids from the full camp lists; hiding unsubscribes both. A player change
 * rebuilds the whole own-team grid but updates only the opponent row whose UID matches. The ready
 * button sends a confirm-ready request, and does so only when the draw state is FINISHED.
 */
using GarvaFen;
using UnityEngine;


public class WCGGGUIWndRandomCardsTeamReady : _AWCGGGUIBasicWnd<WCGGGUIMonoRandomCardsTeamReady>
{
    protected WCGGGUIWndRandomCardsTeamReady() : base(EALUIWndLayer.NORMAL)
    {
    }

    private WCGGGUIWndTeamMemberGrid _m_TeamGrid = null;
    private WCGGGUIWndOpponentGrid _opponentGrid = null;

    public static WCGGGUIWndRandomCardsTeamReady instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndRandomCardsTeamReady();
            }
            return _g_instance;
        }
    }
    private static WCGGGUIWndRandomCardsTeamReady _g_instance = new WCGGGUIWndRandomCardsTeamReady();

    #region Abstract Implement

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoRandomCardsTeamReady.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoRandomCardsTeamReady.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        WCGSingleton<WCGMatchMgr>.instance.onMatchPlayerInfoChg += _onMatchPlayerInfoChg;
        WCGSingleton<WCGMatchMgr>.instance.onVoiceChg += _onMatchPlayerInfoChg;
        _refreshWnd();
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<WCGMatchMgr>.instance.onMatchPlayerInfoChg -= _onMatchPlayerInfoChg;
        WCGSingleton<WCGMatchMgr>.instance.onVoiceChg -= _onMatchPlayerInfoChg;
    }

    /// <summary>
    /// Reset drops both grid references, so new grids come only from _onWndInitDone.
    /// </summary>
    protected override void _onReset()
    {
        if (_opponentGrid != null)
        {
            _opponentGrid.discard();
        }
        _opponentGrid = null;
        if (_m_TeamGrid != null)
        {
            _m_TeamGrid.discard();
        }
        _m_TeamGrid = null;
    }
    protected override void _onDiscard()
    {
        if (_m_TeamGrid != null)
        {
            _m_TeamGrid.discard();
        }
        _m_TeamGrid = null;
        if (_opponentGrid != null)
        {
            _opponentGrid.discard();
        }
        _opponentGrid = null;
    }

    /// <summary>
    /// @brief 界面已被实例化
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.opponentGrid)
        {
            _opponentGrid = new WCGGGUIWndOpponentGrid(wnd.opponentGrid);
        }
        if (null != wnd.myTeamMemberGrid)
        {
            _m_TeamGrid = new WCGGGUIWndTeamMemberGrid(wnd.myTeamMemberGrid);
        }

        // The button is bound once, when the window is created, not on each show.
        ALUGUICommon.combineBtnClick(wnd.btnReady,_onClickReadyBtn);
    }

    private void _refreshWnd()
    {
        if (wnd == null) { return; }

        if (_opponentGrid != null)
        {
            // Both full camp lists are shown here, including the own camp's first player.
            _opponentGrid.setItemsList(WCGSingleton<WCGMatchMgr>.instance.enemyCamp.playerList,false,false);
        }
        if (_m_TeamGrid != null)
        {
            _m_TeamGrid.setItemsList(WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList, false);
        }

    }
    #endregion


    private void _onMatchPlayerInfoChg(WCGTeamMemberInfo _player)
    {
        if (_player == null) { return; }

        //劫持队长UI上的状态信息
        if (_m_TeamGrid != null)
        {
            if (_m_TeamGrid != null)
            {
                _m_TeamGrid.setItemsList(WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList, false);
            }
        }
        if (_opponentGrid != null)
        {
            //对手
            WCGGGUIWndOpponentItem teamItem = null;
            // Scans opponent rows for the changed player's UID and stops at the first match. Rows
            // without a player are skipped, and a UID that is not found changes nothing.
            for (int i = 0; i < _opponentGrid.ItemList.Count; i++)
            {
                teamItem = _opponentGrid.ItemList[i];
                if (teamItem == null || teamItem.player == null) { continue; }
                if (teamItem.player.UID == _player.UID)
                {
                    teamItem.setOpponentItem(_player, false, false);
                    break;
                }
            }
        }
    }

    //所有人都点均Ready才进入对战
    private void _onClickReadyBtn(GameObject _go)
    {
        // Clicks before FINISHED are ignored; the request goes out through sendMsgByLog.
        if (WCGSingleton<WCGRandomCardsMgr>.instance.SelectState == ECardRandSelectStep.FINISHED)
        {
            WCGGSClientListener.sendMsgByLog(
                WCGGSWriter_002_MatchOp.make_002_006_ReqConfirmMatchReady());
        }
    }
}
