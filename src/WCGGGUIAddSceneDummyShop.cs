/*
 * Overlay scene for the shop. Entering loads all objects of the shop window manager with
 * setSceneInited as the callback, and quitting discards them. showScene defers _showShop to an
 * init delegate when the scene is not entered. hideScene hides the shop, currency bar and guide
 * shop bar, then runs the caller's callback.
 */
using System;
using UnityEngine;

public partial class WCGGGUIAddSceneDummyShop : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyShop>
{
    // Self Properties & Methods (本类属性和方法)
    // 隐藏场景
    public void hideScene(Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }

        WCGGGUIWndDummyShop.instance.hideWnd();
        WCGGGUIWndBagCurrencyBar.instance.hideWnd();
        WCGGGUIWndGuideShopBar.instance.hideWnd();

        if (_delegate != null)
        {
            _delegate();
        }
    }

    // 展示场景
    public void showScene(EWCGShopType _shopType)
    {
        if (!isEntered)
        {
            enterScene();
            regInitDelegate(() => { _showShop(_shopType); });
        }
        else
        {
            _showShop(_shopType);
        }
    }

    /// <summary>
    /// Shows the shop and the currency bar before updating the shop view for the given type; the
    /// guide shop bar is hidden by hideScene but not shown here.
    /// </summary>
    protected void _showShop(EWCGShopType _shopType)
    {
        WCGGGUIWndDummyShop.instance.showWnd();
        WCGGGUIWndBagCurrencyBar.instance.showWnd();
        WCGGGUIWndDummyShop.instance.updateShopView(_shopType);
    }
}

// EOF

public partial class WCGGGUIAddSceneDummyShop
{
    // Protected Methods (基类重载)
    protected override void _onEnterScene()
    {
        WCGGGUIDummyShopWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIDummyShopWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {

    }
}
