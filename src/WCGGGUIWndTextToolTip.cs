/*
 * Shows a tooltip with a single description label. setTextDesc translates the given language key
 * and writes it; the window has no sub-windows, so its lifecycle hooks are empty.
 */
using UnityEngine;

public class WCGGGUIWndTextToolTip : _AWCGGGUIBasicWnd<WCGGGUIMonoTextToolTip>
{
    /// <summary>
    /// Created eagerly; the instance getter makes a new one only if this field is null.
    /// </summary>
    private static  WCGGGUIWndTextToolTip                   _g_instance     = new WCGGGUIWndTextToolTip();

    protected WCGGGUIWndTextToolTip()
        :base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }

    public static WCGGGUIWndTextToolTip     instance
    {
        get { 
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndTextToolTip();
            }
            return _g_instance;
        }
    }

    protected override string   _monoAssetPath
    {
        get
        { 
            return WCGGGUIMonoTextToolTip.assetPath; 
        }
    }

    protected override string _monoObjName
    {
        get
        { 
            return WCGGGUIMonoTextToolTip.objName; 
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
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
    }

    public void setTextDesc(string _descLanguageKey)
    {
        // Uses wnd directly, so it relies on the window having been loaded.
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_descLanguageKey));
    }
}
