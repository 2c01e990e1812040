/*
 * Covers scene transitions with a mist window. Entering loads the window, shows it and plays the
 * collapse animation, and the scene is marked inited when the collapse ends. Quitting plays the
 * expand animation; when that ends, the window is discarded and any queued expand-done callbacks
 * run once. Entering closes the GUI queue manager's rollback, and quitting opens it again.
 */
using System;

public class WCGGGUIAddSceneLoadingMist : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>
{
	/// <summary>
	/// Set once the expand animation has finished, and cleared again on entry and on load.
	/// </summary>
	private bool _m_bIsExpandDone;
	/// <summary>
	/// Callbacks waiting for the expansion to end. They are combined into one multicast delegate.
	/// </summary>
	private Action _m_dExpandDone;

	//------------------------------------------------------------------------------------------------------------------------
	public void regExpandDoneDelegate(Action _expandDelegate)
	{
		// A null callback is ignored rather than queued.
		if (null == _expandDelegate)
			return;

		// If the expansion already finished, the callback runs at once instead of waiting for an
		// event that has passed.
		if (_m_bIsExpandDone)
		{
			_expandDelegate();
		}
		else if (null == _m_dExpandDone)
		{
			_m_dExpandDone = _expandDelegate;
		}
		else
		{
			// Further callbacks are chained onto the multicast delegate and run in the order they
			// were registered.
			_m_dExpandDone += _expandDelegate;
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onEnterScene()
	{
		// The flag is cleared so that callbacks registered during this transition wait for the
		// next expansion.
		_m_bIsExpandDone = false;
		WCGGGUIWndLoadingMist.instance.load(_onLoadingInited);
        WCGSingleton<WCGGUIQueueMgr>.instance.CloseRollBack();
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onQuitScene()
	{
		WCGGGUIWndLoadingMist.instance.playExpanding(_onLoadingExpanding);
        WCGSingleton<WCGGUIQueueMgr>.instance.OpenRollBack();
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
	{
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected void _onLoadingInited()
	{
		_m_bIsExpandDone = false;
		WCGGGUIWndLoadingMist.instance.showWnd();
		// setSceneInited is the collapse completion callback, so the scene counts as inited only
		// once the mist fully covers the screen.
		WCGGGUIWndLoadingMist.instance.playCollapsing(setSceneInited);
        if (null != WCGGGUIWndLoadingMist.instance.wnd && null != WCGGGUIWndLoadingMist.instance.wnd.transform)
        {
            // In Unity, moving the transform to the last sibling draws it above its siblings.
            WCGGGUIWndLoadingMist.instance.wnd.transform.SetAsLastSibling();
        }
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected void _onLoadingExpanding()
	{
		// The flag is set before the callbacks run, so a callback that registers another one has
		// it run immediately.
		_m_bIsExpandDone = true;
		WCGGGUIWndLoadingMist.instance.discard();
		if (null != _m_dExpandDone)
		{
			_m_dExpandDone();
			// The delegate is cleared after running, so each callback fires at most once.
			_m_dExpandDone = null;
		}
	}
}
