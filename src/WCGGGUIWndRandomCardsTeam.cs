/*
 * Runs the own-team panel of the random draw. While shown it listens to the match and draw
 * managers, drives a per-frame countdown, and opens or closes the picking and teammate windows.
 * _onShowWnd subscribes five handlers, starts the frame task and refreshes. _onHideWnd removes the
 * handlers, stops the task and quits the countdown and dungeon-detail scenes if they were entered.
 * _refreshWnd loads LeftTime into _m_lCountdownTime and clears isStopTime; after that, _update
 * works out the whole seconds left on each frame and sends each change to the time label.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using GarvaFen;

/// <summary>
/// @class WCGGGUIWndRandomCardsTeam
/// @brief 随机抽卡-己方队伍界面
/// </summary>
public class WCGGGUIWndRandomCardsTeam : _AWCGGGUIBasicWnd<WCGGGUIMonoRandomCardsTeam>
{
	protected WCGGGUIWndRandomCardsTeam() : base(EALUIWndLayer.NORMAL)
	{
	}

	private WCGGGUIWndTeamMemberGrid _myTeamGrid = null;

	/// <summary>
	/// Starts true, so _update does nothing until _refreshWnd starts the countdown; lastTime and
	/// _m_iShowTimes keep the last values sent on, so the label is redrawn only when the second
	/// changes.
	/// </summary>
	private bool isStopTime = true;
	long curTime = 0;//当前时间
	long lastTime = 0;//上次时间
	int _m_iShowTimes = -1;
	private long _m_lCountdownTime = 0;

	/// <summary>
	/// Per-frame task that calls _update; it is discarded on hide and before a replacement is made.
	/// </summary>
	private WCGMonoTaskFrameCall _m_ftFrameTask = null;

	public static WCGGGUIWndRandomCardsTeam instance
	{
		get
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGGUIWndRandomCardsTeam();
			}
			return _g_instance;
		}
	}

	private static WCGGGUIWndRandomCardsTeam _g_instance = new WCGGGUIWndRandomCardsTeam();


	#region Abstract Implement

	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoRandomCardsTeam.assetPath;
		}
	}

	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoRandomCardsTeam.objName;
		}
	}

	protected override GarvaFen.ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}

	protected override void _onShowWnd()
	{
		WCGSingleton<WCGMatchMgr>.instance.onMatchPlayerInfoChg += _onMatchPlayerInfoChg;
		WCGSingleton<WCGMatchMgr>.instance.onVoiceChg += _onMatchPlayerInfoChg;
		WCGSingleton<WCGRandomCardsMgr>.instance.onMySelectedCardsChange += _onMySelectedCardsChange;
		WCGSingleton<WCGRandomCardsMgr>.instance.onMySelectStateChange += _onMySelectStateChange;
		WCGSingleton<WCGRandomCardsMgr>.instance.onBaseDataChange += _onBaseDataChange;
		_initUpdateTask();
		_refreshWnd();
	}

	protected override void _onHideWnd()
	{
		WCGSingleton<WCGMatchMgr>.instance.onMatchPlayerInfoChg -= _onMatchPlayerInfoChg;
		WCGSingleton<WCGMatchMgr>.instance.onVoiceChg -= _onMatchPlayerInfoChg;
		WCGSingleton<WCGRandomCardsMgr>.instance.onMySelectedCardsChange -= _onMySelectedCardsChange;
		WCGSingleton<WCGRandomCardsMgr>.instance.onMySelectStateChange -= _onMySelectStateChange;
		WCGSingleton<WCGRandomCardsMgr>.instance.onBaseDataChange -= _onBaseDataChange;
		
		_discardUpdateTask();

		// _update may have entered the countdown scene; it is left here so it does not stay open
		// after the window hides.
		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.quitScene();
		}

		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDungeonDetail>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDungeonDetail>.instance.quitScene(); 
		}

	}

	protected override void _onReset()
	{
		if (_myTeamGrid != null)
		{
			_myTeamGrid.discard();
		}
		_myTeamGrid = null;
	}
	protected override void _onDiscard()
	{
		if (_myTeamGrid != null)
		{
			_myTeamGrid.discard();
		}
		_myTeamGrid = null;
	}

	/// <summary>
	/// @brief 界面已被实例化
	/// </summary>
	protected override void _onWndInitDone()
	{
		if (null == wnd)
		{
			return;
		}

		if (null != wnd.myTeamGrid)
		{
			_myTeamGrid = new WCGGGUIWndTeamMemberGrid(wnd.myTeamGrid);
		}
	}

	private void _refreshWnd()
	{
		if (wnd == null) { return; }
		ALUGUICommon.setGameObjEnable(wnd.goHideRoot, WCGSingleton<WCGRandomCardsMgr>.instance.SelectState != ECardRandSelectStep.FINISHED);

		// The teammate window opens only when the own camp has more than one player. Index 0 is
		// shown in this window's grid and the rest in the teammate window.
		if (WCGSingleton<WCGRandomCardsMgr>.instance.SelectState != ECardRandSelectStep.FINISHED)
		{
			if (WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count > 1)
		    {
			    WCGGGUIWndRandomCardsTeamMember.instance.showWnd();
			  
		    }
			
		}
		
		// The picking window is opened unless the draw is FINISHED and a race has already been
		// chosen.
		if (WCGSingleton<WCGRandomCardsMgr>.instance.SelectState != ECardRandSelectStep.FINISHED ||
				WCGSingleton<WCGRandomCardsMgr>.instance.SelectedRace <= 0)
		{
			WCGGGUIWndRandomCardsSelect.instance.showWnd();
		}
		//倒计时


		_m_lCountdownTime = WCGSingleton<WCGMatchMgr>.instance.LeftTime;
		// Each refresh restarts the countdown from LeftTime, even after it had stopped at zero.
		isStopTime = false;

		if (_myTeamGrid != null)
		{
			List<WCGTeamMemberInfo> playerInfoList = new List<WCGTeamMemberInfo>();
			// Only the own camp's first player is listed; an empty camp gives an empty grid.
			if (WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count > 0)
			{
				playerInfoList.Add(WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList[0]);
			}
			_myTeamGrid.setItemsList(playerInfoList, false);
		}

       // The label shows the ready count over the players in both camps; for example, 3 ready with
       // 2 + 2 players gives "3/4".
       ALUGUICommon.setLabelTxt(wnd.txtState,String.Format("{0}/{1}",WCGSingleton<WCGMatchMgr>.instance.IsReadyNum,WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count+WCGSingleton<WCGMatchMgr>.instance.enemyCamp.playerList.Count));

	}


	#endregion

	/// <summary>
	/// 当前玩家变化
	/// </summary>
	private void _onMatchPlayerInfoChg(WCGTeamMemberInfo _player)
	{
		if (_player == null) { return; }

		//刷新准备人数
       ALUGUICommon.setLabelTxt(wnd.txtState,String.Format("{0}/{1}",WCGSingleton<WCGMatchMgr>.instance.IsReadyNum,WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count+WCGSingleton<WCGMatchMgr>.instance.enemyCamp.playerList.Count));

	}

	#region Method: Task
	private void _discardUpdateTask()
	{
		if (_m_ftFrameTask != null)
		{
			_m_ftFrameTask.discard();
		}
		_m_ftFrameTask = null;
	}

	/// <summary>
	/// Any earlier task is discarded first, so repeated shows keep a single task running.
	/// </summary>
	private void _initUpdateTask()
	{
		_discardUpdateTask();
		_m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
	}

	/// <summary>
	/// @brief 刷新...
	/// </summary>
	private void _update()
	{
       //刷新时间
		if (isStopTime) return;
		// Whole seconds left. For example, with _m_lCountdownTime = 100 and realtimeSinceStartup =
		// 87.6, the cast gives 87, so curTime = 13.
		curTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;


		//剩余10秒时进入倒计时
		if (curTime == 10)
		{
			// Passes the countdown base and 10. The check runs every frame, so it is met on each
			// frame in which the whole-second value is 10.
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.EnterScene(_m_lCountdownTime, 10);
		}
		// At zero or below, updates stop and the label keeps its last text; only _refreshWnd
		// restarts them.
		if (curTime <= 0)
		{
			isStopTime = true;
			return;
		}
		// curTime is in whole seconds, so this branch runs once each time the second changes.
		if (curTime != lastTime)     //秒改变
		{
			
			lastTime = curTime;

			remainingTimeChg(lastTime);
		}
	}
	#endregion Method: Task

	/// <summary>
	/// @brief 倒计时变化，以秒为单位显示剩余时间
	/// </summary>
	private void remainingTimeChg(float _lefeTime)
	{
		if (wnd == null) { return; }
		// _update already passes whole seconds, so flooring leaves the value unchanged. The return
		// skips redrawing when the value matches the one last shown.
		int iTimes = Mathf.FloorToInt(_lefeTime);
		if (_m_iShowTimes == _lefeTime) { return; }

		_m_iShowTimes = iTimes;
		if (_lefeTime > 0)
		{
			//以秒为单位
			ALUGUICommon.setLabelTxt(wnd.txtTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*left_time_second", iTimes));
		}
		else
		{
			// A value of zero or below clears the label.
			ALUGUICommon.setLabelTxt(wnd.txtTime, string.Empty);
		}
	}


	

	/// <summary>
	/// 当前玩家选择LineUp卡片后刷新界面
	/// </summary>
	private void _onMySelectedCardsChange()
	{
	
		if (_myTeamGrid != null && WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count > 0)
		{
			// Rebuilds the first player's row from the manager's current cards and heroes, matched
			// to that player's UID.
			_myTeamGrid.RefreshItemLineup(WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList[0].UID, WCGSingleton<WCGRandomCardsMgr>.instance.CurSelectedCards, WCGSingleton<WCGRandomCardsMgr>.instance.CurSelectedHeroes);
		}
	}

	/// <summary>
	/// 命运抽签
	/// </summary>
	/// <param name="_state"></param>
	private void _onMySelectStateChange(ECardRandSelectStep _state)
	{
		if (_state == ECardRandSelectStep.FINISHED)
		{
			//关界面
			ALUGUICommon.setGameObjEnable(wnd.goHideRoot, false);
			
			// On FINISHED the root is hidden and the ready window opened; this window itself stays
			// shown, with its countdown task still running.
			WCGGGUIWndRandomCardsTeamReady.instance.showWnd();
		}
	}

	/// <summary>
	/// 一些基础数据改变
	/// 队长退出/队员退出
	/// </summary>
	private void _onBaseDataChange()
	{
		ALUGUICommon.setGameObjEnable(wnd.goHideRoot, WCGSingleton<WCGRandomCardsMgr>.instance.SelectState != ECardRandSelectStep.FINISHED);
		// Unlike _refreshWnd, this handler also hides the teammate and picking windows when their
		// conditions no longer hold, for example after a teammate leaves and only one player
		// remains.
		if (WCGSingleton<WCGRandomCardsMgr>.instance.SelectState != ECardRandSelectStep.FINISHED &&
			WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count > 1)
		{
			WCGGGUIWndRandomCardsTeamMember.instance.showWnd();
		}
		else
		{
			WCGGGUIWndRandomCardsTeamMember.instance.hideWnd();
		}
		

		if (WCGSingleton<WCGRandomCardsMgr>.instance.SelectState != ECardRandSelectStep.FINISHED ||
				WCGSingleton<WCGRandomCardsMgr>.instance.SelectedRace <= 0)
		{
			WCGGGUIWndRandomCardsSelect.instance.showWnd();
		}
		else
		{
			WCGGGUIWndRandomCardsSelect.instance.hideWnd();
		}

	}


}
