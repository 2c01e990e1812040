/*
 * While shown, listens to the current battle's auto resurrect event and copies the flag into the
 * toggle. The button flips the flag on the battle manager, and the manager's event then updates
 * the toggle. The manager is kept only so the same one can be unsubscribed later.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// Battle bar of the auto resurrect switch: the button turns it on or off for the battle, and the
/// toggle shows whether it is on.
/// </summary>
public class WCGGGUIWndBattleAutoResurrectActorBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleAutoResurrectActorBar>
{
    private static WCGGGUIWndBattleAutoResurrectActorBar _g_instance = new WCGGGUIWndBattleAutoResurrectActorBar();
    public static WCGGGUIWndBattleAutoResurrectActorBar instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndBattleAutoResurrectActorBar();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Holds the manager subscribed to, possibly one from an earlier battle, until hide or discard.
    /// </summary>
    private WCGBattleMgr _m_bmBattleMgr = null;

    protected WCGGGUIWndBattleAutoResurrectActorBar() : base(EALUIWndLayer.NORMAL) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleAutoResurrectActorBar.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleAutoResurrectActorBar.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        // Unsubscribing first stops a repeat show, or a show in a new battle, from leaving a
        // handler on the old manager.
        _unregBattleMgr();
        if (null == _AWCGGStageBattle.instance)
        {
            return;
        }
        _m_bmBattleMgr = _AWCGGStageBattle.instance.BattleMgr;
        _m_bmBattleMgr.onAutoResurrectChg += _onAutoResurrectChg;
        // Sets the toggle to the current value at once, since the event reports only later
        // changes.
        _onAutoResurrectChg(_m_bmBattleMgr.isAutoResurrectActor);
    }

    protected override void _onHideWnd()
    {
        _unregBattleMgr();
    }

    protected override void _onReset() { }

    protected override void _onDiscard()
    {
        _unregBattleMgr();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.autoResurrectActorBtn, _onClickAutoResurrect);
    }

    private void _unregBattleMgr()
    {
        if (null != _m_bmBattleMgr)
        {
            _m_bmBattleMgr.onAutoResurrectChg -= _onAutoResurrectChg;
        }
        _m_bmBattleMgr = null;
    }

    private void _onClickAutoResurrect(GameObject _go)
    {
        if (null == _AWCGGStageBattle.instance)
        {
            return;
        }
        WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
        // The toggle is not set here; it follows only once the manager's event fires.
        battleMgr.setAutoResurrectState(!battleMgr.isAutoResurrectActor);
    }

    private void _onAutoResurrectChg(bool _isOpen)
    {
        // Guards against the event or the first push arriving before the mono is loaded.
        if (null == wnd || null == wnd.openAutoResurrectActorTge)
        {
            return;
        }
        wnd.openAutoResurrectActorTge.isOn = _isOpen;
    }
}
