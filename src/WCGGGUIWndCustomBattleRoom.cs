/*
 * Frames the custom battle lobby with a join tab and a create tab. Which tab is selected follows
 * the current UI view type, not a stored field. At init it builds one toggle per configured tab
 * type, and on show it selects the tab that matches the view. Tapping the current view's tab only
 * redraws the selection; any other tab adds a reusable main node for the matching view. The return
 * button steps the UI queue back.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 自定义房间: the frame of the custom battle lobby: the join tab (the room list) and the create tab
/// (the room form), the one shown selected, and the return button.
/// </summary>
public class WCGGGUIWndCustomBattleRoom : _AWCGGGUIBasicWnd<WCGGGUIMonoCustomBattleRoom>
{
    private static WCGGGUIWndCustomBattleRoom _g_instance = new WCGGGUIWndCustomBattleRoom();
    public static WCGGGUIWndCustomBattleRoom instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCustomBattleRoom();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// One toggle per tab type; if the prefab lists a type twice, the first entry is kept.
    /// </summary>
    private Dictionary<EWCGCustomBattleRoomTab, WCGGGUIWndCommonToggle> _m_dTabMap = new Dictionary<EWCGCustomBattleRoomTab, WCGGGUIWndCommonToggle>();

    protected WCGGGUIWndCustomBattleRoom() : base(EALUIWndLayer.NORMAL) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoCustomBattleRoom.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCustomBattleRoom.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        _refreshTabs(_curTab());
    }

    protected override void _onHideWnd() { }
    protected override void _onReset() { }

    protected override void _onDiscard()
    {
        foreach (WCGGGUIWndCommonToggle tab in _m_dTabMap.Values)
        {
            tab.discard();
        }
        _m_dTabMap.Clear();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoTabList)
        {
            for (int i = 0; i < wnd.monoTabList.Count; i++)
            {
                WCGGCustomBattleRooTabMono tabMono = wnd.monoTabList[i];
                // Skips empty entries and repeated types, so Add never meets a duplicate key.
                if (null == tabMono || null == tabMono.monoTab || _m_dTabMap.ContainsKey(tabMono.type))
                {
                    continue;
                }
                WCGGGUIWndCommonToggle tab = new WCGGGUIWndCommonToggle(tabMono.monoTab);
                EWCGCustomBattleRoomTab tabType = tabMono.type;
                // The callback ignores the toggle state, so any tap means "go to this tab".
                tab.clickDelegate = (bool _isOn) => { _onClickTab(tabType); };
                _m_dTabMap.Add(tabType, tab);
            }
        }
        ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturn);
    }

    /// <summary>
    /// The create form shows for the select view, the room list otherwise.
    /// </summary>
    private EWCGCustomBattleRoomTab _curTab()
    {
        // Example: in CUSTON_BATTLE_VIEWTYPE_SELECT the create tab is current; in every other
        // view, the room list view included, the join tab is.
        return _AWCGBasicUIScene.curWCGUIViewType == EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_SELECT ? EWCGCustomBattleRoomTab.CREATE : EWCGCustomBattleRoomTab.JOIN;
    }

    private void _refreshTabs(EWCGCustomBattleRoomTab _selectTab)
    {
        foreach (KeyValuePair<EWCGCustomBattleRoomTab, WCGGGUIWndCommonToggle> pair in _m_dTabMap)
        {
            pair.Value.setSelected(pair.Key == _selectTab);
        }
    }

    private void _onClickTab(EWCGCustomBattleRoomTab _tab)
    {
        // The current tab's selection is re-applied, since the tap may have changed the toggle,
        // and no node is added.
        if (_tab == _curTab())
        {
            _refreshTabs(_tab);
            return;
        }
        // Create maps to the select view and join to the room list view, the inverse of _curTab.
        EWCGUIViewType viewType = _tab == EWCGCustomBattleRoomTab.CREATE ? EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_SELECT : EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_ROOM_LIST;
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(viewType, true));
    }

    private void _onClickReturn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
