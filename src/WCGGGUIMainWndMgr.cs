/*
 * Keeps one shared manager that passes WCGGGUIWndMain and eight companion bar, panel, tips and
 * chat windows to the base _AALUIWndMgr in the order added, with true given to the base
 * constructor.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIMainWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Eagerly constructed; the getter's null branch rebuilds it only if this field is cleared.
    /// </summary>
    private static WCGGGUIMainWndMgr _g_instance = new WCGGGUIMainWndMgr();
    protected WCGGGUIMainWndMgr() : base(true) { }

    public static WCGGGUIMainWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIMainWndMgr();            
            }
            return _g_instance;
        }
    }


    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        // A null list makes the override return without adding anything.
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndMain.instance);
        _recList.Add(WCGGGUIWndPlayerInfo.instance);
        _recList.Add(WCGGGUIWndMainTopBar.instance);
        _recList.Add(WCGGGUIWndSummonStoneView.instance);
        _recList.Add(WCGGGUIWndMainLeftBar.instance);
        _recList.Add(WCGGGUIWndMainRightBar.instance);
        _recList.Add(WCGGGUIWndCenterTips.instance);
        _recList.Add(WCGGGUIWndGrowUpAndAchieve.instance);
        _recList.Add(WCGGGUIWndMainChat.instance);
    }
}
