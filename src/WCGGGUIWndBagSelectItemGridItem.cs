/*
 * One selectable cell in the bag selection grid. It renders a price-info entry through a common
 * item window and shows either the hero or the item decoration according to the entry's kind.
 * Clicks are forwarded to the grid singleton with the cell's own index.
 */
using System;
using UnityEngine;
using GarvaFen;
using Common;

public class WCGGGUIWndBagSelectItemGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBagSelectItemGridItem>
{
    private WCGGGUIWndCommonItem _m_wItem;
    private int _m_iIndex;

    public WCGGGUIWndBagSelectItemGridItem(WCGGGUIMonoBagSelectItemGridItem _wnd)
        : base(_wnd)
    {
    }

    /// <summary>
    /// Set by the owner after init; until then it stays -1, and a click sends -1 to the grid.
    /// </summary>
    public int Index
    {
        get { return _m_iIndex; }
        set { _m_iIndex = value; }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != _m_wItem)
        {
            _m_wItem.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wItem)
        {
            _m_wItem.discard();
        }
        _m_wItem = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.monoItem)
        {
            _m_wItem = new WCGGGUIWndCommonItem(wnd.monoItem);
        }
        _m_iIndex = -1;
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }

    private void _onClickSelectButton(GameObject _go)
    {
        WCGGGUIWndBagSelectItemGrid.instance.chgIndex(_m_iIndex);
    }

    public void setSelected(bool _isSelect)
    {
        if (null == wnd)
        {
            return;
        }
        // Only toggles the highlight object; the cell keeps no selection state of its own.
        ALUGUICommon.setGameObjEnable(wnd.goSelected, _isSelect);
    }

    public void setItem(LANRARIAGoodsPriceInfoObj _info)
    {
        if (null != _m_wItem)
        {
            // Builds ItemData from the entry's uniform id and count. The hero and item objects are
            // shown one at a time, according to isHero.
            ItemData data = new ItemData(_info.uniform_item_id, _info.num);
            _m_wItem.setItem(data, null, true);
            if (null != wnd)
            {
                ALUGUICommon.setGameObjEnable(wnd.goHero, data.isHero());
                ALUGUICommon.setGameObjEnable(wnd.goItem, !data.isHero());
            }

        }
    }
}
