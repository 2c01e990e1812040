/*
 * Collects the data shown on the battle settlement screen into one WCGBattleResultInfo and opens
 * that screen once the end-of-battle steps are done. reinitBattleStep runs first. It resets a step
 * counter to two steps, registers _onBattleEndStepDone as the counter's all-done delegate, and
 * snapshots the player's pre-battle values. onGetBattleEnd, onGetBattleResult and ShowResultPVE
 * each add one done step. onGetBattleEnd may first show a surrender tip and count its step after a
 * delay. ShowResultReplay skips the counter and opens the screen directly.
 */
using UnityEngine;
using System.Collections.Generic;

using GarvaFen;

using ZALSALIO.p010_BattleOp;

// battle result , battle effect mgr
public class BattleResultMgr : WCGSingleton<BattleResultMgr>
{
	/// <summary>
	/// Created in the constructor and recreated by every entry point if null, so BattleResultInfo
	/// is normally non-null.
	/// </summary>
	private WCGBattleResultInfo _m_battleResultInfo;
	public WCGBattleResultInfo BattleResultInfo{
		get{return _m_battleResultInfo;}
	}
	private ALStepCounter _m_scStepCounter;
	public BattleResultMgr()
	{
		_m_battleResultInfo = new WCGBattleResultInfo();
		_m_scStepCounter = new ALStepCounter();
	}

	public void reinitBattleStep()
	{
		_m_scStepCounter.resetAll();
		// Two steps: one from the battle end message (through _onDoneBattleEndStep) and one from
		// either the battle result message or ShowResultPVE.
		_m_scStepCounter.chgTotalStepCount(2);
		_m_scStepCounter.regAllDoneDelegate(_onBattleEndStepDone);
		if(null == _m_battleResultInfo)
		{
			_m_battleResultInfo = new WCGBattleResultInfo();
		}
		// Records level, exp, grade and other values before the fight, so the settlement can
		// compare them with the values after it.
		_m_battleResultInfo.RefreshCurInfo();
	}

	//1. 战报结束信息
	public void onGetBattleEnd(ZALSALIO_010_017_BattleEnd _msg)
	{
		if(null == _m_battleResultInfo)
		{
			_m_battleResultInfo = new WCGBattleResultInfo();
		}
		_m_battleResultInfo.OnGetBattleEnd(_msg);
		// addDoneStepCount is passed as the callback, so this step is counted either at once or
		// after the surrender tip delay.
		_onDoneBattleEndStep(_m_battleResultInfo.surrenderGroups , _m_scStepCounter.addDoneStepCount);
	}
	//2. 战报战斗结果信息
	public void onGetBattleResult(ZALSALIO_010_036_OnBattleResult _msg)
	{
		if(null == _m_battleResultInfo)
		{
			_m_battleResultInfo = new WCGBattleResultInfo();
		}
		_m_battleResultInfo.onGetBattleResult(_msg);
		_m_scStepCounter.addDoneStepCount();
	}

	public void ShowResultPVE()
	{
		if(null == _m_battleResultInfo)
		{
			_m_battleResultInfo = new WCGBattleResultInfo();
		}
		_m_battleResultInfo.OnPVEEnd();
		_m_scStepCounter.addDoneStepCount();
	}

	public void ShowResultReplay()
	{
		if(null == _m_battleResultInfo)
		{
			_m_battleResultInfo = new WCGBattleResultInfo();
		}
		_m_battleResultInfo.OnReplayEnd();
		// Replays do not use the step counter; the settlement node is queued immediately.
		_onBattleEndStepDone();
	}

	//战斗开始结算界面 战斗效果完成
	protected void _onBattleEndStepDone()
	{
		// Stops battle audio before the settlement scene node is added to the GUI queue.
		WCGBattlePlayAudioMgr.instance.stopAllAudio();
		
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueBattleSettlementNode());

	}

	/// <summary>
	/// Shows the surrender tip only when the surrendered-group list is non-empty and its count
	/// equals the number of groups in the self camp's group_list. In that case the callback runs
	/// through a mono task added with a delay argument of 2. Otherwise the callback runs
	/// immediately if it is not null.
	/// </summary>
	private void _onDoneBattleEndStep( List<WCGBattleTeam> _surrenderGroups, System.Action _onStarBattleEndShow )
	{
		WCGBattleTeam selfTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
		if( null != _surrenderGroups && _surrenderGroups.Count > 0 
		   	&& _surrenderGroups.Count == selfTeam.campInfo.campObj.group_list.Count )
		{
			string tipTxt = string.Empty;
			// If the self team is among the surrendered groups, the self-surrender text is used;
			// otherwise the enemy-surrender text is used.
			if(_surrenderGroups.Contains(selfTeam))
			{
				tipTxt = WCGTextTranslate.instance.getLanguage("#*self_team_surrender_tip");
			}else
			{
				tipTxt = WCGTextTranslate.instance.getLanguage("#*enemy_team_surrender_tip");
			}
			// Opens the tip window only if it is not already showing, then always updates its
			// text.
			if(!WCGGGUIWndBattleSurrenderTips.instance.isShow)
			{
				WCGGGUIWndBattleSurrenderTips.instance.showWnd();
			}
			WCGGGUIWndBattleSurrenderTips.instance.setTip( tipTxt );
			ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_onStarBattleEndShow),2);
		}
		else if ( null != _onStarBattleEndShow)
			_onStarBattleEndShow();
	}
}
