/*
 * Wraps the tab mono of one achievement type. refreshItem reads that type's point total and red
 * tip count from the achievement manager. setSelected only sets the toggle. A tap forwards this
 * tab through clickDelegate to the owner, which decides the selection.
 */
using System;
using GarvaFen;
using UnityEngine;

/// <summary>
/// A tab of the achievement page for one achievement type: the points gained in it, the red tip
/// of rewards to fetch, and the toggle showing the selected tab.
/// </summary>
public class WCGGGUIWndAchievementLeftTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoAchievementLeftTabItem>
{
    private WCGGGUIWndCommonRedTip _m_wRedTip = null;

    public Action<WCGGGUIWndAchievementLeftTabItem> clickDelegate;

    public WCGGGUIWndAchievementLeftTabItem(WCGGGUIMonoAchievementLeftTabItem _wnd) : base(_wnd) { }

    /// <summary>
    /// NONE when the mono is not loaded.
    /// </summary>
    public EWCGAchieveType achieveType { get { return null == wnd ? EWCGAchieveType.NONE : wnd.type; } }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wRedTip)
        {
            _m_wRedTip.resetWnd();
        }
        // A reset leaves the tab unselected, matching the page clearing its current tab.
        setSelected(false);
    }

    protected override void _onDiscard()
    {
        if (null != _m_wRedTip)
        {
            _m_wRedTip.discard();
        }
        _m_wRedTip = null;
        // Cleared so a discarded tab can no longer call into the page.
        clickDelegate = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoRedTip)
        {
            _m_wRedTip = new WCGGGUIWndCommonRedTip(wnd.monoRedTip);
        }
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelect);
    }

    public void refreshItem()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtPoint, WCGSingleton<WCGAchieveMgr>.instance.getAchievePoint(wnd.type));
        if (null != _m_wRedTip)
        {
            _m_wRedTip.showRedTipNum(WCGSingleton<WCGAchieveMgr>.instance.getAchievementRedTipNum(wnd.type));
        }
    }

    public void setSelected(bool _isSelect)
    {
        if (null == wnd || null == wnd.tgeSelect)
        {
            return;
        }
        // The toggle is the only record of selection here; the tab keeps no state of its own.
        wnd.tgeSelect.isOn = _isSelect;
    }

    private void _onClickSelect(GameObject _go)
    {
        if (null != clickDelegate)
        {
            clickDelegate(this);
        }
    }
}
