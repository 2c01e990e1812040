/*
 * Runs the replay scene, whose main window hosts live and battle record tabs. Entering loads the
 * main window and the battle record window through a two-step counter and marks the scene inited
 * when both are done. The live window is loaded on demand. showScene and hideScene raise a serial
 * id. The main window is shown with that id, and switchTabView only shows a tab when the main
 * window still carries the current id. Quitting discards the windows through the live window
 * manager and drops the counter.
 */
using System;
using GarvaFen;

public class WCGGGUIAddSceneLive : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLive>
{
    /// <summary>
    /// Counts the two entry loads. It is rebuilt on each entry.
    /// </summary>
    private ALStepCounter _m_scStep;
    /// <summary>
    /// Raised on each show and hide, and matched against the main window's stored id.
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
        // The count of 2 matches the two loads below. The live tab window is not part of the
        // count.
        _m_scStep.chgTotalStepCount(2);
        _m_scStep.regAllDoneDelegate(setSceneInited);

        WCGGGUIWndWonderful.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndBattleRecord.instance.load(_m_scStep.addDoneStepCount);
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onQuitScene()
	{
        WCGGGUILiveWndMgr.instance.discardAllObj();
        // The counter is reset and dropped. A new one is made on the next entry.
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
        // Raising the id on hide makes tab switches from the previous show fail their id check.
        ++_m_lShowSerializeId;

		// The callback runs even when there is nothing to hide.
		if (!isEntered)
		{
			if (null != _delegate)
			{
				_delegate();
			}
			return ;
		}    
		
        WCGGGUIWndWonderful.instance.hideWnd();
        WCGGGUIWndLive.instance.hideWnd();
        WCGGGUIWndBattleRecord.instance.hideWnd();

		if (null != _delegate)
		{
			_delegate();
		}
	}
    
	//------------------------------------------------------------------------------------------------------------------------
	private void _hideAllTabView(Action _delegate)
	{
        // The main window stays visible. Only the tab windows are hidden.
        WCGGGUIWndLive.instance.hideWnd();
        WCGGGUIWndBattleRecord.instance.hideWnd();

		if (null != _delegate)
		{
			_delegate();
		}
	}
    
	//------------------------------------------------------------------------------------------------------------------------
    public void showScene(EWCGWonderfulTab _viewType)
	{
        // For example, the id goes from 7 to 8 and the main window gets 8. A hideScene that makes
        // it 9 causes a later switchTabView to do nothing.
        ++_m_lShowSerializeId;

		if (!isEntered)
		{
			enterScene();
			regInitDelegate(delegate()
			{
                // The lambda reads the id field when it runs. A bump between entry and init is
                // therefore passed to the window.
                WCGGGUIWndWonderful.instance.showWnd(_viewType, _m_lShowSerializeId);
			});
		}
		else
		{
            WCGGGUIWndWonderful.instance.showWnd(_viewType, _m_lShowSerializeId);
		}
	}

    //------------------------------------------------------------------------------------------------------------------------
    public void switchTabView(EWCGWonderfulTab _tabView)
    {
        _hideAllTabView(delegate()
        {
            // A mismatch means the main window belongs to an older show, so no tab is shown.
            if (_m_lShowSerializeId != WCGGGUIWndWonderful.instance.showSerializeId)
                return;

            switch (_tabView)
            {
                case EWCGWonderfulTab.BATTLE_RECORD: { _showBattleRecored(); break; }
                case EWCGWonderfulTab.LIVE: { _showLive(); break; }
            }
        });
    }

	//------------------------------------------------------------------------------------------------------------------------
    private void _showBattleRecored()
    {
        // The battle record window is normally loaded at entry, but it is checked anyway and
        // loaded with showWnd as the callback if needed.
        if (WCGGGUIWndBattleRecord.instance.isLoaded)
        {
            WCGGGUIWndBattleRecord.instance.showWnd();
        }
        else
        {
            WCGGGUIWndBattleRecord.instance.load(WCGGGUIWndBattleRecord.instance.showWnd);
        }
	}

	//------------------------------------------------------------------------------------------------------------------------
    private void _showLive()
	{
		// The live window is loaded on first use, with showWnd passed as the load callback.
		if (WCGGGUIWndLive.instance.isLoaded)
		{
            WCGGGUIWndLive.instance.showWnd();
		}
		else
		{
            WCGGGUIWndLive.instance.load(WCGGGUIWndLive.instance.showWnd);
		}
	}
	#endregion
}
