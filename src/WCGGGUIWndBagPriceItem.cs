/*
 * Supplies the data and widget for one price entry: a currency icon and an amount. WCGBagPriceData
 * pairs a uniform id with a price. The widget looks up the icon for that id and can later change
 * only the amount. Clicks pass the widget itself to clickDelegate.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// A plain pair of values, set together by setData.
/// </summary>
public class WCGBagPriceData
{
    public long uniformId { get { return _m_lUniformId; } }
    public long price { get { return _m_lPrice; } }

    public void setData(long _uniformId, long _price)
    {
        _m_lUniformId = _uniformId;
        _m_lPrice = _price;
    }

    private long _m_lUniformId;
    private long _m_lPrice;
}


public class WCGGGUIWndBagPriceItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBagPriceItem>
{
    public WCGGGUIWndBagPriceItem(WCGGGUIMonoBagPriceItem _wnd) : base(_wnd) { }
    protected override void _onDiscard()
    {
        if (_m_wCurrencyIcon != null) { _m_wCurrencyIcon.discard(); _m_wCurrencyIcon = null;}
        clickDelegate = null;
    }

    protected override void _onHideWnd()
    {
        if (_m_wCurrencyIcon != null) { _m_wCurrencyIcon.hideWnd(); }
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
        if (_m_wCurrencyIcon != null) { _m_wCurrencyIcon.showWnd(); }
    }

    protected override void _onWndInitDone()
    {
        if (wnd.currencyIcon != null)
        {
            _m_wCurrencyIcon = new WCGGuiWndSprite(wnd.currencyIcon);
        }

        ALUGUICommon.combineBtnClick(wnd.clickBtn, _onClickBtn);
    }

    /// <summary>
    /// Stores the uniform id for later lookup and shows the price. It sets the currency icon from
    /// the uniform reference map entry's icon for that id.
    /// </summary>
    public void init(WCGBagPriceData _priceData )
    {
        _m_lUniformId = _priceData.uniformId;
        ALUGUICommon.setLabelTxt(wnd.price, _priceData.price);
        if (_m_wCurrencyIcon != null)
        {
            _m_wCurrencyIcon.setTexture(WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_m_lUniformId).icon);
        }
    }

    public long getUniformId()
    {
        return _m_lUniformId;
    }

    /// <summary>
    /// Changes only the shown amount. The uniform id and icon from init stay the same.
    /// </summary>
    public void setPrice(long _price)
    {
        ALUGUICommon.setLabelTxt(wnd.price, _price);
    }

    /// <summary>
    /// clickDelegate is a public field, so an owner may assign it directly. Discard clears it.
    /// </summary>
    private void _onClickBtn(GameObject _btn)
    {
        if(clickDelegate != null)
        {
            clickDelegate(this);
        }
    }

    public System.Action<WCGGGUIWndBagPriceItem> clickDelegate;

    private long _m_lUniformId;
    private WCGGuiWndSprite _m_wCurrencyIcon; 
}
