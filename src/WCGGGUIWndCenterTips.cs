/// <summary>
/// Singleton window on the ADDITION layer that shows short centered text tips through one tip item
/// built from the view's txtInfoObj. Text passed to showTextInfo or showErrorInfo is silently
/// dropped until that item exists, which happens only after the view finishes initializing and only
/// if txtInfoObj is present.
/// </summary>
public class WCGGGUIWndCenterTips : _AWCGGGUIBasicWnd<WCGGGUIMonoCenterTips>
{
    private static WCGGGUIWndCenterTips _g_instance = new WCGGGUIWndCenterTips();


    protected WCGGGUIWndCenterTips() : base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }


    public static WCGGGUIWndCenterTips instance
    {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndCenterTips();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get {
            return WCGGGUIMonoCenterTips.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get {
            return WCGGGUIMonoCenterTips.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get {
            return WCGGameResCore.instance;
        }
    }


    /// <summary>
    /// Null until _onWndInitDone finds txtInfoObj, and null again after discard.
    /// </summary>
    private WCGGGUIWndCenterTipItem _m_wCenterTip;


    protected override void _onShowWnd()
    {
    }


    protected override void _onHideWnd()
    {
    }


    protected override void _onReset()
    {
        // Reset only resets the tip item so it can show text again; discard also releases it.
        if (_m_wCenterTip != null) {
            _m_wCenterTip.resetWnd();
        }
    }


    protected override void _onDiscard()
    {
        if (_m_wCenterTip != null) {
            _m_wCenterTip.discard();
        }
        _m_wCenterTip = null;
    }


    protected override void _onWndInitDone()
    {
        if (null == wnd) {
            return;
        }
        if (wnd.txtInfoObj != null) {
            _m_wCenterTip = new WCGGGUIWndCenterTipItem(wnd.txtInfoObj);
        }
    }

    public void showTextInfo(string _info)
    {
        if (_m_wCenterTip != null) {
            _m_wCenterTip.showInfo(_info);
        }
    }

    public void showErrorInfo(EWCGErrorType _type)
    {
        // The language key is the fixed prefix plus the enum member name, so a member named Foo
        // looks up "#*ErrorType_Foo".
        showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + _type.ToString()));
    }
}
