/*
 * Shows the SDK logging-in window. Its only setup, once the window mono is ready, decides the user
 * button. The button is disabled when WCGPCSDKAccessMgr reports IsEnble; otherwise it is wired to
 * open the login scene on its account-select view. All other lifecycle hooks are empty.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGPGUIWndSDKLogining : _AWCGPGUIBasicWnd<WCGPGUIMonoSDKLogining>
{
    #region 单例相关
    /// <summary>
    /// The instance is created eagerly; the getter only rebuilds it if the field is null.
    /// </summary>
    private static WCGPGUIWndSDKLogining _g_instance = new WCGPGUIWndSDKLogining();
    public static WCGPGUIWndSDKLogining instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGPGUIWndSDKLogining();
            }
            return _g_instance;
        }
    }
    #endregion

    //============================================
    public WCGPGUIWndSDKLogining() : base(EALUIWndLayer.NORMAL)
    {
    }

    protected override string _monoAssetPath
    {
        get { return WCGPGUIMonoSDKLogining.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGPGUIMonoSDKLogining.objName; }
    }


    protected override ALResourceCore _resourceCore
    {
        get { return WCGPlatResCore.instance; }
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
        {
            return;
        }


        // The choice is made only at init, so a later change to IsEnble does not affect the button
        // already set up; in the enabled case no click handler is attached.
        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
        {
            ALUGUICommon.setGameObjDisable(wnd.userBtn);
        }
        else
        {
            ALUGUICommon.combineBtnClick(wnd.userBtn, _onClickUserBtn);
        }

    }

    #region 回调 监听
    private void _onClickUserBtn(GameObject _go)//切换账户
    {
        Debug.Log("-------点击用户按钮,打开登录界面");
        // Switches the login scene to account selection rather than starting a login here.
        _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterView(UEWCGUISceneLoginViewEnum.ACCOUNT_SELECT);
    }
    #endregion

}
