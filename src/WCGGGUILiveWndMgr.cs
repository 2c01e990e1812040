/*
 * Keeps one shared window manager that gives the base _AALUIWndMgr four window singletons to load:
 * Wonderful, Live, BattleRecord and TwoToTwoOpponentDetail, in that order.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUILiveWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Created once when the class initializes; the lazy check in the getter only matters if this
    /// field is cleared.
    /// </summary>
    private static WCGGGUILiveWndMgr _g_instance = new WCGGGUILiveWndMgr();
    protected WCGGGUILiveWndMgr() : base(false) { }
    
    public static WCGGGUILiveWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUILiveWndMgr();            
            }
            return _g_instance;
        }
    }


    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndWonderful.instance);
        _recList.Add(WCGGGUIWndLive.instance);
        _recList.Add(WCGGGUIWndBattleRecord.instance);
        _recList.Add(WCGGGUIWndTwoToTwoOpponentDetail.instance);
    }
}
