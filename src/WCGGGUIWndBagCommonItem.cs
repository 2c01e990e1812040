/*
 * Bag grid cell wrapping a common item view. It forwards show, reset and discard to that view and
 * fills it from a bag item's uniform reference and count.
 */
using Common;
using UnityEngine;

public class WCGGGUIWndBagCommonItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBagCommonItem>
{
    public WCGGGUIWndBagCommonItem(WCGGGUIMonoBagCommonItem _wnd) : base(_wnd)
    {
    }

    #region [父]

    protected override void _onDiscard()
    {
        if (_m_wCommonItem != null)
        {
            _m_wCommonItem.discard();
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wCommonItem != null)
        {
            _m_wCommonItem.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        if (_m_wCommonItem != null)
        {
            _m_wCommonItem.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if (wnd.item != null)
        {
            _m_wCommonItem = new WCGGGUIWndCommonItem(wnd.item);
        }
    }

    #endregion

    #region Var

    private ItemData _m_iItemData;

    private WCGGGUIWndCommonItem _m_wCommonItem;

    #endregion
    #region Public

    /// <summary>
    /// Does nothing before the inner view exists. One ItemData is created once and reused for every
    /// init, with 0 passed as the third value.
    /// </summary>
    public void init(WCGBagItem _item)
    {
        if (_m_wCommonItem == null)
        {
            return;
        }

        if (_m_iItemData == null)
        {
            _m_iItemData = new ItemData();
        }

        _m_iItemData.setData(_item.uniformRefObj, _item.count, 0);

        _m_wCommonItem.setItem(_m_iItemData);
    }


    #endregion
}
