/*
 * A singleton tip bar that lets the own group accept or refuse surrender and shows each team's
 * vote in a progress grid. The buttons only queue an AcceptSurrenderPlayerOp through
 * WCGPlayerOperationMgr. The bar's display changes only through setIsSurrender and refreshWnd.
 * refreshWnd works out the state, SURRENDER_DONE if the own group has voted and SURRENDERING
 * otherwise. It shows the window and passes every team from both vote lists with that state. The
 * state is cached, and the two groups of UI objects are switched only when it changes. The bar
 * hides once the surrender disable time has been reached.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 投降提示栏
/// </summary>
public class WCGGGUIWndBattleSurrenderTipBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleSurrenderTipBar>
{
    private static WCGGGUIWndBattleSurrenderTipBar _g_instance = new WCGGGUIWndBattleSurrenderTipBar();
    public static WCGGGUIWndBattleSurrenderTipBar instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndBattleSurrenderTipBar();
            }
            return _g_instance;
        }
    }

    private WCGGGUIWndBattleSurrenderGrid _m_wSurrenderProgressGrid;

    /// <summary>
    /// Set to NONE at init. The first setIsSurrender with SURRENDERING or SURRENDER_DONE therefore
    /// always applies the matching display.
    /// </summary>
    private WCGSurrenderState _m_eSurrenderState;

    public WCGGGUIWndBattleSurrenderTipBar()
        : base(EALUIWndLayer.NORMAL)
    {

    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattleSurrenderTipBar.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattleSurrenderTipBar.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wSurrenderProgressGrid)
            _m_wSurrenderProgressGrid.discard();
        _m_wSurrenderProgressGrid = null;
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        if (_m_wSurrenderProgressGrid != null)
            _m_wSurrenderProgressGrid.resetWnd();
    }

    protected override void _onShowWnd()
    {
        if (_m_wSurrenderProgressGrid != null)
        {
            _m_wSurrenderProgressGrid.showWnd();
            // Each show clears the grid's rows, so refreshWnd starts from an empty grid.
            _m_wSurrenderProgressGrid.clearSurrenderProgress();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        _m_wSurrenderProgressGrid = new WCGGGUIWndBattleSurrenderGrid(wnd.progressGrid);
        ALUGUICommon.combineBtnClick(wnd.surrenderBtn, _onClickSurrenderBtn);
        ALUGUICommon.combineBtnClick(wnd.cancelBtn, _onClickCancelBtn);
        _m_eSurrenderState = WCGSurrenderState.NONE;
    }

    private void _onClickSurrenderBtn(GameObject _go)
    {
        // Queues an accept operation. The button changes nothing on screen by itself.
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new AcceptSurrenderPlayerOp(true));
    }

    private void _onClickCancelBtn(GameObject _go)
    {
        // Queues a refuse operation with the flag false.
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new AcceptSurrenderPlayerOp(false));
    }

    public void setIsSurrender(bool _isSurrender, WCGBattleTeam _team, WCGSurrenderState _state)
    {
        // 修改状态的显示
        if (_m_eSurrenderState != _state)
        {
            _m_eSurrenderState = _state;
            _chgSurrenderStateShow(_m_eSurrenderState);
        }
        if (_m_wSurrenderProgressGrid != null && _team != null)
        {
            _m_wSurrenderProgressGrid.setIsSurrender(_team, _isSurrender);
        }
    }

    private void _chgSurrenderStateShow(WCGSurrenderState _surrenderState)
    {
        if (wnd == null)
            return;
        // Only these two states change the display. NONE or any other value leaves both groups as
        // they were.
        if (_surrenderState == WCGSurrenderState.SURRENDERING)
        {
            _setSurrendTipShow(true);
            _setSurrendDoneShow(false);

        }
        else if (_surrenderState == WCGSurrenderState.SURRENDER_DONE)
        {
            _setSurrendTipShow(false);
            _setSurrendDoneShow(true);
        }
    }

    private void _setSurrendTipShow(bool _show)
    {
        if (wnd == null || wnd.surrenderTipShow == null)
            return;
        // Every object in the list gets the same enable flag.
        for (int i = 0; i < wnd.surrenderTipShow.Count; i++)
        {
            ALUGUICommon.setGameObjEnable(wnd.surrenderTipShow[i], _show);
        }
    }

    private void _setSurrendDoneShow(bool _show)
    {
        if (wnd == null || wnd.surrenderDoneShow == null)
            return;
        for (int i = 0; i < wnd.surrenderDoneShow.Count; i++)
        {
            ALUGUICommon.setGameObjEnable(wnd.surrenderDoneShow[i], _show);
        }
    }

    public void RemainingTimeChg()
    {
        if (!isShow)
        {
            return;
        }
        // 已经过了禁用时间
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getSurrenderDisableTime() <= _AWCGGStageBattle.instance.BattleMgr._logicTimeMS)
        {
            hideWnd();
        }
    }
    
    public void refreshWnd()
    {
        // 已经过了禁用时间
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getSurrenderDisableTime() <= _AWCGGStageBattle.instance.BattleMgr._logicTimeMS)
        {
            hideWnd();
            return;
        }
        // Example: if the own group's id is in the surrender or refuse set, the state is
        // SURRENDER_DONE and the tip objects are hidden in favour of the done objects. Otherwise
        // it is SURRENDERING.
        WCGSurrenderState _state = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getGroupIsSurrender(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id) || _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getGroupIsDissurrender
            (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id) ? WCGSurrenderState.SURRENDER_DONE : WCGSurrenderState.SURRENDERING;
        // The window is shown before the loops, so the grid clear in _onShowWnd comes before the
        // rows added below.
        if (!isShow)
            showWnd();
        for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.SurrenderTeamList.Count; i++)
        {
            // If both lists are empty, setIsSurrender is never called, and the cached state and
            // its display stay as they were.
            setIsSurrender(true, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.SurrenderTeamList[i], _state);
        }
        for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.DissurrenderTeamList.Count; i++)
        {
            setIsSurrender(false, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.DissurrenderTeamList[i], _state);
        }
    }

}
