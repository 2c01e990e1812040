/*
 * Shows the invite-by-ID window. Entering loads it and marks the scene inited; quitting discards
 * it. EnterScene enters if needed and defers the setup until init, or sets it up at once when the
 * scene is already entered.
 */
using System;

public class WCGGGUIAddSceneInvite : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneInvite>
{
    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onEnterScene()
	{
        WCGGGUIWndInviteByID.instance.load(setSceneInited);
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onQuitScene()
	{
        WCGGGUIWndInviteByID.instance.discard();
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
    {
	}

	#region Fuctions
	//------------------------------------------------------------------------------------------------------------------------
	public void EnterScene(Action<long, int> _inviteByIDDelegate, int _slotID)
	{
		// The arguments are captured in the closure, so the first entry applies them once the
		// window has loaded.
		if (!isEntered)
		{
			enterScene();
			regInitDelegate(delegate()
            {
                _showInvite(_inviteByIDDelegate, _slotID);
            });
		}
		else
		{
            _showInvite(_inviteByIDDelegate, _slotID);
		}
	}


    //------------------------------------------------------------------------------------------------------------------------
    private void _showInvite(Action<long, int> _inviteByIDDelegate, int _slotID)
    {
        // The slot id and the click delegate are set before showWnd. The shown window then already
        // carries them. A repeat call replaces the previous delegate.
        WCGGGUIWndInviteByID.instance.setInviteSlotID(_slotID);
        WCGGGUIWndInviteByID.instance.clickDelegate = _inviteByIDDelegate;
        WCGGGUIWndInviteByID.instance.showWnd();
    }
    #endregion
}
