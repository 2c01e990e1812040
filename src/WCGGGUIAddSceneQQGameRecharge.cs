
/// <summary>
/// Shows a recharge window that loads a stored URL. Entering loads the window and the inited hook
/// loads the URL; quitting discards the window.
/// </summary>
public class WCGGGUIAddSceneQQGameRecharge : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQQGameRecharge>
{
    private string _m_sRechargeUrl;

    protected override void _onEnterScene()
    {
        WCGGGUIWndQQGameRecharge.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndQQGameRecharge.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndQQGameRecharge.instance.loadUrl(_m_sRechargeUrl);
    }

    /// <summary>
    /// The URL is stored before entering so _onSceneInited can load it after the window loads. When
    /// the scene is already entered, the URL is loaded straight away.
    /// </summary>
    public void EnterScene(string _rechargeUrl)
    {
        _m_sRechargeUrl = _rechargeUrl;
        if (!isEntered)
        {
            enterScene();
        }
        else
        {
            WCGGGUIWndQQGameRecharge.instance.loadUrl(_m_sRechargeUrl);
        }
    }
}
