/*
 * Defines a window on the ADDITION layer whose asset path, object name and resource core come from
 * its mono type and the game resource core. Access goes through a lazily rebuilt singleton, and
 * none of its lifecycle hooks does any work of its own.
 */
using UnityEngine;

public class WCGGGUIWndQualifyingLoading : _AWCGGGUIBasicWnd<WCGGGUIMonoQualifyingLoading>
{
    protected WCGGGUIWndQualifyingLoading() : base(GarvaFen.EALUIWndLayer.ADDITION) { }

    private static WCGGGUIWndQualifyingLoading _g_instance = new WCGGGUIWndQualifyingLoading();
    public static WCGGGUIWndQualifyingLoading instance
    {
        get
        {
            if (WCGGGUIWndQualifyingLoading._g_instance == null)
            {
                WCGGGUIWndQualifyingLoading._g_instance = new WCGGGUIWndQualifyingLoading();
            }
            return WCGGGUIWndQualifyingLoading._g_instance;
        }
    }

    protected override string _monoAssetPath { get { return WCGGGUIMonoQualifyingLoading.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoQualifyingLoading.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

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

    /// <summary>
    /// Stops early when the UI object is missing; there are no widgets to bind.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }
}
