/*
 * Runs the loading addition scene. Entry loads the loading background and the activation-code
 * window, and a two-step counter marks the scene initialized once both report done. Initialization
 * shows the background and hides the activation window until chgActivationCodeVerificationShow
 * asks for it. The setProcess and setLoadingTxt methods forward progress and text to the
 * background window.
 */
using GarvaFen;

public class WCGPUIAddSceneLoading : _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>
{
    private ALStepCounter _m_scStepCounter;
    public WCGPUIAddSceneLoading() 
    {
        _m_scStepCounter = new ALStepCounter();
    }

    protected override void _onEnterScene()
    {
        // Reset first because this counter is kept between entries of the scene.
        _m_scStepCounter.resetStepInfo();
        _m_scStepCounter.chgTotalStepCount(2);
        _m_scStepCounter.regAllDoneDelegate(setSceneInited);
        WCGPGUIWndLoadingBk.instance.load(_m_scStepCounter.addDoneStepCount);
        WCGPGUIWndActivationCodeVerification.instance.load(_m_scStepCounter.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGPGUIWndLoadingBk.instance.discard();
        WCGPGUIWndActivationCodeVerification.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGPGUIWndLoadingBk.instance.showWnd();
        WCGPGUIWndActivationCodeVerification.instance.hideWnd();
    }

    public void chgActivationCodeVerificationShow(bool _show)
    {
        if (_show)
        {
            WCGPGUIWndActivationCodeVerification.instance.showWnd();
        }
        else
        {
            WCGPGUIWndActivationCodeVerification.instance.hideWnd();
        }
    }

    public void setProcess(float _process)
    {
        WCGPGUIWndLoadingBk.instance.setProcess(_process);
    }

    public void setProcess(float _process,string _txt)
    {
        WCGPGUIWndLoadingBk.instance.setProcess(_process,_txt);
    }

    public void setLoadingTxt(string _txt)
    {
        WCGPGUIWndLoadingBk.instance.setLoadingTxt(_txt);
    }
}
