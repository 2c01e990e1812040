using GarvaFen;

/// <summary>
/// 红点: a red dot with a number; showRedTipNum shows the dot with the number when it is above 0
/// and hides it otherwise.
/// </summary>
public abstract class _ATWCGGGUIWndRedTip<T> : _AWCCGGGUIBasicSubWnd<T> where T : WCGGGUIMonoCommonRedTip
{
    protected _ATWCGGGUIWndRedTip(T _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        showRedTipNum(0);
    }

    protected override void _onDiscard() { }

    protected override void _onWndInitDone() { }

    public void showRedTipNum(int _num)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setGameObjEnable(wnd.rectRedTip, _num > 0);
        if (_num > 0)
        {
            ALUGUICommon.setLabelTxt(wnd.textRedTipNum, _num);
        }
    }
}
