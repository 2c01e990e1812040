/*
 * Runs the join-guild scene: a guild window with tabs for join, create and search. Entering loads
 * the guild and join windows through a two-step counter and marks the scene inited when both are
 * done. Create and search are loaded on their first show. showScene and hideScene raise a serial
 * id. The guild window is shown with that id, and switchGuildView only shows a tab when the guild
 * window still carries the current id. Quitting discards the windows through the join guild window
 * manager and drops the counter.
 */
using System;
using GarvaFen;

public class WCGGGUIAddSceneJoinGuild : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneJoinGuild>
{
    /// <summary>
    /// Counts the two loads made during entry. It is rebuilt on each entry.
    /// </summary>
    private ALStepCounter _m_scStep;
    /// <summary>
    /// Raised on each show and hide, and compared with the id stored by the guild window.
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
        // The count of 2 matches the guild and join loads below. setSceneInited fires after the
        // second one completes.
        _m_scStep.chgTotalStepCount(2);
        _m_scStep.regAllDoneDelegate(setSceneInited);
        WCGGGUIWndGuild.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndGuildJoin.instance.load(_m_scStep.addDoneStepCount);
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onQuitScene()
	{
        WCGGGUIJoinGuildWndMgr.instance.discardAllObj();
        // The counter is reset and dropped. A fresh one is made on the next entry.
        if (null != _m_scStep)
            _m_scStep.resetAll();
        _m_scStep = null;
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
	{
	}

	#region Fuctions
	//------------------------------------------------------------------------------------------------------------------------
	public void hideScene(Action _delegate)
	{
        // Bumping the id here invalidates any pending tab switch from the previous show.
        ++_m_lShowSerializeId;

		// When the scene is not entered, the callback still runs, so callers can rely on it either
		// way.
		if (!isEntered)
		{
			if (null != _delegate)
			{
				_delegate();
			}
			return ;
		}     
		
        // The create and search windows are hidden too, even though entry does not load them.
        WCGGGUIWndGuild.instance.hideWnd();
        WCGGGUIWndGuildJoin.instance.hideWnd();
        WCGGGUIWndGuildCreate.instance.hideWnd();
        WCGGGUIWndGuildSearch.instance.hideWnd();

		if (null != _delegate)
		{
			_delegate();
		}
	}
    
	//------------------------------------------------------------------------------------------------------------------------
	private void _hideAllTabView(Action _delegate)
	{
        // The guild window stays up. Only the tab content windows are hidden.
        WCGGGUIWndGuildJoin.instance.hideWnd();
        WCGGGUIWndGuildCreate.instance.hideWnd();
        WCGGGUIWndGuildSearch.instance.hideWnd();

		if (null != _delegate)
		{
			_delegate();
		}
	}
    
	//------------------------------------------------------------------------------------------------------------------------
    public void showScene(EWCGGuildTabView _guildTab)
	{
        // For example, the id goes from 2 to 3 and the guild window is shown with 3. After a
        // hideScene makes it 4, a switch compares 4 with 3 and is skipped.
        ++_m_lShowSerializeId;

		if (!isEntered)
		{
			enterScene();
			regInitDelegate(delegate()
			{
				// _showGuild reads the id field when this delegate runs. Any bump before init
				// finishes is therefore included.
				_showGuild(_guildTab);
			});
		}
		else
		{
			_showGuild(_guildTab);
		}
	}

    //------------------------------------------------------------------------------------------------------------------------
    public void switchGuildView(EWCGGuildTabView _guildTab)
    {
        _hideAllTabView(delegate()
        {
            // A mismatch means the guild window was shown under an older id, so the tab is not
            // shown.
            if (_m_lShowSerializeId != WCGGGUIWndGuild.instance.showSerializeId)
                return;

            switch (_guildTab)
            {
                case EWCGGuildTabView.JOIN_GUILD: { _showGuildJoin(); break; }
                case EWCGGuildTabView.CREATE_GUILD: { _showGuildCreate(); break; }
                case EWCGGuildTabView.SEARCH_GUILD: { _showGuildSearch(); break; }
            }
        });
    }

	//------------------------------------------------------------------------------------------------------------------------
    private void _showGuild(EWCGGuildTabView _guildTab)
    {
		WCGGGUIWndGuild.instance.showWnd(_guildTab, _m_lShowSerializeId);
	}

	//------------------------------------------------------------------------------------------------------------------------
    private void _showGuildJoin()
	{
        // The join window is loaded during entry, so it is shown without a load check.
        WCGGGUIWndGuildJoin.instance.showWnd();
	}

	//------------------------------------------------------------------------------------------------------------------------
    private void _showGuildCreate()
	{
		// The create and search windows are loaded on demand, with showWnd passed as the load
		// callback.
		if (WCGGGUIWndGuildCreate.instance.isLoaded)
		{
            WCGGGUIWndGuildCreate.instance.showWnd();
		}
		else
		{
            WCGGGUIWndGuildCreate.instance.load(WCGGGUIWndGuildCreate.instance.showWnd);
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
    private void _showGuildSearch()
	{
		if (WCGGGUIWndGuildSearch.instance.isLoaded)
		{
            WCGGGUIWndGuildSearch.instance.showWnd();
		}
		else
		{
            WCGGGUIWndGuildSearch.instance.load(WCGGGUIWndGuildSearch.instance.showWnd);
		}
	}

	#endregion
}
