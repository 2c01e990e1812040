using GarvaFen;

/// <summary>
/// One centre tip: showInfo shows the text (replaying the animation from its start) and hides it
/// after the mono's disableTime seconds; a newer text keeps it up for its own full time.
/// </summary>
public class WCGGGUIWndCenterTipItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCenterTipsTxtInfo>
{
    private int _m_iShowSerialize = 0;

    public WCGGGUIWndCenterTipItem(WCGGGUIMonoCenterTipsTxtInfo _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        _m_iShowSerialize++;
        hideTip();
    }

    protected override void _onDiscard()
    {
        _m_iShowSerialize++;
    }

    protected override void _onWndInitDone() { }

    public void showInfo(string _text)
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.anim)
        {
            if (wnd.anim.isPlaying)
            {
                wnd.anim.Stop();
            }
            wnd.anim.Play();
        }

        ALUGUICommon.setLabelTxt(wnd.text, _text);
        showWnd();
        ALUGUICommon.setUIObjScale(wnd, 1);

        int serialize = ++_m_iShowSerialize;
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
        {
            if (serialize == _m_iShowSerialize)
            {
                hideTip();
            }
        }), wnd.disableTime);
    }

    /// <summary>
    /// Only the scale changes, so the tip stays shown for the next showInfo.
    /// </summary>
    public void hideTip()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, 0);
    }
}
