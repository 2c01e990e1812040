/*
 * Keeps one shared manager for the five random-cards team windows, including the match map;
 * WCGGGUISceneRandomCardsTeam loads them all when it enters and discards them all when it quits.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIRandomCardsTeamWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Built at type initialization; the getter only recreates it if this field is cleared.
    /// </summary>
    private static WCGGGUIRandomCardsTeamWndMgr _g_instance = new WCGGGUIRandomCardsTeamWndMgr();
    protected WCGGGUIRandomCardsTeamWndMgr() : base(false) { }

    public static WCGGGUIRandomCardsTeamWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIRandomCardsTeamWndMgr();            
            }
            return _g_instance;
        }
    }

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndRandomCardsTeam.instance);
        _recList.Add(WCGGGUIWndRandomCardsTeamReady.instance);
        _recList.Add(WCGGGUIWndRandomCardsTeamMember.instance);
        _recList.Add(WCGGGUIWndRandomCardsSelect.instance);
        _recList.Add(WCGGGUIWndMatchMap.instance);
    }
}
