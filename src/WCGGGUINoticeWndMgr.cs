/*
 * Keeps one shared window manager whose sole load object is the WCGGGUIWndNotice singleton, handed
 * to the base _AALUIWndMgr.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUINoticeWndMgr : _AALUIWndMgr
{
    private static WCGGGUINoticeWndMgr _g_instance = new WCGGGUINoticeWndMgr();
    protected WCGGGUINoticeWndMgr() : base(true) { }

    public static WCGGGUINoticeWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUINoticeWndMgr();
            }
            return _g_instance;
        }
    }

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        // A null list makes the override return without adding anything.
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndNotice.instance);
    }
}
