using GarvaFen;
using UnityEngine;

/// <summary>
/// A flying number tip: setTip writes the text, moves the tip to a screen position (in its
/// parent's space) and plays the named animation; its owner takes it back after disableTime.
/// </summary>
public class WCGGGUIWndCommonNumTip : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonNumTip>
{
    public WCGGGUIWndCommonNumTip(WCGGGUIMonoCommonNumTip _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != wnd && null != wnd.anim)
        {
            wnd.anim.Stop();
        }
        ALUGUICommon.setLabelTxt(wnd.txtNum, string.Empty);
    }

    protected override void _onDiscard() { }
    protected override void _onWndInitDone() { }

    public void setTip(string _text, string _animName, Vector2 _screenPos)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtNum, _text);

        RectTransform tipRect = null != wnd.rectTransform ? wnd.rectTransform : wnd.transform as RectTransform;
        RectTransform parentRect = null == tipRect ? null : tipRect.parent as RectTransform;
        if (null != parentRect)
        {
            Camera uiCamera = null == _AALMonoMain.instance || null == _AALMonoMain.instance.fullCanvas ? null : _AALMonoMain.instance.fullCanvas.worldCamera;
            Vector2 localPos;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, _screenPos, uiCamera, out localPos))
            {
                tipRect.anchoredPosition = localPos;
            }
        }

        if (null != wnd.anim && !string.IsNullOrEmpty(_animName))
        {
            wnd.anim.Stop();
            wnd.anim.Play(_animName);
        }
    }
}
