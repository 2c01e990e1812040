/*
 * Holds the battle surrender tip window as a singleton on the addition layer, with empty lifecycle
 * hooks. Its only behaviour is setTip, which writes text into the tip label.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗投降提示窗口类
/// </summary>
public class WCGGGUIWndBattleSurrenderTips : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleSurrenderTips>
{
    /// <summary>
    /// Created eagerly. The instance getter recreates it only if the field has been cleared.
    /// </summary>
    private static WCGGGUIWndBattleSurrenderTips _g_instance = new WCGGGUIWndBattleSurrenderTips();

    public static WCGGGUIWndBattleSurrenderTips instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndBattleSurrenderTips();
            }
            return _g_instance;
        }
    }

    protected WCGGGUIWndBattleSurrenderTips()
        : base(GarvaFen.EALUIWndLayer.ADDITION)
    {

    }


    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattleSurrenderTips.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattleSurrenderTips.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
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


    /// <summary>
    /// The text is dropped rather than stored when the window has no UI or is hidden, so it must be
    /// set again after showing.
    /// </summary>
    public void setTip(string _tip)
    {
        if (wnd == null || !isShow)
        {
            return;
        }
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtSurrenderTip, _tip);
    }
}
