/*
 * Switches a match overlay between a matching view and a match-succeeded confirm view. Callers
 * only set the target state and the data it needs. They then either enter the scene with
 * _refreshView as the init delegate or call it at once. _refreshView applies the target only when
 * it differs from the current state, hiding one window and showing the other. Quitting discards
 * the windows and resets the current state.
 */
using UnityEngine;

public partial class WCGGGUIAddSceneDummyMatch : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyMatch>
{
	// Fields (成员属性)
	private EWCGDummyMatchState		_m_eNowState							= EWCGDummyMatchState.NONE;
	/// <summary>
	/// Target state requested by callers; _m_eNowState holds the state last applied by
	/// _refreshView.
	/// </summary>
	private EWCGDummyMatchState		_m_eTarState							= EWCGDummyMatchState.NONE;
	private WCGDungeonRefObj		_m_drDungeonRef							= null;
	private int						_m_lMatchingCountTime					= 0;
	private int						_m_iExecuteNextStepIndex				= 0;

	// Self Properties & Methods (本类属性和方法)
	public int executeNextStepIndex { get { return _m_iExecuteNextStepIndex; } }
}

// EOF

public partial class WCGGGUIAddSceneDummyMatch
{
	// Protected Methods (基类重载)
	protected override void _onEnterScene()
	{
		WCGGGUIDummyMatchWndMgr.instance.loadAllObj(setSceneInited);
	}
	
	protected override void _onQuitScene()
	{
		WCGGGUIDummyMatchWndMgr.instance.discardAllObj();
		// Resetting to NONE makes the first _refreshView after re-entry show a window again, even
		// if the target is unchanged, for example MATCHING both before and after.
		_m_eNowState	= EWCGDummyMatchState.NONE;
	}
	
	protected override void _onSceneInited()
	{

	}
}

// 刷新界面
public partial class WCGGGUIAddSceneDummyMatch
{
	// 进入匹配中场景
	public void enterSceneMatchingView(int _countTime)
	{
		// This overload leaves _m_drDungeonRef and the step index as earlier calls set them.
		_m_lMatchingCountTime		= _countTime;
		_m_eTarState				= EWCGDummyMatchState.MATCHING;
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

	// 进入匹配中场景
	public void enterSceneMatchingView(int _countTime, WCGDungeonRefObj _dungeon, int _stepIdx)
	{
		_m_lMatchingCountTime		= _countTime;
		_m_drDungeonRef				= _dungeon;
		_m_eTarState				= EWCGDummyMatchState.MATCHING;
		_m_iExecuteNextStepIndex	= _stepIdx;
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

	// 进入匹配成功场景
	public void enterMatchSucceedView(WCGDungeonRefObj _dungeon)
	{
		if (_dungeon == null)
		{
			return;
		}
		_m_drDungeonRef				= _dungeon;
		switchToBeConfirmView();
	}

	// 切换到确认界面
	public void switchToBeConfirmView()
	{
		// The confirm view is filled from _m_drDungeonRef, so without one the call returns and the
		// state stays as it was.
		if (_m_drDungeonRef == null)
		{
			return;
		}
		_m_eTarState				= EWCGDummyMatchState.BE_COMFIRMED;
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

	// 刷新View
	private void _refreshView()
	{
		// Repeated requests for the same state return here, so a second MATCHING request while
		// already MATCHING neither reshows the window nor sets its time.
		if (_m_eNowState == _m_eTarState)
		{
			return;
		}

		_m_eNowState			= _m_eTarState;
		switch (_m_eNowState)
		{
		case EWCGDummyMatchState.MATCHING:
		{
			WCGGGUIWndDummyMatchSucceed.instance.hideWnd();
			WCGGGUIWndDummyMatch.instance.showWnd();
			WCGGGUIWndDummyMatch.instance.setMaxUseTime(_m_lMatchingCountTime);
			break;
		}
		case EWCGDummyMatchState.BE_COMFIRMED:
		{
			WCGGGUIWndDummyMatch.instance.hideWnd();
			WCGGGUIWndDummyMatchSucceed.instance.showWnd();
			WCGGGUIWndDummyMatchSucceed.instance.refreshWindow(_m_drDungeonRef);
			WCGGGUIWndDummyMatchSucceed.instance.setCountDownTime(10);
			break;
		}
		case EWCGDummyMatchState.NONE:
		default:
			break;
		}
	}
}
