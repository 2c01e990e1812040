/*
 * Runs the shop screen as an additional UI scene: a shop frame, a currency bar and one shop tab
 * window at a time. Entering loads the frame and currency bar in parallel under a two-step counter
 * that marks the scene initialised. showScene then shows both on a chosen shop type, and
 * switchShopView hides all tab windows and shows the one for the requested type, loading it on
 * first use. A show serial id, bumped by every show and hide and handed to the shop window, lets
 * switchShopView drop requests from an earlier showing.
 */
using System;
using GarvaFen;

//=============================================
//  商店场景
//=============================================
public class WCGGGUIAddSceneShop : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop> {
    private ALStepCounter _m_scStep;
    private long _m_lShowSerializeId;
    /// <summary>
    /// Read-only access to the current show serial id.
    /// </summary>
    public long showSerializedId
    {
        get{
            return _m_lShowSerializeId;
        }
    }


    protected override void _onEnterScene() {
        _m_scStep = new ALStepCounter();
        _m_scStep.chgTotalStepCount(2);
        _m_scStep.regAllDoneDelegate(setSceneInited);
        WCGGGUIWndShop.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndBagCurrencyBar.instance.load(_m_scStep.addDoneStepCount);
    }

    protected override void _onQuitScene() {
        // Shop windows are discarded through the shop window manager, not one by one.
        WCGGGUIShopWndMgr.instance.discardAllObj();
        if (null != _m_scStep)
            _m_scStep.resetAll();
        _m_scStep = null;
    }

    protected override void _onSceneInited() {
    }

    public void hideScene(Action _delegate) {
        // Raising the id makes pending switchShopView callbacks from the current showing fail
        // their id check.
        ++_m_lShowSerializeId;
        if (!isEntered) {
            if (null != _delegate)
                _delegate();

            return;
        }

        WCGGGUIWndShop.instance.hideWnd();
        WCGGGUIWndBagCurrencyBar.instance.hideWnd();
        WCGGGUIWndDailyShopBar.instance.hideWnd();
        WCGGGUIWndSilverShopBar.instance.hideWnd();
        WCGGGUIWndSummonShopBar.instance.hideWnd();
        WCGGGUIWndRechargeShopBar.instance.hideWnd();
        WCGGGUIWndGiftShopBar.instance.hideWnd();
        if(null != _delegate)
            _delegate();
    }

    /// <summary>
    /// Hides only the shop tab windows; frame and currency bar stay visible.
    /// </summary>
    public void hideAllShop()
    {
        _hideAllView(null);
    }

    private void _hideAllView(Action _delegate) {
        WCGGGUIWndDailyShopBar.instance.hideWnd();
        WCGGGUIWndSilverShopBar.instance.hideWnd();
        WCGGGUIWndSummonShopBar.instance.hideWnd();
        WCGGGUIWndRechargeShopBar.instance.hideWnd();
        WCGGGUIWndGiftShopBar.instance.hideWnd();

        if(null != _delegate)
            _delegate();
    }

    public void showScene(EWCGShopType _shopType) {
        ++_m_lShowSerializeId;
        if (!isEntered) {
            enterScene();
            // Shown from the init delegate, so both counted loads have finished before the windows
            // are shown.
            regInitDelegate(
                () => {
                    _showShop(_shopType);
                }
            );
        } else {
            _showShop(_shopType);
        }
    }
    
    protected void _showShop(EWCGShopType _shopType)
    {
        WCGGGUIWndBagCurrencyBar.instance.showWnd();
        WCGGGUIWndShop.instance.showWnd(_shopType, _m_lShowSerializeId);
    }

    public void switchShopView(EWCGShopType _shop) {
        // When the pay SDK uses its own pay window, a recharge request opens that interface and
        // leaves the current tab view unchanged.
        if(EWCGShopType.RECHARGE == _shop && WCGSingleton<WCGSDKAPIPayMgr>.instance.isUsePlatformPayWnd)
        {
            WCGSingleton<WCGSDKAPIPayMgr>.instance.openSDKRechargeInterface(
                null);
            return;
        }
        _hideAllView(
            () => {
                // Example: showScene passes id 5 to the shop window, then hideScene raises the id
                // to 6, so this check fails and the switch is ignored.
                if (_m_lShowSerializeId != WCGGGUIWndShop.instance.showSerializeId)
                    return;
                if (EWCGShopType.DAILY == _shop) {
                    showDailyShop();
                } else if (EWCGShopType.GEM == _shop) {
                    showGemShop();
                } else if (EWCGShopType.SUMMON == _shop) {
                    showSummonShop();
                } else if(EWCGShopType.RECHARGE == _shop) {
                    showRechargeShop();
                } else if(EWCGShopType.GIFT == _shop)
                {
                    showGiftShop();
                }
                
            }
        );
    }

    /// <summary>
    /// Each show*Shop method shows its window at once if loaded, otherwise loads it and shows it
    /// from the load callback; called directly, they skip the hide step and the id check.
    /// </summary>
    public void showDailyShop() {
        if (WCGGGUIWndDailyShopBar.instance.isLoaded) {
            WCGGGUIWndDailyShopBar.instance.showWnd();
        } else {
            WCGGGUIWndDailyShopBar.instance.load(
                () => {
                    WCGGGUIWndDailyShopBar.instance.showWnd();
                }
            );
        }
    }

    public void showGemShop() {
        if (WCGGGUIWndSilverShopBar.instance.isLoaded) {
            WCGGGUIWndSilverShopBar.instance.showWnd();
        } else {
            WCGGGUIWndSilverShopBar.instance.load(
                () => {
                    WCGGGUIWndSilverShopBar.instance.showWnd();
                }
            );
        }
    }

    public void showSummonShop() {
        if (WCGGGUIWndSummonShopBar.instance.isLoaded) {
            WCGGGUIWndSummonShopBar.instance.showWnd();
        } else {
            WCGGGUIWndSummonShopBar.instance.load(
                () => {
                    WCGGGUIWndSummonShopBar.instance.showWnd();
                }                
            );
        }
    }

    public void showRechargeShop()
    {
        if(WCGGGUIWndRechargeShopBar.instance.isLoaded)
        {
            WCGGGUIWndRechargeShopBar.instance.showWnd();
        }
        else
        {
            WCGGGUIWndRechargeShopBar.instance.load(
                () =>
                {
                    WCGGGUIWndRechargeShopBar.instance.showWnd();
                });
        }
    }

    public void showGiftShop()
    {
        if(WCGGGUIWndGiftShopBar.instance.isLoaded)
        {
            WCGGGUIWndGiftShopBar.instance.showWnd();
        }
        else
        {
            WCGGGUIWndGiftShopBar.instance.load(
                ()=>
                {
                    WCGGGUIWndGiftShopBar.instance.showWnd();
                });
        }
    }
}
