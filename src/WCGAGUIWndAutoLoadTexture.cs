/// <summary>
/// A picture part that shows, from the moment it is made, the game texture its mono names
/// (mainId, subId), such as a logo; the texture is let go with the part.
/// </summary>
public class WCGAGUIWndAutoLoadTexture : _AWCCGGGUIBasicSubWnd<WCGAGUIMonoAutoLoadTexture>
{
    private WCGGuiWndTexture _m_wTexture;

    public WCGAGUIWndAutoLoadTexture(WCGAGUIMonoAutoLoadTexture _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }

    protected override void _onDiscard()
    {
        if (null != _m_wTexture)
        {
            _m_wTexture.discard();
        }
        _m_wTexture = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd || null == wnd.textureImageWnd)
        {
            return;
        }

        _m_wTexture = new WCGGuiWndTexture(wnd.textureImageWnd);
        _m_wTexture.setTexture(wnd.mainId, wnd.subId);
    }
}
