/*
 * Keeps one shared window manager that gives the base _AALUIWndMgr a single object to load, the
 * WCGGGUIWndQualifying singleton.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIQualifyingWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Eager static construction means the getter's null check only fires if this field is reset.
    /// </summary>
    private static WCGGGUIQualifyingWndMgr _g_instance = new WCGGGUIQualifyingWndMgr();
    protected WCGGGUIQualifyingWndMgr() : base(false) { }

    public static WCGGGUIQualifyingWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIQualifyingWndMgr();            
            }
            return _g_instance;
        }
    }

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndQualifying.instance);
    }
}
