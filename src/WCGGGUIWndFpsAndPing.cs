/*
 * Top-layer overlay showing frame rate and ping. When window init is done it subscribes to the
 * frame-rate and ping change delegates of the manager singleton and writes each new value into its
 * labels, and on discard it removes the same handlers. Show, hide and reset do nothing, so the
 * labels keep their last values between showings.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndFpsAndPing : _AWCGGGUIBasicWnd<WCGGGUIMonoFpsAndPing>
{
    #region instance
    private static WCGGGUIWndFpsAndPing _g_instance = new WCGGGUIWndFpsAndPing();
    public static WCGGGUIWndFpsAndPing instance
    {
        get 
        {
            if (WCGGGUIWndFpsAndPing._g_instance == null)
            {
                WCGGGUIWndFpsAndPing._g_instance = new WCGGGUIWndFpsAndPing();
            }
            return WCGGGUIWndFpsAndPing._g_instance;
        }
    }
    /// <summary>
    /// The constructor is protected, so the instance property is the only way to get this window;
    /// it sits on the TOP_NOOP layer.
    /// </summary>
    protected WCGGGUIWndFpsAndPing() : base(EALUIWndLayer.TOP_NOOP) { }
    #endregion
    protected override string _monoAssetPath { get { return WCGGGUIMonoFpsAndPing.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoFpsAndPing.objName; } }
    //-------------------------------------------------------------------
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    //-------------------------------------------------------------------
    protected override void _onShowWnd()
    {

    }
    //-------------------------------------------------------------------
    protected override void _onHideWnd()
    {

    }
    //-------------------------------------------------------------------
    protected override void _onReset()
    {
    }
    //-------------------------------------------------------------------
    protected override void _onDiscard()
    {
        // Removes the exact method groups added in _onWndInitDone; otherwise the manager would
        // keep calling into a discarded window.
        WCGFpsAndPingMgr.instance.fpsChgDelegate -= this.onFpsChg;
        WCGFpsAndPingMgr.instance.pingChgDelegate -= this.onPingChg;
    }
    //-------------------------------------------------------------------
    protected override void _onWndInitDone()
    {
        WCGFpsAndPingMgr.instance.fpsChgDelegate += this.onFpsChg;
        WCGFpsAndPingMgr.instance.pingChgDelegate += this.onPingChg;
    }

    //-------------------------------------------------------------------
    public void onFpsChg(int _fps)
    {
        // Frame-rate updates that come before the window object exists are dropped.
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.fpsText, _fps);
    }
    //-------------------------------------------------------------------
    public void onPingChg(EWCGPingState _pingState, long _curPing, long _avgPing)
    {
        // Writes current and average ping apart from the state, e.g. 45 and 60 show as "45 - 60";
        // the ping state argument is not used.
        wnd.pingText.text = _curPing + " - " + _avgPing;
    }
}
