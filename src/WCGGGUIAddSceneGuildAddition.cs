/*
 * Shows one of five guild side windows at a time: setting, apply, donate card selection, donate
 * notice and donate log. enterScene(view) records the requested view. If the scene is not entered
 * yet, it enters and defers the refresh until init; otherwise it refreshes at once. A refresh does
 * nothing when the view is unchanged. Otherwise it hides all five windows and then shows the
 * target, loading it first if needed. Quitting discards every window through the guild addition
 * window manager and resets the current view.
 */
using System;
using GarvaFen;

public class WCGGGUIAddSceneGuildAddition : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildAddition>
{
	/// <summary>
	/// The view currently on screen. It is compared with _m_eTarViewType to skip redundant
	/// refreshes.
	/// </summary>
	private EWCGGuildInfoAddWnd _m_eCurView;
	/// <summary>
	/// The view most recently asked for. _refreshView applies it.
	/// </summary>
	private EWCGGuildInfoAddWnd _m_eTarView;

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onEnterScene()
	{
		// Nothing is loaded on entry. Each window is loaded on its first show, so the scene can be
		// marked inited right away.
		setSceneInited();
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onQuitScene()
	{
		WCGGGUIGuildAdditionWndMgr.instance.discardAllObj();
		// Resetting to NONE makes the next entry's refresh run even when it asks for the same view
		// as before.
		_m_eCurView = EWCGGuildInfoAddWnd.NONE;
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
	{
	}

	#region Fuctions
	//------------------------------------------------------------------------------------------------------------------------
	public void enterScene(EWCGGuildInfoAddWnd _view)
	{
		_m_eTarView = _view;

		// The first entry defers the refresh to init. Later calls refresh straight away, using the
		// target stored above.
		if (!isEntered)
		{
			enterScene();
			regInitDelegate(_refreshView);
		}
		else
		{
			_refreshView();
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _refreshView()
	{
		// Asking twice for the same view is a no-op, so the windows are not hidden and re-shown.
		if (_m_eTarView == _m_eCurView)
		{
			return;
		}

		_m_eCurView = _m_eTarView;

		// All windows are hidden before the switch runs, so at most one is shown. A value with no
		// case here, such as NONE, leaves everything hidden.
		_hideAll(delegate()
		{
			switch (_m_eCurView)
			{
				case EWCGGuildInfoAddWnd.SETTING: { _showGuildSetting(); break; }
				case EWCGGuildInfoAddWnd.APPLY: { _showGuildApply(); break; }
				case EWCGGuildInfoAddWnd.DONATE_SELECT_CARD: { _showGuildDonateSelectCard(); break; }
				case EWCGGuildInfoAddWnd.DONATE_NOTICE: { _showGuildDonateNotice(); break; }
				case EWCGGuildInfoAddWnd.DONATE_LOG: { _showGuildDonateLog(); break; }
			}
		});
	}
	
	//------------------------------------------------------------------------------------------------------------------------
	private void _hideAll(Action _delegate)
	{
		WCGGGUIWndGuildSetting.instance.hideWnd();
		WCGGGUIWndGuildApply.instance.hideWnd();
		WCGGGUIWndDonateSelectCard.instance.hideWnd();
		WCGGGUIWndGuildDonateNotice.instance.hideWnd();
		WCGGGUIWndGuildDonateLog.instance.hideWnd();

		if (null != _delegate)
		{
			_delegate();
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _showGuildSetting()
	{
		// The window is shown now if it is loaded. Otherwise it is loaded with showWnd as the
		// completion callback. The four show methods below follow the same pattern.
		if (WCGGGUIWndGuildSetting.instance.isLoaded)
		{
			WCGGGUIWndGuildSetting.instance.showWnd();
		}
		else
		{
			WCGGGUIWndGuildSetting.instance.load(WCGGGUIWndGuildSetting.instance.showWnd);
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _showGuildApply()
	{
		if (WCGGGUIWndGuildApply.instance.isLoaded)
		{
			WCGGGUIWndGuildApply.instance.showWnd();
		}
		else
		{
			WCGGGUIWndGuildApply.instance.load(WCGGGUIWndGuildApply.instance.showWnd);
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _showGuildDonateSelectCard()
	{
		if (WCGGGUIWndDonateSelectCard.instance.isLoaded)
		{
			WCGGGUIWndDonateSelectCard.instance.showWnd();
		}
		else
		{
			WCGGGUIWndDonateSelectCard.instance.load(WCGGGUIWndDonateSelectCard.instance.showWnd);
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _showGuildDonateNotice()
	{
		if (WCGGGUIWndGuildDonateNotice.instance.isLoaded)
		{
			WCGGGUIWndGuildDonateNotice.instance.showWnd();
		}
		else
		{
			WCGGGUIWndGuildDonateNotice.instance.load(WCGGGUIWndGuildDonateNotice.instance.showWnd);
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	private void _showGuildDonateLog()
	{
		if (WCGGGUIWndGuildDonateLog.instance.isLoaded)
		{
			WCGGGUIWndGuildDonateLog.instance.showWnd();
		}
		else
		{
			WCGGGUIWndGuildDonateLog.instance.load(WCGGGUIWndGuildDonateLog.instance.showWnd);
		}
	}
	#endregion
}
