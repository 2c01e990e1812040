/*
 * Runs the main guild scene: a guild info window with tabs for chat, member, shop and donate.
 * Entering loads the info and chat windows through a two-step counter and marks the scene inited
 * when both are done. showScene and hideScene each raise a serial id. The info window is shown
 * with that id, and switchGuildView only shows a tab when the info window still carries the
 * current id, which drops switches that belong to an older show. Quitting discards the guild
 * windows and also quits the guild addition scene.
 */
using System;
using GarvaFen;

public class WCGGGUIAddSceneGuildInfo : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildInfo>
{
	/// <summary>
	/// Counts the two window loads done during entry. It is rebuilt on each entry.
	/// </summary>
	private ALStepCounter _m_scStep;
	/// <summary>
	/// Raised on each show and hide, and compared with the id stored by the info window.
	/// </summary>
	private long _m_lShowSerializeId;
    //------------------------------------------------------------------------------------------------------------------------
    public long showSerializedId
    {
        get
        {
            return _m_lShowSerializeId;
        }
    }

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onEnterScene()
	{
		_m_scStep = new ALStepCounter();
		// The count of 2 matches the two load calls below. Each one calls addDoneStepCount when it
		// finishes, and the second call triggers setSceneInited.
		_m_scStep.chgTotalStepCount(2);
		_m_scStep.regAllDoneDelegate(setSceneInited);
		WCGGGUIWndGuildInfo.instance.load(_m_scStep.addDoneStepCount);
		WCGGGUIWndGuildMemberChat.instance.load(_m_scStep.addDoneStepCount);
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onQuitScene()
	{
		WCGGGUIGuildWndMgr.instance.discardAllObj();
		
		// The counter is reset and dropped here. _onEnterScene creates a fresh one.
		if (null != _m_scStep)
			_m_scStep.resetAll();
		_m_scStep = null;

        // The addition scene's windows belong to the guild scene, so they are closed along with
        // it.
        if (WCGGGUIAddSceneGuildAddition.instance.isEntered)
        {
            WCGGGUIAddSceneGuildAddition.instance.quitScene();
        }
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
	{
	}

	#region Fuctions
	//------------------------------------------------------------------------------------------------------------------------
	public void hideScene(Action _delegate)
	{
		// Bumping the id on hide means any tab switch still tied to the previous show fails its id
		// check.
		++_m_lShowSerializeId;

		// When the scene is not entered, the callback still runs, so callers can chain on
		// hideScene either way.
		if (!isEntered)
		{
			if (null != _delegate)
			{
				_delegate();
			}
			return ;
		}
		
		WCGGGUIWndGuildInfo.instance.hideWnd();
		WCGGGUIWndGuildMember.instance.hideWnd();
		WCGGGUIWndGuildMemberChat.instance.hideWnd();
		WCGGGUIWndGuildShop.instance.hideWnd();
		WCGGGUIWndGuildDonate.instance.hideWnd();

		if (null != _delegate)
		{
			_delegate();
		}
	}
	

	//------------------------------------------------------------------------------------------------------------------------
	private void _hideAllTabView(Action _delegate)
	{
		// The info window itself stays visible. Only the tab content windows are hidden.
		WCGGGUIWndGuildMemberChat.instance.hideWnd();
		WCGGGUIWndGuildMember.instance.hideWnd();
		WCGGGUIWndGuildDonate.instance.hideWnd();
		WCGGGUIWndGuildShop.instance.hideWnd();

		if (null != _delegate)
		{
			_delegate();
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	public void showScene(EWCGGuildInfoTab _m_eTabType)
	{
		// For example, the id goes from 4 to 5 and the info window is shown with 5. If hideScene
		// then makes it 6, a later switchGuildView compares 6 with 5 and shows nothing.
		++_m_lShowSerializeId;

		if (!isEntered)
		{
			enterScene();
			regInitDelegate(delegate()
			{
				// _showGuild reads the id field when it runs, not when the delegate is built. A
				// show or hide made before init finishes therefore changes the id used.
				_showGuild(_m_eTabType);
			});
		}
		else
		{
			_showGuild(_m_eTabType);
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	public void _showGuild(EWCGGuildInfoTab _m_eTabType)
	{
		WCGGGUIWndGuildInfo.instance.showWnd(_m_eTabType, _m_lShowSerializeId);
	}

	//------------------------------------------------------------------------------------------------------------------------
	public void switchGuildView(EWCGGuildInfoTab _guildTab)
	{
		_hideAllTabView(delegate()
		{
			// This skips the switch when the info window was last shown under a different id than
			// the one this scene holds now.
			if (_m_lShowSerializeId != WCGGGUIWndGuildInfo.instance.showSerializeId)
				return;

			switch (_guildTab)
			{
				case EWCGGuildInfoTab.CHAT: { _showGuildChat(); break; }
				case EWCGGuildInfoTab.DONATE: { _showGuildDonate(); break; }
				case EWCGGuildInfoTab.SHOP: { _showGuildShop(); break; }
				case EWCGGuildInfoTab.MEMBER: { _showGuildMember(); break; }
			}
		});
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _showGuildChat()
	{
		// The chat window is loaded during scene entry, so it is shown without a load check.
		WCGGGUIWndGuildMemberChat.instance.showWnd();
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _showGuildDonate()
	{
		// The donate, shop and member windows are loaded on first use, with showWnd passed as the
		// load callback.
		if (WCGGGUIWndGuildDonate.instance.isLoaded)
		{
			WCGGGUIWndGuildDonate.instance.showWnd();
		}
		else
		{
			WCGGGUIWndGuildDonate.instance.load(WCGGGUIWndGuildDonate.instance.showWnd);
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _showGuildShop()
	{
		if (WCGGGUIWndGuildShop.instance.isLoaded)
		{
			WCGGGUIWndGuildShop.instance.showWnd();
		}
		else
		{
			WCGGGUIWndGuildShop.instance.load(WCGGGUIWndGuildShop.instance.showWnd);
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _showGuildMember()
	{
		if (WCGGGUIWndGuildMember.instance.isLoaded)
		{
			WCGGGUIWndGuildMember.instance.showWnd();
		}
		else
		{
			WCGGGUIWndGuildMember.instance.load(WCGGGUIWndGuildMember.instance.showWnd);
		}
	}
	#endregion
}
