
/// <summary>
/// Shows the player-details window for the local player, a guild member, a friend or another
/// player. The window is loaded on entry and discarded on quit. When the scene is not entered yet,
/// each show method enters it and defers the same call to an enter delegate.
/// </summary>
public class WCGGGUIAddScenePlayerDetails : _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndPlayerDetails.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndPlayerDetails.instance.discard();
    }

    protected override void _onSceneInited()
    {

    }
    /// <summary>
    /// The window calls below run only on the entered path; on the first entry they come from the
    /// deferred re-call.
    /// </summary>
    public void showSelf()
    {
        if (!isEntered)
        {
            enterScene();
            regEnterDelegate(() =>
            {
                showSelf();
            });
            return;
        }
        WCGGGUIWndPlayerDetails.instance.showWnd();
        WCGGGUIWndPlayerDetails.instance.showSelfDetails();
    }

    /// <summary>
    /// The player info is captured by the delegate, so the deferred call shows the same player that
    /// was asked for.
    /// </summary>
    public void showGuildMember(OtherPlayerInfo _otherInfo)
    {
        if (!isEntered)
        {
            enterScene();
            regEnterDelegate(() =>
            {
                showGuildMember(_otherInfo);
            });
            return;
        }
        WCGGGUIWndPlayerDetails.instance.showWnd();
        WCGGGUIWndPlayerDetails.instance.showGuildMemberDetails(_otherInfo);
    }

    public void showFriend(OtherPlayerInfo _otherInfo)
    {
        if (!isEntered)
        {
            enterScene();
            regEnterDelegate(() =>
            {
                showFriend(_otherInfo);
            });
            return;
        }
        WCGGGUIWndPlayerDetails.instance.showWnd();
        WCGGGUIWndPlayerDetails.instance.showFriemdDetails(_otherInfo);
    }

    public void showNormalPlayer(OtherPlayerInfo _otherInfo)
    {
        if (!isEntered)
        {
            enterScene();
            regEnterDelegate(() =>
            {
                showNormalPlayer(_otherInfo);
            });
            return;
        }
        WCGGGUIWndPlayerDetails.instance.showWnd();
        WCGGGUIWndPlayerDetails.instance.showNormalPlayer(_otherInfo);
    }
}
