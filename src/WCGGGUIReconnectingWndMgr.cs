/*
 * Keeps one shared window manager whose only load object is the WCGPGUIWndReconnecting singleton,
 * with false passed to the base constructor.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIReconnectingWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Eagerly created; the getter's null check is a fallback for a cleared field.
    /// </summary>
    private static WCGGGUIReconnectingWndMgr _g_instance = new WCGGGUIReconnectingWndMgr();
    protected WCGGGUIReconnectingWndMgr() : base(false) { }

    public static WCGGGUIReconnectingWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIReconnectingWndMgr();            
            }
            return _g_instance;
        }
    }

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGPGUIWndReconnecting.instance);
    }
}
