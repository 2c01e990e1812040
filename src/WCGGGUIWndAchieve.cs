/*
 * Builds the page's tab and list sub-windows once the mono has loaded, and listens to the
 * achievement manager only while the page shows. A tap on a tab reaches the page through the tab's
 * clickDelegate. The page then marks that tab, unmarks the previous one and gives the grid that
 * type's achievements. Any state, receive or counter change redraws every tab and redraws the grid
 * from the list it already holds. Reset clears the selection so the next show starts on the first
 * tab again, and discard drops all sub-windows.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 成就: the achievement page: a tab per achievement type (its points and red tip) and the list of
/// the selected type's achievements from the achievement manager, kept up to date while it shows.
/// It opens on the first tab.
/// </summary>
public class WCGGGUIWndAchieve : _AWCGGGUIBasicWnd<WCGGGUIMonoAchieve>
{
    /// <summary>
    /// Created eagerly; the getter only builds a new one if the field has been set to null.
    /// </summary>
    private static WCGGGUIWndAchieve _g_instance = new WCGGGUIWndAchieve();
    public static WCGGGUIWndAchieve instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndAchieve();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// One tab per non-null mono tab, filled in _onWndInitDone, so a tab's place here can differ
    /// from its place in monoLeftTabList.
    /// </summary>
    private List<WCGGGUIWndAchievementLeftTabItem> _m_lTabList = new List<WCGGGUIWndAchievementLeftTabItem>();
    /// <summary>
    /// Null until the first show selects a tab, and null again after a reset.
    /// </summary>
    private WCGGGUIWndAchievementLeftTabItem _m_wCurTab = null;
    private WCGGGUIWndAchievementContentGrid _m_wItemGrid = null;

    protected WCGGGUIWndAchieve() : base(EALUIWndLayer.NORMAL) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoAchieve.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoAchieve.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        WCGAchieveMgr achieveMgr = WCGSingleton<WCGAchieveMgr>.instance;
        // Each show adds these three handlers and the matching hide removes them, so manager
        // changes redraw the page only while it shows.
        achieveMgr.AcStateChg += _refreshAll;
        achieveMgr.AcReceiveChg += _refreshAll;
        achieveMgr.AcCounterChg += _onCounterChg;

        // The first show, or the first after a reset, selects tab 0. Later shows only redraw the
        // kept tab and list, because the manager's data may have changed while the page was
        // hidden. With no tabs, _refreshAll runs with nothing selected.
        if (null == _m_wCurTab && _m_lTabList.Count > 0)
        {
            _selectTab(_m_lTabList[0]);
        }
        else
        {
            _refreshAll();
        }
    }

    protected override void _onHideWnd()
    {
        WCGAchieveMgr achieveMgr = WCGSingleton<WCGAchieveMgr>.instance;
        achieveMgr.AcStateChg -= _refreshAll;
        achieveMgr.AcReceiveChg -= _refreshAll;
        achieveMgr.AcCounterChg -= _onCounterChg;
    }

    /// <summary>
    /// Keeps the tab objects for the next show but clears their toggles, the selection and the
    /// grid's list.
    /// </summary>
    protected override void _onReset()
    {
        for (int i = 0; i < _m_lTabList.Count; i++)
        {
            _m_lTabList[i].resetWnd();
        }
        _m_wCurTab = null;
        if (null != _m_wItemGrid)
        {
            _m_wItemGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        for (int i = 0; i < _m_lTabList.Count; i++)
        {
            _m_lTabList[i].discard();
        }
        _m_lTabList.Clear();
        _m_wCurTab = null;
        if (null != _m_wItemGrid)
        {
            _m_wItemGrid.discard();
        }
        _m_wItemGrid = null;
    }

    protected override void _onWndInitDone()
    {
        // Without the mono no tabs or grid are made, and every later step finds empty lists or
        // nulls.
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoLeftTabList)
        {
            for (int i = 0; i < wnd.monoLeftTabList.Count; i++)
            {
                if (null == wnd.monoLeftTabList[i])
                {
                    continue;
                }
                WCGGGUIWndAchievementLeftTabItem tab = new WCGGGUIWndAchievementLeftTabItem(wnd.monoLeftTabList[i]);
                tab.clickDelegate = _selectTab;
                _m_lTabList.Add(tab);
            }
        }
        if (null != wnd.monoItemGrid)
        {
            _m_wItemGrid = new WCGGGUIWndAchievementContentGrid(wnd.monoItemGrid);
        }
    }

    private void _selectTab(WCGGGUIWndAchievementLeftTabItem _tab)
    {
        if (null == _tab)
        {
            return;
        }
        // The old tab is unmarked only when it differs, so a tap on the current tab keeps it on
        // and just reloads its list.
        if (null != _m_wCurTab && _m_wCurTab != _tab)
        {
            _m_wCurTab.setSelected(false);
        }
        _m_wCurTab = _tab;
        _m_wCurTab.setSelected(true);

        if (null != _m_wItemGrid)
        {
            _m_wItemGrid.showWnd();
            // The grid copies this list, so it keeps showing these infos until a tab is selected
            // again.
            _m_wItemGrid.setAchieveList(WCGSingleton<WCGAchieveMgr>.instance.getInfosByType(_tab.achieveType));
        }
        // Tabs are redrawn after the list so their points and red tips match the same manager
        // state.
        _refreshTabs();
    }

    private void _refreshTabs()
    {
        for (int i = 0; i < _m_lTabList.Count; i++)
        {
            _m_lTabList[i].refreshItem();
        }
    }

    private void _refreshAll()
    {
        _refreshTabs();
        if (null != _m_wItemGrid)
        {
            _m_wItemGrid.refreshItemList();
        }
    }

    /// <summary>
    /// The achievement id is not used; any counter change redraws all tabs and all cells.
    /// </summary>
    private void _onCounterChg(long _achieveId)
    {
        _refreshAll();
    }
}
