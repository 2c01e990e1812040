/*
 * Singleton top-level window on the ADDITION layer that hosts a web view for recharge pages. Its
 * mono is loaded by asset path and object name through the game resource core, and loadUrl points
 * the web view at an address. The close button asks the UI queue manager to roll back the recharge
 * queue node type.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndQQGameRecharge : _AWCGGGUIBasicWnd<WCGGGUIMonoQQgameRecharge>
{
    public WCGGGUIWndQQGameRecharge():base(EALUIWndLayer.ADDITION)
    {

    }
    /// <summary>
    /// Created eagerly by the static initializer; the getter builds a new one only if the field has
    /// been set to null.
    /// </summary>
    private static WCGGGUIWndQQGameRecharge _g_instance = new WCGGGUIWndQQGameRecharge();
    public static WCGGGUIWndQQGameRecharge instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndQQGameRecharge();
            }
            return _g_instance;
        }
    }




    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoQQgameRecharge.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoQQgameRecharge.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onDiscard()
    {
        
    }

    protected override void _onHideWnd()
    {
       
    }

    protected override void _onReset()
    {
       
    }

    protected override void _onShowWnd()
    {
      
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onCloseBtnClick);
    }

    /// <summary>
    /// Does nothing until the mono and its web view exist, so a URL passed before the window
    /// finishes loading is dropped.
    /// </summary>
    public void loadUrl(string _url)
    {
        if (null == wnd||null==wnd.rechargeWebView)
        {
            return;
        }
            wnd.rechargeWebView.Load(_url, false);
    }

    private void _onCloseBtnClick(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.ForceDoUIRollBackByEscByType(typeof(WCGGGUIAddQueueQQGameRechargeNode));
    }

}
