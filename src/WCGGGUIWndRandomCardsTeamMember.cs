/*
 * Lists the own camp's teammates other than the first player in a grid and keeps their rows
 * current while shown. Showing subscribes to member-card changes, the draw state and base data,
 * then fills the grid; hiding removes those handlers. A member-card event refreshes only the row
 * whose UID matches a player still found in the own camp. The root object is visible until the
 * draw is FINISHED, but these handlers never hide the window itself.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;




public class WCGGGUIWndRandomCardsTeamMember : _AWCGGGUIBasicWnd<WCGGGUIMonoRandomCardsTeamMember>
{
    protected WCGGGUIWndRandomCardsTeamMember() : base(EALUIWndLayer.NORMAL)
    {
    }

    /// <summary>
    /// Built in _onWndInitDone only when the mono has teamMemberGrid, so every use checks it for
    /// null.
    /// </summary>
    private WCGGGUIWndTeamMemberGrid _teamMemberGrid = null;

    public static WCGGGUIWndRandomCardsTeamMember instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndRandomCardsTeamMember();
            }
            return _g_instance;
        }
    }
    private static WCGGGUIWndRandomCardsTeamMember _g_instance = new WCGGGUIWndRandomCardsTeamMember();

    #region Abstract Implement

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoRandomCardsTeamMember.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoRandomCardsTeamMember.objName;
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
        WCGSingleton<WCGMatchMgr>.instance.onMemberCardsChange += _onMemberSelectedCardsChange;
        WCGSingleton<WCGRandomCardsMgr>.instance.onMySelectStateChange += _onMySelectStateChange;
        WCGSingleton<WCGRandomCardsMgr>.instance.onBaseDataChange += _onBaseDataChange;
        _refreshWnd();
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<WCGMatchMgr>.instance.onMemberCardsChange -= _onMemberSelectedCardsChange;
        WCGSingleton<WCGRandomCardsMgr>.instance.onMySelectStateChange -= _onMySelectStateChange;
        WCGSingleton<WCGRandomCardsMgr>.instance.onBaseDataChange -= _onBaseDataChange;
    }

    /// <summary>
    /// Reset discards the grid's contents but keeps the reference for reuse; _onDiscard also drops
    /// it.
    /// </summary>
    protected override void _onReset()
    {
        if (_teamMemberGrid != null)
        {
            _teamMemberGrid.discard();
        }
    }
    protected override void _onDiscard()
    {
        if (_teamMemberGrid != null)
        {
            _teamMemberGrid.discard();
        }
        _teamMemberGrid = null;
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

        if (null != wnd.teamMemberGrid)
        {
            _teamMemberGrid = new WCGGGUIWndTeamMemberGrid(wnd.teamMemberGrid);
        }
    }

    private void _refreshWnd()
    {
        if (wnd == null) { return; }

        if (_teamMemberGrid != null)
        {
            List<WCGTeamMemberInfo> playerInfoList = new List<WCGTeamMemberInfo>();
            // Starts at index 1 to skip the first player, who is shown in the own-team window's
            // grid; a camp of one gives an empty list.
            for (int i = 1; i < WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count; i++)
            {
                playerInfoList.Add(WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList[i]);
            }
            _teamMemberGrid.setItemsList(playerInfoList, false);
        }

        ALUGUICommon.setGameObjEnable(wnd.goHideRoot, WCGSingleton<WCGRandomCardsMgr>.instance.SelectState != ECardRandSelectStep.FINISHED);
    }

    #endregion

    /// <summary>
    /// @brief 某位队员的LineUp信息变化
    /// </summary>
    private void _onMemberSelectedCardsChange(long _uid)
    {
        if (_teamMemberGrid != null)
        {
            // If the UID is not in the own camp, getPlayer's null result leaves the grid
            // untouched.
            WCGTeamMemberInfo rcPlayer = WCGSingleton<WCGMatchMgr>.instance.selfCamp.getPlayer(_uid);
            if (rcPlayer != null)
            {
                _teamMemberGrid.refreshItem(_uid, rcPlayer);
            }
        }
    }

    /// <summary>
    /// @brief 我的抽取状态发生变化
    /// </summary>
    private void _onMySelectStateChange(ECardRandSelectStep _state)
    {
        // Only FINISHED is handled; the root is hidden but the window stays subscribed.
        if (_state == ECardRandSelectStep.FINISHED)
        {
            //关界面
            ALUGUICommon.setGameObjEnable(wnd.goHideRoot, false);
        }
    }

    /// <summary>
    /// @brief 一些基础数据改变
    /// </summary>
    private void _onBaseDataChange()
    {
        // Re-applies the same FINISHED rule that _refreshWnd uses, without rebuilding the list.
        ALUGUICommon.setGameObjEnable(wnd.goHideRoot, WCGSingleton<WCGRandomCardsMgr>.instance.SelectState != ECardRandSelectStep.FINISHED);
    }
}
