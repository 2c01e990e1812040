/*
 * Keeps one shared window manager that loads the WCGGGUIWndTeam window and the centre tips window,
 * passing true to the base constructor.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUITeamWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Eager construction; the getter's lazy check is only a fallback.
    /// </summary>
    private static WCGGGUITeamWndMgr _g_instance = new WCGGGUITeamWndMgr();
    protected WCGGGUITeamWndMgr() : base(true) { }

    public static WCGGGUITeamWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUITeamWndMgr();            
            }
            return _g_instance;
        }
    }


    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndTeam.instance);
        _recList.Add(WCGGGUIWndCenterTips.instance);
    }
}
