/*
 * Runs a singleton tip window on the ADDITION_NOOP layer with no state of its own and empty
 * lifecycle hooks. scaleShow and scaleHide make the view visible or invisible by scaling it to 1
 * or 0. Neither changes whether the window counts as shown.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndSelectedDispatchTip : _AWCGGGUIBasicWnd<WCGGGUIMonoSelectedDispatchTip>
{
    static WCGGGUIWndSelectedDispatchTip _g_instance = new WCGGGUIWndSelectedDispatchTip();
    protected WCGGGUIWndSelectedDispatchTip()
        : base(EALUIWndLayer.ADDITION_NOOP)
    {

    }

    public static WCGGGUIWndSelectedDispatchTip instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndSelectedDispatchTip();
            }
            
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoSelectedDispatchTip.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoSelectedDispatchTip.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {

    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }

    public void scaleShow()
    {
       ALUGUICommon.setUIObjScale(wnd, 1);
    }

    public void scaleHide()
    {
        // Scale 0 hides the view visually while the window stays open, so scaleShow can bring it
        // back without reloading.
        ALUGUICommon.setUIObjScale(wnd, 0);
    }
}
