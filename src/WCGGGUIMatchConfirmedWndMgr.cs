/*
 * Lazily creates one shared manager whose load list is the centre tips window followed by the
 * match-to-be-confirmed window.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIMatchConfirmedWndMgr :_AALUIWndMgr
{
    /// <summary>
    /// Left null until the first access through instance; the public constructor also lets other
    /// code create separate managers.
    /// </summary>
    private static WCGGGUIMatchConfirmedWndMgr _g_instance;
    public WCGGGUIMatchConfirmedWndMgr() : base(true) { }

    public static WCGGGUIMatchConfirmedWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIMatchConfirmedWndMgr();
            }
            return _g_instance;
        }
    }


    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndCenterTips.instance);
        _recList.Add(WCGGGUIWndMatchToBeConfirmed.instance);
    }
}
