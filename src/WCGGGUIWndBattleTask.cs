/*
 * A singleton battle task window that holds the task list panel and a button switching between a
 * detailed and a collapsed view. refreshViewWithWndType shows or hides the window according to
 * BattleMgr.judgeWndEnable for BATTLE_TASK. The panel is created at init only if the mono provides
 * one, and it is shown, reset and discarded along with the window.
 */
using UnityEngine;
using GarvaFen;
/// <summary>
/// 战斗任务窗口
/// </summary>
public class WCGGGUIWndBattleTask : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleTask>
{
    private static WCGGGUIWndBattleTask _g_instance = new WCGGGUIWndBattleTask();
    public static WCGGGUIWndBattleTask instance
    {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndBattleTask();
            }
            return _g_instance;
        }
    }

    private WCGGGUIWndBattleTaskPanl    _m_wBattleTaskPanl;                 // 任务列表

    /// <summary>
    /// Defaults to false, so the collapsed view comes first. Neither reset nor discard clears the
    /// flag, so the last toggled view survives hides and reloads.
    /// </summary>
    private bool _m_bShowDetail;                       

    protected WCGGGUIWndBattleTask()
        : base(EALUIWndLayer.NORMAL)
    {
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattleTask.assetPath;}
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattleTask.objName;}
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance;}
    }

    protected override void _onShowWnd()
    {
        if (wnd == null)
            return;
        if (_m_wBattleTaskPanl != null)
        {
            _m_wBattleTaskPanl.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wBattleTaskPanl != null)
        {
            _m_wBattleTaskPanl.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wBattleTaskPanl != null)
        {
            _m_wBattleTaskPanl.discard();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        // The panel is optional. Every other use of _m_wBattleTaskPanl checks it for null.
        if (null != wnd.battle_task_panel)
        {
            _m_wBattleTaskPanl = new WCGGGUIWndBattleTaskPanl(wnd.battle_task_panel);
        }
        ALUGUICommon.combineBtnClick(wnd.showHideBtn, _onShowHideBtnClick);

        // The current flag is applied at init, so a window loaded again after discard opens in the
        // last chosen view.
        _chgViewShow(_m_bShowDetail);
    }

    private void _chgViewShow(bool _show)
    {
        if (wnd == null)
            return;
        // The two object lists always take opposite states.
        ALUGUICommon.setGameObjEnable(wnd.showStateGoList, _show);
        ALUGUICommon.setGameObjEnable(wnd.hideStateGoList, !_show);
    }

    private void _onShowHideBtnClick(GameObject _go)
    {
        // Each click flips the flag and applies it at once.
        _m_bShowDetail = !_m_bShowDetail;
        _chgViewShow(_m_bShowDetail);
    }

    public void refreshViewWithWndType()
    {
        // Shows or hides only when the current state differs, so repeated calls change nothing.
        if (_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.BATTLE_TASK))
        {
            if (!isShow)
                showWnd();
        }
        else
        {
            if (isShow)
                hideWnd();
        }
    }
     
}
