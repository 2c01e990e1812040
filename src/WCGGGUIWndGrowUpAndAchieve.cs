/*
 * A singleton window on the normal layer whose page is kept in _m_eCurTab, and that field survives
 * hiding. Tab clicks and showWnd(type) both end in _selectTab, which syncs the toggles and asks
 * the achieve and growth scene to swap pages. While shown, the window listens to state changes
 * from the growth manager and the achievement manager and redraws both red tips. It stops
 * listening on hide and on discard. The return button rolls the UI queue back to the main reuse
 * node type.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Frame of the growth and achievement pages: a top tab per page, each with its red tip, and the
/// return button. Selecting a tab hides the other page and shows its own (both are loaded on
/// demand by the achieve and growth scene). It opens on the growth page the first time and on
/// the page last chosen after that.
/// </summary>
public class WCGGGUIWndGrowUpAndAchieve : _AWCGGGUIBasicWnd<WCGGGUIMonoGrowUpAndAchieve>
{
    /// <summary>
    /// Created with the class; the instance getter makes a new one only if this field is null.
    /// </summary>
    private static WCGGGUIWndGrowUpAndAchieve _g_instance = new WCGGGUIWndGrowUpAndAchieve();

    private WCGGGUIWndCommonRedTip _m_wGrowUpRedTip;
    private WCGGGUIWndCommonRedTip _m_wAchieveRedTip;
    private WCGGGUIWndBaseUnlockFunction _m_wAchieveUnlock;
    /// <summary>
    /// Only tab clicks and showWnd(type) with a type other than NONE change this.
    /// </summary>
    private EWCGAchievementTopBarType _m_eCurTab = EWCGAchievementTopBarType.EXPERIENCE;

    protected WCGGGUIWndGrowUpAndAchieve() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndGrowUpAndAchieve instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGrowUpAndAchieve();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoGrowUpAndAchieve.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoGrowUpAndAchieve.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// Shows the window on the given page.
    /// </summary>
    public void showWnd(EWCGAchievementTopBarType _type)
    {
        // NONE keeps the last page, so callers can reopen the window without choosing a page.
        if (_type != EWCGAchievementTopBarType.NONE)
        {
            _m_eCurTab = _type;
        }

        // When the window is already shown, the page is switched directly instead of showing the
        // window again.
        if (isShow)
        {
            _selectTab(_m_eCurTab);
            return;
        }
        // _onShowWnd then selects _m_eCurTab.
        showWnd();
    }

    protected override void _onShowWnd()
    {
        // The handlers are added on each show and removed in _onHideWnd, so they are attached only
        // while the window is visible. Discard removes them too, for a window dropped while it is
        // shown.
        WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.AcStateChg += _onGrowUpStateChg;
        WCGSingleton<WCGAchieveMgr>.instance.AcStateChg += _refreshRedTip;

        if (_m_wAchieveUnlock != null)
        {
            _m_wAchieveUnlock.showWnd();
        }

        // The tips are redrawn now because changes made while the window was hidden were not
        // heard.
        _refreshRedTip();
        _selectTab(_m_eCurTab);
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.AcStateChg -= _onGrowUpStateChg;
        WCGSingleton<WCGAchieveMgr>.instance.AcStateChg -= _refreshRedTip;

        if (_m_wAchieveUnlock != null)
        {
            _m_wAchieveUnlock.hideWnd();
        }
    }

    protected override void _onReset()
    {
        if (_m_wGrowUpRedTip != null)
        {
            _m_wGrowUpRedTip.resetWnd();
        }
        if (_m_wAchieveRedTip != null)
        {
            _m_wAchieveRedTip.resetWnd();
        }
        if (_m_wAchieveUnlock != null)
        {
            _m_wAchieveUnlock.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.AcStateChg -= _onGrowUpStateChg;
        WCGSingleton<WCGAchieveMgr>.instance.AcStateChg -= _refreshRedTip;

        if (_m_wGrowUpRedTip != null)
        {
            _m_wGrowUpRedTip.discard();
        }
        _m_wGrowUpRedTip = null;

        if (_m_wAchieveRedTip != null)
        {
            _m_wAchieveRedTip.discard();
        }
        _m_wAchieveRedTip = null;

        if (_m_wAchieveUnlock != null)
        {
            _m_wAchieveUnlock.discard();
        }
        _m_wAchieveUnlock = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoGrowUpRedTip != null)
        {
            _m_wGrowUpRedTip = new WCGGGUIWndCommonRedTip(wnd.monoGrowUpRedTip);
        }
        if (wnd.monoAchieveRedTip != null)
        {
            _m_wAchieveRedTip = new WCGGGUIWndCommonRedTip(wnd.monoAchieveRedTip);
        }
        if (wnd.monoUnlockForAchieve != null)
        {
            _m_wAchieveUnlock = new WCGGGUIWndBaseUnlockFunction(wnd.monoUnlockForAchieve);
        }

        if (wnd.topTabMonoList != null)
        {
            WCGGGUIMonoAchievementTopTabItem tabMono = null;
            for (int i = 0; i < wnd.topTabMonoList.Count; i++)
            {
                tabMono = wnd.topTabMonoList[i];
                if (tabMono == null)
                {
                    continue;
                }
                EWCGAchievementTopBarType tabType = tabMono.topBarType;
                // tabType is declared inside the loop, so each click handler keeps its own tab's
                // type.
                ALUGUICommon.combineBtnClick(tabMono.btnSelect, (GameObject _go) => { _onClickTab(tabType); });
            }
        }

        ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturnBtn);
    }

    //------------------------------------------------------------------------------------------------------------------------
    private void _onClickTab(EWCGAchievementTopBarType _type)
    {
        // Clicking the current tab does nothing, so the page is not swapped again.
        if (_type == _m_eCurTab)
        {
            return;
        }
        _m_eCurTab = _type;
        _selectTab(_type);
    }

    private void _selectTab(EWCGAchievementTopBarType _type)
    {
        if (wnd != null && wnd.topTabMonoList != null)
        {
            WCGGGUIMonoAchievementTopTabItem tabMono = null;
            for (int i = 0; i < wnd.topTabMonoList.Count; i++)
            {
                tabMono = wnd.topTabMonoList[i];
                if (tabMono == null || tabMono.tgeSelect == null)
                {
                    continue;
                }
                // Only the toggle of the matching type is on; if no tab matches, all toggles are
                // turned off.
                tabMono.tgeSelect.isOn = (tabMono.topBarType == _type);
            }
        }

        // The other page is hidden before this one shows.
        if (_type == EWCGAchievementTopBarType.ACHIEVEMENT)
        {
            // Page types other than achievement and growth change only the toggles and switch no
            // page.
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.hideGrowUp(
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.showAchieve);
        }
        else if (_type == EWCGAchievementTopBarType.EXPERIENCE)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.hideAchieve(
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.showGrowUp);
        }
    }

    /// <summary>
    /// The state flag is ignored; any change recounts both tips.
    /// </summary>
    private void _onGrowUpStateChg(bool _state)
    {
        _refreshRedTip();
    }

    private void _refreshRedTip()
    {
        if (_m_wGrowUpRedTip != null)
        {
            // Each tip shows the count its manager reports at this moment.
            _m_wGrowUpRedTip.showRedTipNum(WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.GetRedTipNum());
        }
        if (_m_wAchieveRedTip != null)
        {
            _m_wAchieveRedTip.showRedTipNum(WCGSingleton<WCGAchieveMgr>.instance.getAchievementRedTipNum());
        }
    }

    private void _onClickReturnBtn(GameObject _go)
    {
        // Goes back through the UI queue to the main reuse node type rather than by a single step.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueMainReuseNode));
    }
}
