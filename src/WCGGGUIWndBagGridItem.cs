/*
 * One cell of the bag grid. It draws a bag item through a common item widget, caps the shown count
 * at the mono's limitCount, and shows a "new" tag and a selected or normal look. A click raises
 * the registered Action<int> with this cell's itemIdx, and the owning grid maps that index back to
 * its item list.
 */
using GarvaFen;
using UnityEngine;

using Common;
using System;

public class WCGGGUIWndBagGridItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoBagGridItem>
{
    public WCGGGUIWndBagGridItem(WCGGGUIMonoBagGridItem _wnd) : base(_wnd) { }

    protected override void _onDiscard()
    {
        _m_dClickEvent = null;
        _m_iItemData = null;
        if (_m_wItem != null) { _m_wItem.discard(); }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wItem != null) { _m_wItem.resetWnd(); }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (wnd.item != null)
        {
            _m_wItem = new WCGGGUIWndCommonItem(wnd.item);
        }

        ALUGUICommon.combineBtnClick(wnd.clickBtn, _onItemClick);
    }

    /// <summary>
    /// Null items are ignored. One ItemData is created lazily and reused on every refresh, filled
    /// from the uniform reference with the count passed for both count arguments.
    /// </summary>
    public void refreshItem(WCGBagItem _item)
    {
        if (_item == null) { return; }
        if (_m_iItemData == null) { _m_iItemData = new ItemData(); }
        _m_iItemData.setData(_item.uniformRefObj, _item.count, _item.count);
        _m_wItem.setItem(_m_iItemData);
        _showLimitCount(_item.count);
        ALUGUICommon.setGameObjEnable(wnd.tagNew, _item.isNewItem);
    }

    private void _onItemClick(GameObject _btn)
    {
        if (_m_dClickEvent != null)
        {
            _m_dClickEvent(itemIdx);
        }
    }

    /// <summary>
    /// The count label is overwritten only when the count exceeds limitCount. For example, with
    /// limitCount 99 and count 150, the label shows the translated text for 99 followed by "+".
    /// Counts up to the limit leave the label unchanged here.
    /// </summary>
    private void _showLimitCount(long _count)
    {
        if (_count > wnd.limitCount)
        {
            string tmpCountStr = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*XNum", wnd.limitCount) + "+";
            ALUGUICommon.setLabelTxt(wnd.itemCount, tmpCountStr);
        }
    }

    /// <summary>
    /// Handlers are combined, so registering the same handler twice makes it run twice per click.
    /// Null is ignored.
    /// </summary>
    public void regClickEvent(Action<int> _event)
    {
        if (_event == null) { return; }
        _m_dClickEvent += _event;
    }

    /// <summary>
    /// The normal and highlight objects are always set to opposite states, each only if present.
    /// </summary>
    public void setToggleState(bool _isSelected)
    {
        if (wnd.normal != null)
        {
            ALUGUICommon.setGameObjEnable(wnd.normal, !_isSelected);
        }
        if (wnd.highlight != null)
        {
            ALUGUICommon.setGameObjEnable(wnd.highlight, _isSelected);
        }
    }

    private WCGGGUIWndCommonItem _m_wItem;
    private ItemData _m_iItemData;
    private Action<int> _m_dClickEvent;
}
