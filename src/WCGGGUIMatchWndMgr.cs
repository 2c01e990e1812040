/*
 * Keeps one shared window manager whose only object to load is the WCGGGUIWndMatch singleton, with
 * true passed to the base constructor.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIMatchWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Constructed eagerly; the getter recreates it only if the field becomes null.
    /// </summary>
    private static WCGGGUIMatchWndMgr _g_instance = new WCGGGUIMatchWndMgr();
    protected WCGGGUIMatchWndMgr() : base(true) { }

    public static WCGGGUIMatchWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIMatchWndMgr();            
            }
            return _g_instance;
        }
    }

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndMatch.instance);
    }
}
