/// <summary>
/// Shows or hides the match window according to a requested view type. Entering loads the window
/// through a one-step counter, and init applies the requested view. enterScene records the target
/// and registers _refreshView as an init delegate on every call. _refreshView does nothing when the
/// target equals the current view; otherwise it shows the window for MATCHING and hides it for
/// NONE.
/// </summary>
public class WCGGGUIAddSceneMatch : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>
{
	private EWCGSceneQualifyingViewType _m_eCurViewType;
	private EWCGSceneQualifyingViewType _m_eTarViewType;

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onEnterScene()
	{
        var __step = new GarvaFen.ALStepCounter();
        __step.chgTotalStepCount(1);
        __step.regAllDoneDelegate(setSceneInited);
        WCGGGUIWndMatch.instance.load(__step.addDoneStepCount);
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onQuitScene()
	{
        WCGGGUIWndMatch.instance.discard();

		// Resetting to NONE lets the next entry apply MATCHING again instead of skipping it as
		// unchanged.
		_m_eCurViewType = EWCGSceneQualifyingViewType.NONE;
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
	{
        _refreshView();
	}

	#region Fuctions
	//------------------------------------------------------------------------------------------------------------------------
	public void enterScene(EWCGSceneQualifyingViewType _viewType)
	{
		_m_eTarViewType = _viewType;

		if (!isEntered)
		{
			enterScene();
		}

		// This runs whether or not the scene was just entered. The equality check in _refreshView
		// keeps repeated calls from showing the window again.
		regInitDelegate(_refreshView);
    }

	//------------------------------------------------------------------------------------------------------------------------
	protected void _refreshView()
	{
		// For example, with the target at MATCHING and the current view at NONE, this updates the
		// current view and shows the window. A second call with MATCHING returns here.
		if (_m_eTarViewType == _m_eCurViewType) return;
		_m_eCurViewType = _m_eTarViewType;
		switch (_m_eCurViewType)
		{
			case EWCGSceneQualifyingViewType.MATCHING: { WCGGGUIWndMatch.instance.showWnd(); break; }
			case EWCGSceneQualifyingViewType.NONE: { WCGGGUIWndMatch.instance.hideWnd(); break; }
		}
    }
	#endregion
}
