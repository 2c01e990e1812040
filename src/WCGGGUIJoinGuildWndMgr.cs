/*
 * Keeps one shared window manager that hands the base _AALUIWndMgr four guild window singletons to
 * load, in the order they are added.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIJoinGuildWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Built eagerly at type initialization; the getter's null check only rebuilds it if this field
    /// is later cleared.
    /// </summary>
    private static WCGGGUIJoinGuildWndMgr _g_instance = new WCGGGUIJoinGuildWndMgr();
    protected WCGGGUIJoinGuildWndMgr() : base(false) { }
    
    public static WCGGGUIJoinGuildWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIJoinGuildWndMgr();            
            }
            return _g_instance;
        }
    }


    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndGuild.instance);
        _recList.Add(WCGGGUIWndGuildJoin.instance);
        _recList.Add(WCGGGUIWndGuildCreate.instance);
        _recList.Add(WCGGGUIWndGuildSearch.instance);
    }
}
