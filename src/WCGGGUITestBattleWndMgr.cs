/*
 * Lazily creates one shared manager whose load list is the test battle window plus the blood,
 * no-op blood, battle tips and drag-cancel windows, in that order.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUITestBattleWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Stays null until first access through instance; the public constructor also allows separate
    /// managers.
    /// </summary>
    private static WCGGGUITestBattleWndMgr _g_instance;
    public WCGGGUITestBattleWndMgr() : base(true) { }

    public static WCGGGUITestBattleWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUITestBattleWndMgr();
            }
            return _g_instance;
        }
    }

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndTestBattle.instance);
        _recList.Add(WCGGGUIWndBlood.instance);
        _recList.Add(WCGGGUIWndBloodNoOp.instance);
        _recList.Add(WCGGGUIWndBattleTips.instance);
        _recList.Add(WCGGGUIWndBattleDragCancel.instance);
    }
}
