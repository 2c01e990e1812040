/// <summary>
/// Activity entry wrapper whose discard hides the view, releases delayed textures, discards its
/// children and then clears its view and RectTransform references, without calling the base
/// discard.
/// </summary>
public class WCGGGUIWndActivityPrefabItemWnd : WCGGGUIWndActivityItemWnd
{
	public WCGGGUIWndActivityPrefabItemWnd(WCGGGUIMonoActivityItemWnd _wnd) : base(_wnd){}

    public WCGGGUIWndActivityPrefabItemWnd(WCGGGUIMonoActivityItemWnd _wnd,long _activityId) : base(_wnd,_activityId) {}

    public override void discard() {
        hideWnd();
        discardAllDelayTexture();
        _onDiscard();
        _m_monoWnd = null;
        _m_rtRectTransform = null;
    }
}
