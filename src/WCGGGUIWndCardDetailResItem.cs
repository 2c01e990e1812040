/*
 * Shows one cost entry as an icon and a required amount, and colors the amount red while the
 * player holds less than that amount. initItem runs the first check with the count from
 * WCGCommon.getItemCount. While the item is shown, a handler on the player resource manager's
 * change event rechecks currency costs as amounts change. The handler is added in _onShowWnd and
 * removed in _onHideWnd.
 */
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndCardDetailResItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCardDetailResItem> {
    
    #region     --------[Wnd]
    private WCGGuiWndSprite _m_wIconSubWnd;
    /// <summary>
    /// Label color captured at init and restored whenever the held amount covers the cost.
    /// </summary>
    private Color _m_cOrigColor;
    #endregion


    #region     ----------[Data]
    private LANRARIAShopGoodsPriceInfo _m_aCostCondition = new LANRARIAShopGoodsPriceInfo();

    #endregion


    public WCGGGUIWndCardDetailResItem(WCGGGUIMonoCardDetailResItem _wnd) : base(_wnd) { }

    protected override void _onShowWnd() {
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerResChg;
    }

    protected override void _onHideWnd() {
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerResChg;
    }

    protected override void _onReset() {
        if (_m_wIconSubWnd != null) {
            _m_wIconSubWnd.discardTexture();
        }
    }

    protected override void _onDiscard() {
        if (_m_wIconSubWnd != null) {
            _m_wIconSubWnd.discard();
        }
        _m_wIconSubWnd = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }

        if (null != wnd.ResIcon) {
            _m_wIconSubWnd = new WCGGuiWndSprite(wnd.ResIcon);
        }

        if (wnd.ResNumText != null) {
            _m_cOrigColor = wnd.ResNumText.color;
        }
    }

    public void initItem(LANRARIAShopGoodsPriceInfo _costCondition) {
        if(_costCondition == null) {
            Debug.LogError("WCGShopGoodsPriceInfo is null");
            return;
        }
        
        _m_aCostCondition = _costCondition;

        _m_wIconSubWnd.setTexture(_m_aCostCondition.resIcon);

        if (null == wnd) {
            return;
        }

        GarvaFen.ALUGUICommon.setLabelTxt(wnd.ResNumText, _m_aCostCondition.num);
        _checkResNum(WCGCommon.getItemCount(_m_aCostCondition.uniformId));

        showWnd();
    }

    public void refreshTextColor(bool _enough) {
        if (null == wnd) {
            return;
        }

        // Passing true means the player is short and picks red; _checkResNum passes true when the
        // cost exceeds the held count.
        GarvaFen.ALUGUICommon.setUIObjColor(wnd.ResNumText, _enough ? Color.red : _m_cOrigColor);
    }
    
    private void _onPlayerResChg(EWCGCurrency _type, long _srcValue, long _nowValue) {
        if(!isShow) {
            return;
        }
        
        if (_m_aCostCondition== null) {
            return;
        }

        // Reacts only to currency costs whose subId matches the changed currency; other item types
        // are checked only in initItem.
        if (_m_aCostCondition.type == EWCGItemType.CURRENCY && (int)_m_aCostCondition.subId == (int)_type) {
            _checkResNum(_nowValue);
        }
    }

    private void _checkResNum(float _num) {
        if(_m_aCostCondition == null){
            return;
        }
        // With a cost of 500 and 320 held, 500 > 320 gives red; with exactly 500 held, the
        // original color returns.
        refreshTextColor(_m_aCostCondition.num > _num);
    }

}
