/*
 * Shows the SDK initialization window on the NORMAL layer through a singleton whose lifecycle
 * hooks all do nothing. Its only behavior is refreshSDKInitTip, which writes a tip text into the
 * window's label.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGPGUIWndSDKInit : _AWCGPGUIBasicWnd<WCGPGUIMonoSDKInit>
{
    #region 单例相关
    /// <summary>
    /// The instance is created eagerly; the getter rebuilds it only if the field has become null.
    /// </summary>
    private static WCGPGUIWndSDKInit _g_instance = new WCGPGUIWndSDKInit();
    public static WCGPGUIWndSDKInit instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGPGUIWndSDKInit();
            }
            return _g_instance;
        }
    }
    #endregion

    //============================================
    public WCGPGUIWndSDKInit()
        : base(EALUIWndLayer.NORMAL)
    {
    }

    protected override string _monoAssetPath
    {
        get { return WCGPGUIMonoSDKInit.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGPGUIMonoSDKInit.objName; }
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
    }

    #region 公共逻辑
    public void refreshSDKInitTip(string _tip)
    {
        // A tip sent before the window mono exists is dropped, because no field keeps it to apply
        // later.
        if (null == wnd)
        {
            return;
        }
        // Each call replaces the previous tip rather than appending to it.
        ALUGUICommon.setLabelTxt(wnd.txtSDKInitTip, _tip);
    }
    #endregion
}
