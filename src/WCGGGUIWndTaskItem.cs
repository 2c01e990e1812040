/*
 * Drives one row of the daily task list. setTaskItem copies a task into a task-info sub window,
 * the progress label and the buttons for its state. chgState and onPickUpReward later play a
 * finish animation, and its delayed callback launches a particle fly and reports the score to the
 * shared daily task window. The row shares state with WCGGGUIWndDailyTask.instance: it sets that
 * window's isReceivingReward and isReplacingTask flags and uses its particle cache, goldSfxParent
 * and callbacks. _onWndInitDone must run before setTaskItem, because the sub windows and button
 * handlers are created there. A task must be set before CompareTo or the click handlers do
 * anything.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 
/// 每日任务界面列表 的 节点界面
/// 
/// Time: 2014-03-19 09:41
/// 
/// </summary>
public class WCGGGUIWndTaskItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoTaskItem>
{
	/// <summary>
	/// Holds the task last given to setTaskItem. It is null before that and after discard, and then
	/// both id properties return 0.
	/// </summary>
	private WCGTaskInfo _m_tiTaskInfo;
	public long TaskInstanceId
	{
		get
		{
			return this._m_tiTaskInfo == null ? 0L : this._m_tiTaskInfo.instanceId;
		}
	}

	public long TaskId
	{
		get
		{
			// Returns 0 when either the task or its reference data is missing, so 0 means no known
			// task rather than a real id.
			return this._m_tiTaskInfo == null || this._m_tiTaskInfo.refData == null ? 0L : this._m_tiTaskInfo.refData.id;
		}
	}

	private WCGGGUIWndTaskInfo _m_wTaskInfo;

	/// <summary>
	/// Created only when the mono has a particle node. Every use checks for null, so a row without
	/// one skips the fly effect.
	/// </summary>
	private WCGGGUIWndDailyTaskItemParticle _m_wParticleWnd;

	public WCGGGUIWndTaskItem(WCGGGUIMonoTaskItem _wnd) : base(_wnd)
	{

	}

	// =========================================================================================================
	// ABasicWnd 方法
	// =========================================================================================================
	/// <summary>
	/// 界面显示时
	/// </summary>
	protected override void _onShowWnd()
	{
		if (this._m_wTaskInfo != null)
		{
			this._m_wTaskInfo.showWnd();
		}

		if (this._m_wParticleWnd != null)
		{
			this._m_wParticleWnd.showWnd();
		}
	}

	/// <summary>
	/// 界面隐藏时
	/// </summary>
	protected override void _onHideWnd()
	{

	}

	/// <summary>
	/// 界面重置
	/// </summary>
	protected override void _onReset()
	{
		if (this._m_wTaskInfo != null)
		{
			this._m_wTaskInfo.resetWnd();
		}

		if (this._m_wParticleWnd != null)
		{
			this._m_wParticleWnd.resetWnd();
		}
	}

	/// <summary>
	/// 界面销毁
	/// </summary>
	protected override void _onDiscard()
	{
		if (this._m_wTaskInfo != null)
		{
			this._m_wTaskInfo.discard();
		}
		this._m_wTaskInfo = null;

		if (this._m_wParticleWnd != null)
		{
			this._m_wParticleWnd.discard();
		}
		this._m_wParticleWnd = null;

		this._m_tiTaskInfo = null;
	}

	protected override void _onWndInitDone()
	{
		if (null == this.wnd)
		{
			return;
		}

		if (null != this.wnd.monoTaskInfo)
		{
			this._m_wTaskInfo = new WCGGGUIWndTaskInfo(this.wnd.monoTaskInfo);
		}

		if (null != this.wnd.particleMono)
		{
			// The particle window takes its cache and goldSfxParent from the daily task window's
			// singleton, so that window must already be built when a row finishes init.
			this._m_wParticleWnd = new WCGGGUIWndDailyTaskItemParticle(this.wnd.particleMono, WCGGGUIWndDailyTask.instance.paticleCache, WCGGGUIWndDailyTask.instance.wnd.goldSfxParent);

			// Each particle that finishes its flight calls the daily task window's
			// regActiveItemShowTask.
			this._m_wParticleWnd.setSingleParticleFlyDone(WCGGGUIWndDailyTask.instance.regActiveItemShowTask);
		}

		ALUGUICommon.combineBtnClick(this.wnd.btnGetReward, _onClickGetRewardButton);

		ALUGUICommon.combineBtnClick(this.wnd.btnGoTo, _onClickGoToButton);

		ALUGUICommon.combineBtnClick(this.wnd.btnReplace, _onClickReplaceButton);
	}

	// =========================================================================================================
	// 对外方法
	// =========================================================================================================
	private EWCGTaskState _m_eLastState;

	public void setTaskItem(WCGTaskInfo _task)
	{
		// A null task is ignored and the previous task stays shown. Otherwise the state is cached
		// in _m_eLastState, which chgState compares against later. Each state shows its own
		// controls: REACH the reward button, UNREACH the go-to and replace buttons, RECIEVED the
		// received mark.
		if (_task == null)
		{
			return;
		}

		this._m_tiTaskInfo = _task;

		// 状态设置
		this._m_eLastState = this._m_tiTaskInfo.state;

		// 任务信息
		if (this._m_wTaskInfo != null
			&& _task.refData != null)
		{
			this._m_wTaskInfo.setTaskItem(_task.refData, this._m_eLastState == EWCGTaskState.RECIEVED);
		}

		// 进度信息
		ALUGUICommon.setLabelTxt(this.wnd.txtProgress, _task.progressInfo);

		// 领取按钮
		ALUGUICommon.setGameObjEnable(this.wnd.btnGetReward, this._m_eLastState == EWCGTaskState.REACH);
		// Re-enables the reward button that _onClickGetRewardButton disables, so a refresh after
		// the request makes it clickable again.
		ALUGUICommon.setButtonEnable(this.wnd.btnGetReward, true);

		// 前往按钮
		ALUGUICommon.setGameObjEnable(this.wnd.btnGoTo, this._m_eLastState == EWCGTaskState.UNREACH);

		// 已领取按钮
		ALUGUICommon.setGameObjEnable(this.wnd.goReceivedMark, this._m_eLastState == EWCGTaskState.RECIEVED);

		// 替换按钮
		ALUGUICommon.setGameObjEnable(this.wnd.btnReplace, this._m_eLastState == EWCGTaskState.UNREACH);
		// Re-enables the replace button that the confirmed replacement disables.
		ALUGUICommon.setButtonEnable(this.wnd.btnReplace, true);

		// Showing the row also shows the task-info and particle sub windows through _onShowWnd.
		this.showWnd();
	}

	// ============================================================
	// 内部方法
	// ============================================================
	private bool _checkCanOp()
	{
		if (WCGGGUIWndDailyTask.instance.isReceivingReward)
		{
			return false;
		}

		if (WCGGGUIWndDailyTask.instance.isReplacingTask)
		{
			return false;
		}

		return true;
	}


	private void _onClickGetRewardButton(GameObject _go)
	{
		// Marks the shared window as receiving and disables this button before sending the
		// request. Repeated clicks then send no further pick-up request until setTaskItem enables
		// the button again.
		if (_m_tiTaskInfo == null)
		{
			return;
		}

		WCGGGUIWndDailyTask.instance.isReceivingReward = true;
		ALUGUICommon.setButtonEnable(this.wnd.btnGetReward, false);

		WCGSingleton<WCGTaskMgr>.instance.reqPickUpTaskPrize(_m_tiTaskInfo.instanceId);
	}

	private void _onClickGoToButton(GameObject _go)
	{
		if (_m_tiTaskInfo == null)
		{
			return;
		}

		this._m_tiTaskInfo.dealGoTo();
	}

	private void _onClickReplaceButton(GameObject _go)
	{
		// Only UNREACH tasks can be replaced. The first daily_task_free_change_nun replacements
		// are free, and later ones are priced by getTimesPrice using a 1-based count of paid
		// replacements. Both paths queue a WCGGUIWndQueueTaskReplaceTimeCheckNode: its first
		// callback only closes it, and its second closes it before going on.
		if (_m_tiTaskInfo == null
			|| _m_tiTaskInfo.state != EWCGTaskState.UNREACH)
		{
			return;
		}

		WCGGGUIWndDailyTask.instance.isReplacingTask = true;
		// The lambda reads _m_tiTaskInfo when it runs, not at click time, so it uses whatever task
		// the row holds when the player confirms. It sends the refresh request, then disables the
		// replace button.
		Action comfirmReplace = () =>
		{
			WCGSingleton<WCGTaskMgr>.instance.reqRefreshTask(_m_tiTaskInfo.instanceId);
			ALUGUICommon.setButtonEnable(this.wnd.btnReplace, false);
		};

		// 首先,判断是否已经超过免费替换次赛
		int freeValue = WCGSingleton<WCGRefCoreMgr>.instance.general.daily_task_free_change_nun - (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.TASK_SWITCH_NUM];
		// Example: with 3 free changes and TASK_SWITCH_NUM 1, freeValue is 2 and the free path
		// runs.
		if (freeValue > 0)
		{
			// A zero-cost price makes the check window hide its cost item and show the no-cost
			// text.
			WCGTimesPrice cfTime = new WCGTimesPrice();
			cfTime.times = 0;
			cfTime.gem_cost = 0;
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(
				new WCGGUIWndQueueTaskReplaceTimeCheckNode(cfTime
					, () =>
						{
							WCGSingleton<WCGGUIQueueMgr>.instance.ForceDoUIRollBackByEscByType(typeof(WCGGUIWndQueueTaskReplaceTimeCheckNode));
						}
					, () =>
						{
							WCGSingleton<WCGGUIQueueMgr>.instance.ForceDoUIRollBackByEscByType(typeof(WCGGUIWndQueueTaskReplaceTimeCheckNode));
							comfirmReplace();
						}));

			return;
		}
		else
		{
			// Example: with 3 free changes and TASK_SWITCH_NUM 3, nowTick is 1 + 3 - 3 = 1, the
			// first paid price. At TASK_SWITCH_NUM 4 it is 2.
			int nowTick = 1 + (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.TASK_SWITCH_NUM] - WCGSingleton<WCGRefCoreMgr>.instance.general.daily_task_free_change_nun;
			WCGTimesPrice nowTp = WCGSingleton<WCGRefCoreMgr>.instance.general.getTimesPrice(nowTick);
			// With no price entry for this count, no dialog opens and no request is sent.
			if (nowTp == null)
			{
				return;
			}

			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(
				new WCGGUIWndQueueTaskReplaceTimeCheckNode(nowTp
					, () =>
					{
						WCGSingleton<WCGGUIQueueMgr>.instance.ForceDoUIRollBackByEscByType(typeof(WCGGUIWndQueueTaskReplaceTimeCheckNode));
					}
					, () =>
					{
						WCGSingleton<WCGGUIQueueMgr>.instance.ForceDoUIRollBackByEscByType(typeof(WCGGUIWndQueueTaskReplaceTimeCheckNode));
						// The replacement request goes out only when isResourceEnough reports
						// enough gems for gem_cost; otherwise the dialog just closes.
						if (WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, nowTp.gem_cost, true))
						{
							comfirmReplace();
						}
					}));
		}
	}

	private void _goShopping()
	{
		if (!WCGGStageMain.instance.judgeViewEnterEnable(EWCGUIViewType.SHOP_RECHARGE))
		{
			return;
		}

		WCGPMesMgr.instance.showTwoBtnMes(
			WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*go_go_shop_buy"
				, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + EWCGCurrency.GEM)
				)
			, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel")
			, null
			, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm")
			, () =>
			{
				WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.SHOP_RECHARGE));
			});
	}

	/// <summary>
	/// 
	/// 更改状态
	/// 
	/// </summary>
	/// <param name="_state"></param>
	public void chgState(EWCGTaskState _state, RectTransform _targetRectTrans)
	{
		// The incoming state is only compared with the one cached by the last setTaskItem; the
		// task itself is not changed here. A change into RECIEVED plays the done animation. It
		// then flies particles worth ActiveScore toward _targetRectTrans and reports the result of
		// init to the daily task window.
		if (_m_tiTaskInfo == null)
		{
			return;
		}

		if (_state != this._m_eLastState)
		{
			if (_state == EWCGTaskState.RECIEVED)
			{
				this.playTaskItemDoneHide
					(() =>
						{
							if (this._m_wParticleWnd != null)
							{
								int flyTimes = this._m_wParticleWnd.init(this.wnd.taskDoneBurstPoint, _targetRectTrans, this._m_tiTaskInfo.ActiveScore, this._m_tiTaskInfo.instanceId);

								WCGGGUIWndDailyTask.instance.addTaskValueChgTask(_m_tiTaskInfo.instanceId, this._m_tiTaskInfo.ActiveScore, flyTimes);
							}
						}
					);
			}
		}

		// Refreshes from the task's own state in every case, which also updates _m_eLastState for
		// the next comparison.
		this.setTaskItem(this._m_tiTaskInfo);
	}

	/// <summary>
	/// 
	/// 领取奖励飞取
	/// 
	/// </summary>
	/// <param name="_targetRectTrans"></param>
	public void onPickUpReward(RectTransform _targetRectTrans, Action _onDoneAction)
	{
		// After the done animation, the score to fly is capped by the weekly room left. Example:
		// task_weekly_active_max 100, lastWeeklyActive 90 and ActiveScore 20 give weeklyDiffer 10
		// and realValue 10. A lastWeeklyActive of 100 or more gives 0. _onDoneAction runs inside
		// the delayed callback, before the zero check.
		this.playTaskItemDoneHide(
			() =>
			{
				int weeklyDiffer = WCGSingleton<WCGRefCoreMgr>.instance.general.task_weekly_active_max - (int)WCGGGUIWndDailyTask.instance.lastWeeklyActive;
				if (weeklyDiffer < 0)
				{
					weeklyDiffer = 0;
				}

				int realValue = 0;
				if (_m_tiTaskInfo.ActiveScore > weeklyDiffer)
				{
					realValue = weeklyDiffer;
				}
				else
				{
					realValue = _m_tiTaskInfo.ActiveScore;
				}

				if (_onDoneAction != null)
				{
					_onDoneAction();
				}

				// With nothing to add, no particles fly: the item notice is tried and the shared
				// receiving flag is cleared here.
				if (realValue == 0)
				{
					WCGGGUIWndDailyTask.instance.tryAddItemNotice();
					WCGGGUIWndDailyTask.instance.isReceivingReward = false;
					return;
				}

				if (this._m_wParticleWnd != null)
				{
					// The value init returns goes to addTaskValueChgTask with the capped score, as
					// in chgState.
					int ret = this._m_wParticleWnd.init(this.wnd.taskDoneBurstPoint, _targetRectTrans, realValue, this._m_tiTaskInfo.instanceId);
					WCGGGUIWndDailyTask.instance.addTaskValueChgTask(_m_tiTaskInfo.instanceId, realValue, ret);
				}
			}
		);
	}

	/// <summary>
	/// 排序
	/// </summary>
	/// <param name="_src"></param>
	/// <param name="_other"></param>
	/// <returns></returns>
	public static int CompareTo(WCGGGUIWndTaskItem _src, WCGGGUIWndTaskItem _other)
	{
		// Sorts using bool ordering, where false comes before true. RECIEVED tasks go last. Among
		// the rest, REACH comes first, then states that are neither REACH nor UNREACH, then
		// UNREACH. Ties fall back to ascending refData.id. Both rows must hold a task with
		// refData, since nothing here checks for null.
		int ret = (_src._m_tiTaskInfo.state == EWCGTaskState.RECIEVED).CompareTo(_other._m_tiTaskInfo.state == EWCGTaskState.RECIEVED);
		if (ret != 0)
		{
			return ret;
		}

		// The arguments are swapped on this key so REACH sorts first. Example: src REACH against
		// other UNREACH gives false.CompareTo(true) = -1.
		ret = (_other._m_tiTaskInfo.state == EWCGTaskState.REACH).CompareTo(_src._m_tiTaskInfo.state == EWCGTaskState.REACH);
		if (ret != 0)
		{
			return ret;
		}

		ret = (_src._m_tiTaskInfo.state == EWCGTaskState.UNREACH).CompareTo(_other._m_tiTaskInfo.state == EWCGTaskState.UNREACH);
		if (ret != 0)
		{
			return ret;
		}

		return _src._m_tiTaskInfo.refData.id.CompareTo(_other._m_tiTaskInfo.refData.id);
	}

	#region 动画部分

	public void playTaskItemHide(Action _doAction)
	{
		// With no Animation, the action runs at once. Otherwise it runs taskAnimDelay seconds
		// after task_item_hide starts, or 0.5 seconds when that delay is not positive. With no
		// mono window it never runs.
		if (null == this.wnd)
		{
			return;
		}

		if (this.wnd.taskAnimation == null)
		{
			if (_doAction != null)
			{
				_doAction();
			}
		}
		else
		{
			this.wnd.taskAnimation.Play("task_item_hide");

			// 等待任务时间后开始做事情
			if (_doAction != null)
			{
				ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doAction), this.wnd.taskAnimDelay > 0 ? this.wnd.taskAnimDelay : 0.5f);
			}
		}
	}

	public void playNewTaskItemShow()
	{
		if (this.wnd.taskAnimation == null)
		{
			return;
		}

		this.wnd.taskAnimation.Play("task_item_new");
		return;
	}

	/// <summary>
	/// 完成背景条隐藏
	/// </summary>
	/// <param name="_doAction"></param>
	public void playTaskItemDoneHide(Action _doAction)
	{
		// Uses the same timing rules as playTaskItemHide with the task_item_done clip. chgState
		// and onPickUpReward rely on this delay to start particles only after the clip has begun.
		if (null == this.wnd)
		{
			return;
		}

		if (this.wnd.taskAnimation == null)
		{
			if (_doAction != null)
			{
				_doAction();
			}
		}
		else
		{
			this.wnd.taskAnimation.Play("task_item_done");

			// 等待任务时间后开始做事情
			if (_doAction != null)
			{
				ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doAction), this.wnd.taskAnimDelay > 0 ? this.wnd.taskAnimDelay : 0.5f);
			}
		}
	}

	#endregion
}
