using UnityEngine;

//游戏中获取的集结令均在此显示处理
public class WCGGGUIWndPlayerHonorShow : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerHonorShow>
{
    public WCGGGUIWndPlayerHonorShow(WCGGGUIMonoPlayerHonorShow _wnd) : base(_wnd) { }//Nothing todo now.

    protected override void _onShowWnd()
    {
        //Nothing Todo Now.
    }

    protected override void _onHideWnd()
    {
        //Nothing Todo Now.
    }

    protected override void _onReset()
    {
        //Nothing Todo Now.
    }

    protected override void _onDiscard()
    {
        //Nothing Todo Now.
    }

    protected override void _onWndInitDone()
    {
        //Nothing Todo Now.
    }

    public void setPlayerHonorTime(int _honorTime)
    {
        // The translated text for transKey must hold a {0} slot for the count.
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtGetHonorTime, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage(wnd.transKey), _honorTime));
    }
}
