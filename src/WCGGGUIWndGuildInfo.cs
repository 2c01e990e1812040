/*
 * Runs the guild information window through one shared instance. It wraps the prefab's tab
 * toggles, red-dot tips, icons and currency items, fills them from the guild manager, and keeps
 * them current by subscribing to guild messages and resource and shop events while shown, then
 * unsubscribing when hidden. Selecting a tab highlights its toggle and asks the guild addition
 * scene to switch to that view. Guild coin gains are animated: each donation operation gets a
 * value-change task that eases a float toward the coins credited so far, and a per-frame refresh
 * task shows the cached coin count plus the sum of those floats. A shared serial ties both kinds
 * of task to the current batch, and bumping it makes older tasks stop on their next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GarvaFen;


public class WCGGGUIWndGuildInfo : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildInfo>
{
	//Tab项
	public class WCGGGUIWndGuildInfoTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
	{
		/// <summary>
		/// Guild view this toggle stands for; fixed at construction and used by _setSelectTab to
		/// find the toggle for a requested view.
		/// </summary>
		private EWCGGuildInfoTab _m_eTabType;
		/// <summary>
		/// The window sets this to _onSetSelectTab when it builds the tab; it is cleared on discard
		/// so a discarded toggle no longer calls back into the window.
		/// </summary>
		public System.Action<WCGGGUIWndGuildInfoTab> clickSelectDelegate;

		public WCGGGUIWndGuildInfoTab(WCGGGUIMonoCommonToggle _wnd, EWCGGuildInfoTab _tabType) : base(_wnd) {
			_m_eTabType = _tabType;
		}

		public EWCGGuildInfoTab tabType { get { return _m_eTabType; } }

		protected override void _onDiscard() {
			base._onDiscard();
			clickSelectDelegate = null;
		}

		/// <summary>
		/// Only reports the click; the window's _onSetSelectTab does the highlighting and the view
		/// switch, and it ignores a click on the tab that is already selected.
		/// </summary>
		protected override void _onClickSelectButton(GameObject _go) {
			if (null != clickSelectDelegate) clickSelectDelegate(this);
		}

	}

	//每帧刷新面板中贡献金币值的任务
	protected class WCGMonoGuildCoinRefreshTask : _IALBaseMonoTask
	{
		/// <summary>
		/// Window serial captured at creation; once the window bumps its serial, this task stops
		/// queuing itself.
		/// </summary>
		private long _m_iSerialize;
		private WCGGGUIWndGuildInfo _m_wWnd;

		public WCGMonoGuildCoinRefreshTask(WCGGGUIWndGuildInfo _wnd) {
			_m_iSerialize = _wnd.taskValueChgSerialize;
			_m_wWnd = _wnd;
		}

		/// <summary>
		/// Runs once per frame while its batch is current: it redraws the guild coin figure and
		/// queues itself again, so it lives until the batch ends or the window is discarded.
		/// </summary>
		public void deal() {
			//任务下一帧继续
			if (_m_iSerialize != _m_wWnd.taskValueChgSerialize) return;
			_m_wWnd.refreshCurShowGuildCoin();
			ALMonoTaskMgr.instance.addNextFrameTask(this);
		}
		
	}

	//贡献任务值变更控制类
	protected class WCGGGUIWndValueChgTask : GarvaFen._IALBaseMonoTask
	{
		/// <summary>
		/// Serial of the batch this task belongs to, captured from the window at construction.
		/// </summary>
		private long _m_iSerialize;
		/// <summary>
		/// Lookup key: later credits for the same donation operation are routed to this task
		/// through _getExpSpeedChgTask.
		/// </summary>
		private long _m_lDonateOpId;
		/// <summary>
		/// Amount animated so far; it only rises toward _m_fTargetValue and is summed into the
		/// displayed coin figure by the window.
		/// </summary>
		private float _m_fCurValue;
		/// <summary>
		/// Sum of all credits passed to addDoneValue; it starts at 0, so nothing animates before
		/// the first credit.
		/// </summary>
		private float _m_fTargetValue;
		/// <summary>
		/// Growth rate of _m_fCurValue per second of unscaled time.
		/// </summary>
		private float _m_fSpeed;
		/// <summary>
		/// Sized to the particle count given at construction; _setDone is registered as its
		/// all-done delegate, and each addDoneValue call counts one step on it.
		/// </summary>
		private ALStepCounter _m_stStepCounter;
		private bool _m_bIsDone;
		/// <summary>
		/// Set by the window's _checkAllTaskState once this task is done; the batch can only finish
		/// after every task carries it.
		/// </summary>
		private bool _m_bIsItemSortShow;
		private WCGGGUIWndGuildInfo _m_wWnd;
		/// <summary>
		/// Called when the task ends, normally or because its batch went stale; deal does not queue
		/// the task again after calling it.
		/// </summary>
		private System.Action _m_dOnDoneAction;


		public WCGGGUIWndValueChgTask(long _donateOpId, WCGGGUIWndGuildInfo _wnd, float _speed, int _particleCount, System.Action _onDoneAction) {
			_m_wWnd = _wnd;
			_m_iSerialize = _m_wWnd.taskValueChgSerialize;
			_m_lDonateOpId = _donateOpId;
			_m_fCurValue = 0;
			_m_fTargetValue = 0;
			_m_fSpeed = _speed;
			_m_dOnDoneAction = _onDoneAction;
			_m_stStepCounter = new ALStepCounter();
			_m_stStepCounter.chgTotalStepCount(_particleCount);
			_m_stStepCounter.regAllDoneDelegate(_setDone);
			_m_bIsDone = false;
			_m_bIsItemSortShow = false;
		}

		public long donateOpId { get { return _m_lDonateOpId; } }
		/// <summary>
		/// Needs both the step counter's done flag and the animation having caught up with the
		/// credited total.
		/// </summary>
		public bool isDone { get { return _m_bIsDone && _m_fCurValue >= _m_fTargetValue; } }
		public float curValue { get { return _m_fCurValue; } }
		public float targetValue { get { return _m_fTargetValue; } }
		/// <summary>
		/// Like isDone, this stays false while the animated value still trails the target, even
		/// after setSortShow.
		/// </summary>
		public bool itemSortShow { get { return _m_bIsItemSortShow && _m_fCurValue >= _m_fTargetValue; } }


		/// <summary>
		/// Each credit counts one particle step and raises the target; for example, three credits
		/// of 10 take the target from 0 to 30.
		/// </summary>
		public void addDoneValue(int _value) {
			_m_stStepCounter.addDoneStepCount();
			_m_fTargetValue += _value;
		}

		/// <summary>
		/// Per-frame step. A stale batch skips the animation but still runs the done action, so the
		/// action runs once even when the window has moved on.
		/// </summary>
		public void deal() {
			//任务下一帧继续
			if (_m_iSerialize != _m_wWnd.taskValueChgSerialize) {
				//如果task已不属于当前面板,直接执行Action并停止该任务
				if (null != _m_dOnDoneAction) _m_dOnDoneAction();
				return;
			}
			if (_m_fTargetValue > _m_fCurValue) {
				// Example: speed 50 and a 0.02 s frame add 1 per frame; unscaled time keeps the
				// count moving when Time.timeScale is 0.
				_m_fCurValue += _m_fSpeed * Time.unscaledDeltaTime;
				// Clamp so the shown amount never exceeds what was credited; 19.5 + 1 against a
				// target of 20 stops at 20.
				if (_m_fCurValue > _m_fTargetValue) _m_fCurValue = _m_fTargetValue;
			}
			//如果当前值达到目标值且所有粒子已到达,直接执行Action并结束该任务
			if (_m_bIsDone && _m_fCurValue >= _m_fTargetValue) {
				// Normal ending: all particles counted and the value caught up, so the action runs
				// and the task is not queued again.
				if (null != _m_dOnDoneAction) _m_dOnDoneAction();
				return;
			}
			// Still animating or waiting for particles, so the task is queued for the next frame.
			ALMonoTaskMgr.instance.addNextFrameTask(this);
		}

		protected void _setDone() { _m_bIsDone = true; }

		public void setSortShow() { _m_bIsItemSortShow = true; }
	}

	private List<WCGGGUIWndGuildInfoTab> _m_lTabList;
	private WCGGuiWndTexture _m_wGuildIconWnd;
	private WCGGuiWndSprite _m_wNationalIconWnd;
	private WCGGGUIWndCommonRedTip _m_wAppRedTip;
	private WCGGGUIWndGuildInfoTab _m_wSelectTabView;
	private WCGGGUIWndCommonRedTip _m_wCanSendDonateTip;
	private WCGGGUIWndCommonRedTip _m_wCanDonateTip;
	private List<WCGGGUIWndCommonPlayerResItem> _m_wPlayerResList;
	private WCGGGUIWndCommonRedTip _m_wShopTipWnd;
	/// <summary>
	/// Batch serial shared with both task types. It starts at 1 and is incremented when a new batch
	/// starts, when a batch finishes and on discard. It is stored as int and exposed as long.
	/// </summary>
	private int _m_iTaskValueChgSerialize = 1;
	/// <summary>
	/// Value tasks of the current batch. Entries stay after their own animation ends so their final
	/// curValue still counts in the coin figure until the whole batch is cleared.
	/// </summary>
	private List<WCGGGUIWndValueChgTask> _m_lDoingValueChgTaskList = new List<WCGGGUIWndValueChgTask>();
	private long _m_lShowSerializeId;
	/// <summary>
	/// True from the first task of a batch until _checkAllTaskState finishes it; this flag switches
	/// refreshCurShowGuildCoin between the animated figure and the real resource value.
	/// </summary>
	private bool _m_bIsTaskDoing;
	/// <summary>
	/// Base guild coin count under the animation. It is set by _showPlayerRes, by resource events
	/// that are not guild coin gains, and by refreshCurShowGuildCoin when no batch is running.
	/// </summary>
	private long _m_iLastGuildCoinCount;

	/// <summary>
	/// Created eagerly; the getter recreates it only if the field has been set to null, and the
	/// protected constructor places the window on the NORMAL layer.
	/// </summary>
	private static WCGGGUIWndGuildInfo _g_instance = new WCGGGUIWndGuildInfo();
	protected WCGGGUIWndGuildInfo() : base(GarvaFen.EALUIWndLayer.NORMAL) { }
	public static WCGGGUIWndGuildInfo instance {
		get {
			if (null == _g_instance) _g_instance = new WCGGGUIWndGuildInfo();
			return _g_instance;
		}
	}

	/// <summary>
	/// Stored by showWnd(tab, id) and only exposed here.
	/// </summary>
	public long showSerializeId { get { return _m_lShowSerializeId; } }

	public long taskValueChgSerialize { get { return _m_iTaskValueChgSerialize; } }

	protected override string _monoAssetPath { get { return WCGGGUIMonoGuildInfo.assetPath; } }
	protected override string _monoObjName { get { return WCGGGUIMonoGuildInfo.objName; } }
	protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

	protected override void _onShowWnd() {
		//注册外部消息
		WinMsg.RegisterMsg(WinMsgType.ON_QUIT_GUILD, _onQuitGuild);
		WinMsg.RegisterMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE, _onRetGuildMemberList);         //监听公会成员列表返回
		WinMsg.RegisterMsg(WinMsgType.ON_REFRESH_GUILD_MEMBER, _onGuildMemberRefreshList);
		WinMsg.RegisterMsg(WinMsgType.ON_RET_PLAYER_GUILD_INFO, _onGuildInfoUpdate);
		WinMsg.RegisterMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE, _onRetGuildMemberList);
		WinMsg.RegisterMsg(WinMsgType.ON_GUILD_APPLY_LIST_CHANGE, _onGuildApplyListChg);            //监听审核列表变更
		WinMsg.RegisterMsg(WinMsgType.ON_GUILD_DAILY_SIGN, _onGuildDailySign);
		WinMsg.RegisterMsg(WinMsgType.ON_RET_GUILD_DONATE_REQ_LIST, _onRetGuildDonateReqList);		//监听公会是否有需求在求捐赠
		WinMsg.RegisterMsg(WinMsgType.ON_UPDATE_GUILD_DONATE_REQ, _onGuildDonateReqUpdate);
		WinMsg.RegisterMsg(WinMsgType.ON_REMOVE_GUILD_DONATE_REQ, _onRemoveDuildDonateReq);
		WinMsg.RegisterMsg(WinMsgType.ON_SEND_GUILD_DONATE_REQ, _onSendGuildDonateReq);
		WinMsg.RegisterMsg(WinMsgType.ON_RET_GUILD_DONATE_LOG, _onRetGuildDonateLog);
		// These two C# event subscriptions are removed in _onHideWnd; an unmatched += would leave
		// a duplicate delegate firing on every later change.
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerResCountChange;
		LANRARIAGuildShopMgr.instance.onShopInfoChg += _onGuildShopInfoChg;

		WCGSingleton<WCGGuildMgr>.instance.resetSendChatCD();

		//tab与时间处理
		if (null != _m_wSelectTabView) {
			_m_wSelectTabView.setSelected(false);
			_m_wSelectTabView = null;
		}
		_setSelectTab(EWCGGuildInfoTab.CHAT);

		_refreshWindow();

		//显示捐赠通知
		List<WCGGuildDonateLogNotice> _noticeList = WCGSingleton<WCGGuildMgr>.instance.getDonateLogNewestNotice();
		// Only the first notice in the returned list is queued on each show, and it is removed
		// from that list.
		if (_noticeList.Count > 0) {
			WCGGuildDonateLogNotice _info = _noticeList[0];
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueGuildDonateNoticeNode(_info));
			_noticeList.RemoveAt(0);
		}
	}

	protected override void _onHideWnd() {
		//反注册外部信息
		WinMsg.UnregisterMsg(WinMsgType.ON_QUIT_GUILD, _onQuitGuild);
		WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE, _onRetGuildMemberList);         //监听公会成员列表返回
		WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_GUILD_MEMBER, _onGuildMemberRefreshList);
		WinMsg.UnregisterMsg(WinMsgType.ON_RET_PLAYER_GUILD_INFO, _onGuildInfoUpdate);
		WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE, _onRetGuildMemberList);
		WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_APPLY_LIST_CHANGE, _onGuildApplyListChg);            //监听审核列表变更
		WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_DAILY_SIGN, _onGuildDailySign);
		WinMsg.UnregisterMsg(WinMsgType.ON_RET_GUILD_DONATE_REQ_LIST, _onRetGuildDonateReqList);      //监听公会是否需求在求捐赠
		WinMsg.UnregisterMsg(WinMsgType.ON_UPDATE_GUILD_DONATE_REQ, _onGuildDonateReqUpdate);
		WinMsg.UnregisterMsg(WinMsgType.ON_REMOVE_GUILD_DONATE_REQ, _onRemoveDuildDonateReq);
		WinMsg.UnregisterMsg(WinMsgType.ON_SEND_GUILD_DONATE_REQ, _onSendGuildDonateReq);
		WinMsg.UnregisterMsg(WinMsgType.ON_RET_GUILD_DONATE_LOG, _onRetGuildDonateLog);
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerResCountChange;
		LANRARIAGuildShopMgr.instance.onShopInfoChg -= _onGuildShopInfoChg;
	}

	//重置并卸载Wnd
	protected override void _onReset() {
		// Resets child widgets and empties the tab list but keeps the other wrapper references;
		// _onDiscard is the step that discards them and drops the references.
		if (null != _m_lTabList) {
			WCGGGUIWndGuildInfoTab _item = null;
			for (int _i = 0; _i < _m_lTabList.Count; ++_i) {
				_item = _m_lTabList[_i];
				if (null == _item) continue;
				_item.resetWnd();
			}
			_m_lTabList.Clear();
		}

		if (null != _m_wGuildIconWnd) _m_wGuildIconWnd.discardTexture();
		if (null != _m_wNationalIconWnd) _m_wNationalIconWnd.discardTexture();
		if (null != _m_wAppRedTip) _m_wAppRedTip.resetWnd();

		if (null != _m_wPlayerResList) {
			for (int _i = 0; _i < _m_wPlayerResList.Count; ++_i) {
				_m_wPlayerResList[_i].resetWnd();
			}
		}
	}

	//销毁
	protected override void _onDiscard() {
		if (null != _m_lTabList) {
			WCGGGUIWndGuildInfoTab _item = null;
			for (int _i = 0; _i < _m_lTabList.Count; ++_i) {
				_item = _m_lTabList[_i];
				if (null == _item) continue;
				_item.discard();
			}
			_m_lTabList.Clear();
			_m_lTabList = null;
		}

		if (null != _m_wGuildIconWnd) _m_wGuildIconWnd.discard();
		_m_wGuildIconWnd = null;
		if (null != _m_wNationalIconWnd) _m_wNationalIconWnd.discard();
		_m_wNationalIconWnd = null;
		if (null != _m_wAppRedTip) _m_wAppRedTip.discard();
		_m_wAppRedTip = null;

		if (null != _m_wPlayerResList) {
			for (int _i = 0; _i < _m_wPlayerResList.Count; ++_i) {
				_m_wPlayerResList[_i].discard();
			}
			_m_wPlayerResList.Clear();
		}

		_m_wCanSendDonateTip = null;
		_m_wShopTipWnd = null;

		//清除正在执行的贡献任务
		_m_iTaskValueChgSerialize++;
		_m_bIsTaskDoing = false;
		_m_lDoingValueChgTaskList.Clear();
	}

	//Wnd库初始化完成回调
	protected override void _onWndInitDone() {
		// Builds C# wrappers around the prefab's parts and skips any entry whose mono is missing.
		if (null == wnd) return;

		_m_lTabList = new List<WCGGGUIWndGuildInfoTab>();
		if (null != wnd.monoTabList) {
			WCGGGUIGuildInfoTabMono _mono = null;
			WCGGGUIWndGuildInfoTab _item = null;
			for (int _i = 0; _i < wnd.monoTabList.Count; ++_i) {
				_mono = wnd.monoTabList[_i];
				if (null == _mono || null == _mono.monoTab) continue;
				_item = new WCGGGUIWndGuildInfoTab(_mono.monoTab, _mono.type);
				_m_lTabList.Add(_item);
				// The first SHOP tab's own red tip doubles as the shop red dot updated by
				// _showShopRedTip and _onGuildShopInfoChg.
				if (_mono.type == EWCGGuildInfoTab.SHOP && _m_wShopTipWnd == null) {
					_m_wShopTipWnd = _item.redTipWnd;
				}
				_item.clickSelectDelegate = _onSetSelectTab;
			}
		}

		if (wnd.monoCanSendDonateReqTip) _m_wCanSendDonateTip = new WCGGGUIWndCommonRedTip(wnd.monoCanSendDonateReqTip);
		if (wnd.monoCanDonateTip) _m_wCanDonateTip = new WCGGGUIWndCommonRedTip(wnd.monoCanDonateTip);

		if (wnd.icon != null) _m_wGuildIconWnd = new WCGGuiWndTexture(wnd.icon);
		if (wnd.nationalIcon != null) _m_wNationalIconWnd = new WCGGuiWndSprite(wnd.nationalIcon);
		if (wnd.monoAppRedTip != null) _m_wAppRedTip = new WCGGGUIWndCommonRedTip(wnd.monoAppRedTip);

		_m_wPlayerResList = new List<WCGGGUIWndCommonPlayerResItem>();
		if (null != wnd.monoResList) {
			WCGGGUIMonoResData _mono = null;
			for (int _i = 0; _i < wnd.monoResList.Count; ++_i) {
				_mono = wnd.monoResList[_i];
				// Entries with no currency type or no item mono are skipped, so the list may be
				// shorter than monoResList.
				if (null == _mono || _mono.resType == EWCGCurrency.NONE || null == _mono.monoResItem) continue;
				_m_wPlayerResList.Add(new WCGGGUIWndCommonPlayerResItem(_mono));
			}
		}

		//按钮
		ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturnButton);
		ALUGUICommon.combineBtnClick(wnd.btnSetting, _onClickSettingButton);
		ALUGUICommon.combineBtnClick(wnd.btnApplyReview, _onClickApplyReviewButton);
		ALUGUICommon.combineBtnClick(wnd.btnSign, _onClickSignButton);
	}

	//自定义接口
	public void showWnd(EWCGGuildInfoTab _guildTab, long _showSerializeId) {
		// The id is stored before showing, and the requested tab is selected after showWnd(), so
		// it replaces any selection made while showing.
		_m_lShowSerializeId = _showSerializeId;
		showWnd();
		_setSelectTab(_guildTab);
	}

	private void _refreshWindow() {
		_showGuildInfo();
		_showPlayerRes();
		_showAppRedTip();
	}

	private void _showGuildInfo() {
		WCGGuildInfo _guildInfo = WCGSingleton<WCGGuildMgr>.instance.guild;
		if (null == _guildInfo) return;
		//设置名字与Id
		ALUGUICommon.setLabelTxt(wnd.txtName, _guildInfo.name);
		ALUGUICommon.setLabelTxt(wnd.txtGuildId, _guildInfo.Id);

		//设置等级经验
		ALUGUICommon.setLabelTxt(wnd.txtGuildLv, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _guildInfo.level));
		// Experience is shown only when a level entry exists; for example, exp 150 with
		// upgrade_need_exp 300 gives "150/300" and a slider scale of 0.5.
		WCGGuildLevelRefObj _lvRef = WCGSingleton<WCGRefCoreMgr>.instance.guildLevelMap.getRef(_guildInfo.level);
		if (null != _lvRef) {
			ALUGUICommon.setLabelTxt(wnd.txtExp, string.Format("{0}/{1}", _guildInfo.exp, _lvRef.upgrade_need_exp));
			ALUGUICommon.setSliderScale(wnd.sldExp, (float)_guildInfo.exp / (float)_lvRef.upgrade_need_exp);
		}

		//设置公会宣言
		ALUGUICommon.setLabelTxt(wnd.txtManifesto, _guildInfo.manifesto);

		//设置公会成员数量
		_showMemberCount();

		//图片赋值
		if (null != _m_wGuildIconWnd) _m_wGuildIconWnd.setTexture(_guildInfo.icon);
		if (null != _m_wNationalIconWnd) _m_wNationalIconWnd.setTexture(_guildInfo.nationalIcon);

		//审核按钮开启
		ALUGUICommon.setGameObjEnable(wnd.btnApplyReview, _guildInfo.guildPost == EWCGGuildPost.MASTER);
		//红点
		_showDonateRedTip();
		_showShopRedTip();

		//签到状态
		refreshDailySignState();
	}

	//刷新签到状态
	public void refreshDailySignState() {
		// The sign button is always re-enabled here, which undoes the disable done in
		// _onClickSignButton once the sign message arrives.
		bool _bSigned = WCGSingleton<WCGGuildMgr>.instance.guild.isDailySigned;
		ALUGUICommon.setGameObjEnable(wnd.signedShow, _bSigned);
		ALUGUICommon.setGameObjEnable(wnd.unSignShow, !_bSigned);
		ALUGUICommon.setButtonEnable(wnd.btnSign, true);
	}

	//设置公会人数信息
	private void _showMemberCount() {
		ALUGUICommon.setLabelTxt(wnd.txtMemCount, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_member_count", WCGSingleton<WCGGuildMgr>.instance.guild.memberCount, WCGSingleton<WCGGuildMgr>.instance.guild.maxCount));
	}

	//设置审核红点
	private void _showAppRedTip() {
		if (null != _m_wAppRedTip) {
			// The red-dot number is the count of pending applications.
			_m_wAppRedTip.showRedTipNum(WCGSingleton<WCGGuildMgr>.instance.guild.applyList.Count);
		}
	}

	//设置玩家资源信息
	private void _showPlayerRes() {
		WCGGGUIWndCommonPlayerResItem _resItem = null;
		long _value = 0;
		// Each item gets the current resource value, and the guild coin value also becomes the
		// base for the coin animation.
		for (int _i = 0; _i < _m_wPlayerResList.Count; ++_i) {
			_resItem = _m_wPlayerResList[_i];
			if (null == _resItem) continue;
			_value = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(_resItem.resType);
			if (_resItem.resType == EWCGCurrency.GUILD_COIN) {
				_m_iLastGuildCoinCount = _value;
			}
			_resItem.setItem(_value);
		}
	}

	/// <summary>
	/// Returns the first item with the given currency, or null when none exists.
	/// </summary>
	private WCGGGUIWndCommonPlayerResItem getPlayerResItem(EWCGCurrency _currency) {
		WCGGGUIWndCommonPlayerResItem _resItem = null;
		for (int _i = 0; _i < this._m_wPlayerResList.Count; ++_i) {
			_resItem = this._m_wPlayerResList[_i];
			if (null == _resItem) {
				continue;
			}
			if (_resItem.resType == _currency) {
				return _resItem;
			}
		}
		return null;
	}

	/*设置贡献相关红点*/
	private void _showDonateRedTip() {
		// The can-send result decides the can-donate number, so the two red dots are never both
		// driven by the same state.
		_showCanSendDonateTip((num) => {
			_showCanDonateTip(num);
		});

	}

	/*是否可求捐赠*/
	private void _showCanSendDonateTip(System.Action<int> _action) {
		// Example: if a request can be sent, the send tip shows 1 and the donate tip 0; if not and
		// canDonateReqNum is 3, they show 0 and 3. Without a send tip, the donate tip always gets
		// canDonateReqNum.
		if (null == _m_wCanSendDonateTip) {
			if (null != _action) _action(WCGSingleton<WCGGuildMgr>.instance.guild.canDonateReqNum());
			return;
		}
		bool _bCanSend = WCGSingleton<WCGGuildMgr>.instance.guild.isCanSendDonateReq();
		_m_wCanSendDonateTip.showRedTipNum(_bCanSend ? 1 : 0);
		if (null != _action) _action(_bCanSend ? 0 : WCGSingleton<WCGGuildMgr>.instance.guild.canDonateReqNum());
	}

	private void _showCanDonateTip(int _num) {
		if (null == _m_wCanDonateTip) return;
		_m_wCanDonateTip.showRedTipNum(_num);
	}
	private void _showShopRedTip() {
		if (_m_wShopTipWnd != null) {
			_m_wShopTipWnd.showRedTipNum(LANRARIAGuildShopMgr.instance.IsHaveFlashIcon ? 1 : 0);
		}
	}

	//资源缓动动画
	private void _playResShakeAnim(EWCGCurrency _currency) {
		// Does nothing when the window has no item for that currency.
		WCGGGUIWndCommonPlayerResItem _resItem = getPlayerResItem(_currency);
		if (null == _resItem) {
			return;
		}
		_resItem.playShakeAnim();
	}
	/*/界面更新*/
	//table切换
	private void _setSelectTab(EWCGGuildInfoTab _tabView) {
		// Every toggle of the requested type is passed to _onSetSelectTab; if none matches, the
		// current selection is kept.
		WCGGGUIWndGuildInfoTab _tabItem = null;
		for (int _i = 0; _i < _m_lTabList.Count; ++_i) {
			_tabItem = _m_lTabList[_i];
			if (null == _tabItem) continue;
			if (_tabItem.tabType == _tabView) {
				_onSetSelectTab(_tabItem);
			}
		}
	}
	/// <summary>
	/// Null or already-selected tabs are ignored. Otherwise the previous tab is unhighlighted, and
	/// the new one is highlighted and forwarded to the addition scene.
	/// </summary>
	private void _onSetSelectTab(WCGGGUIWndGuildInfoTab _tabItem) {
		if (null == _tabItem || _m_wSelectTabView == _tabItem) return;
		if (null != _m_wSelectTabView) _m_wSelectTabView.setSelected(false);
		_m_wSelectTabView = _tabItem;
		if (null != _m_wSelectTabView) {
			_m_wSelectTabView.setSelected(true);
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildInfo>.instance.switchGuildView(_m_wSelectTabView.tabType);
		}
	}

	//显示贡献金币的数量
	public void refreshCurShowGuildCoin() {
		// Called each frame by the refresh task during a batch, and once directly when a batch
		// finishes.
		WCGGGUIWndCommonPlayerResItem _resItem = getPlayerResItem(EWCGCurrency.GUILD_COIN);
		if (null == _resItem) return;
		if (_m_bIsTaskDoing) {
			// Example: base 100 with tasks at 12.6 and 5.0 shows 100 + (int)17.6 = 117; afterwards
			// one task is marked or the batch is closed.
			_resItem.setResItemNum(_m_iLastGuildCoinCount + (int)_getTotalTaskFloatValue(), false);
			_checkAllTaskState();
		} else {
			// Outside a batch, the real value is read again and becomes the new base.
			_m_iLastGuildCoinCount = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GUILD_COIN);
			_resItem.setResItemNum(_m_iLastGuildCoinCount, false);
		}
	}

	//获取当前支付总值
	private float _getTotalTaskFloatValue() {
		// Sums curValue over every task in the batch, including ones whose animation has already
		// ended.
		float _value = 0;
		for (int _i = 0; _i < _m_lDoingValueChgTaskList.Count; ++_i) {
			_value += _m_lDoingValueChgTaskList[_i].curValue;
		}
		return _value;
	}

	/*资源相关变更*/
	//贡献完成任务增加
	public void addDonateDoneSpeedTask(long _donateOpId, float _speed, int _particleCount, System.Action _onDoneAction) {
		// A repeated donation id only plays the audio hook; the existing task keeps its speed,
		// particle count and action.
		playAudioAct();
		WCGGGUIWndValueChgTask _task = _getExpSpeedChgTask(_donateOpId);
		if (null == _task) {
			// The first task of a batch bumps the serial, which stops any older refresh task, then
			// starts a new refresh task; later tasks join the running batch.
			if (!_m_bIsTaskDoing) {
				_m_iTaskValueChgSerialize++;
				ALMonoTaskMgr.instance.addNextFrameTask(new WCGMonoGuildCoinRefreshTask(this));
			}
			//金币动画
			_task = new WCGGGUIWndValueChgTask(_donateOpId, this, _speed, _particleCount, _onDoneAction);
			ALMonoTaskMgr.instance.addNextFrameTask(_task);
			_m_lDoingValueChgTaskList.Add(_task);
			_m_bIsTaskDoing = true;
		}
	}

	public void playAudioAct() {
	}

	//贡献经验值动画 -- 稳定的值递增显示
	public void addTaskShowTarValue(long _donateOpId, int _addNum) {
		// The shake plays even when no task matches the id, in which case the credit itself is
		// dropped.
		playAudioAct();
		_playResShakeAnim(EWCGCurrency.GUILD_COIN);
		WCGGGUIWndValueChgTask _task = _getExpSpeedChgTask(_donateOpId);
		if (null != _task) _task.addDoneValue(_addNum);
	}

	//根据DonateOpId获取变更经验值类
	protected WCGGGUIWndValueChgTask _getExpSpeedChgTask(long _donateOpId) {
		// Linear search; returns the first task with that id, or null.
		for (int _i = 0; _i < _m_lDoingValueChgTaskList.Count; ++_i) {
			if (_m_lDoingValueChgTaskList[_i].donateOpId == _donateOpId) return _m_lDoingValueChgTaskList[_i];
		}
		return null;
	}

	/// <summary>
	/// One done task is marked per call, so with several done tasks the marking spreads over
	/// successive frames.
	/// </summary>
	protected void _checkAllTaskState() {
		WCGGGUIWndValueChgTask _task = _getDoneValueChgAndNotShowTask();
		if (null == _task) {
			// Example: with three tasks, once all are done and marked the count is 3, which equals
			// the list size, so the batch ends.
			if (_m_lDoingValueChgTaskList.Count == _getDoneValueChgAndNotShowTaskCount()) {
				_m_bIsTaskDoing = false;
				// The flag is cleared and the serial bumped before the refresh, so the refresh
				// takes the direct branch and the refresh task stops; the list is emptied
				// afterwards.
				_m_iTaskValueChgSerialize++;
				refreshCurShowGuildCoin();
				_m_lDoingValueChgTaskList.Clear();
			}
		} else {
			_task.setSortShow();
		}
	}

	//检查所有完成但未排序显示的task，存在返回这些task，不存在返回null
	protected WCGGGUIWndValueChgTask _getDoneValueChgAndNotShowTask() {
		// Returns the first task that is done but not yet marked, or null.
		WCGGGUIWndValueChgTask _task = null;
		for (int _i = 0; _i < _m_lDoingValueChgTaskList.Count; ++_i) {
			_task = _m_lDoingValueChgTaskList[_i];
			if (null == _task || !_task.isDone || _task.itemSortShow) continue;
			return _task;
		}
		return null;
	}

	//检查所有完成且已排序显示task的数量
	protected int _getDoneValueChgAndNotShowTaskCount() {
		// Despite the name, this counts tasks that are done and already marked.
		int _num = 0;
		WCGGGUIWndValueChgTask _task = null;
		for (int _i = 0; _i < _m_lDoingValueChgTaskList.Count; ++_i) {
			_task = _m_lDoingValueChgTaskList[_i];
			if (null == _task || !_task.isDone || !_task.itemSortShow) continue;
			++_num;
		}
		return _num;
	}


	/*/界面点击事件*/
	//返回
	private void _onClickReturnButton(GameObject _go) {
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
	}

	//打开公会设置
	private void _onClickSettingButton(GameObject _go) {
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueGuildSettingNode());
	}

	//打开公会审核
	private void _onClickApplyReviewButton(GameObject _go) {
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueGuildApplyNode());
	}

	//每日签到请求
	private void _onClickSignButton(GameObject _go) {
		WCGSingleton<WCGGuildMgr>.instance.reqGuildDailySign();
		// Disabled until the sign message arrives and refreshDailySignState enables it again.
		ALUGUICommon.setButtonEnable(wnd.btnSign, false);
	}



	/*/界面监听响应*/
	//监听离开公会
	private void _onQuitGuild(params System.Object[] _objs) {
		// Leaving the guild sends the UI queue back to the main stage and view.
		WCGSingleton<WCGGUIQueueMgr>.instance.quitToUIView(EWCGUIQueueStageType.MAIN, EWCGUIQueueUIViewType.MAIN);
	}

	//监听公会人员列表
	private void _onRetGuildMemberList(params System.Object[] _objs) {
		// Does nothing until a tab has been selected.
		if (null == _m_wSelectTabView) return;
		_showMemberCount();
	}

	//监听审核
	private void _onGuildApplyListChg(params System.Object[] _objs) {
		_showAppRedTip();
	}

	//公会签到监听
	private void _onGuildDailySign(params System.Object[] _objs) {
		refreshDailySignState();
		_showPlayerRes();
	}

	//监听公会求捐赠返回
	private void _onRetGuildDonateReqList(params System.Object[] _objs) {
		_showDonateRedTip();
	}

	//监听公会求捐赠更新
	private void _onGuildDonateReqUpdate(params System.Object[] _objs) {
		_showDonateRedTip();
	}

	//监听公会求捐赠移除
	private void _onRemoveDuildDonateReq(params object[] _obj) {
		_showDonateRedTip();
	}

	//监听公会求捐赠发送
	private void _onSendGuildDonateReq(params object[] _obj) {
		_showDonateRedTip();
	}

	//监听捐赠记录返回
	private void _onRetGuildDonateLog(params System.Object[] _objs) {
		_showDonateRedTip();
	}

	//玩家资源变更
	private void _onPlayerResCountChange(EWCGCurrency _type, long _srcValue, long _nowValue) {
		// Guild coin gains are ignored here so the donation animation can count them up; for
		// example, 100 to 130 is skipped, while 130 to 90 updates at once and resets the base.
		if (_type == EWCGCurrency.GUILD_COIN && _nowValue > _srcValue) return;
		WCGGGUIWndCommonPlayerResItem _resItem = null;
		for (int _i = 0; _i < _m_wPlayerResList.Count; ++_i) {
			_resItem = _m_wPlayerResList[_i];
			if (null == _resItem) continue;
			if (_resItem.resType == _type) {
				_resItem.setItem(_nowValue);
				if (_resItem.resType == EWCGCurrency.GUILD_COIN) {
					_m_iLastGuildCoinCount = _nowValue;
				}
				break;
			}
		}
	}
	/// <summary>
	/// Same update as _showShopRedTip; the shop type argument is not used.
	/// </summary>
	private void _onGuildShopInfoChg(EWCGShopType _shopType) {
		if (_m_wShopTipWnd != null) {
			_m_wShopTipWnd.showRedTipNum(LANRARIAGuildShopMgr.instance.IsHaveFlashIcon ? 1 : 0);
		}
	}

	//公会成员刷新的时候
	private void _onGuildMemberRefreshList(params System.Object[] _objs) {
		if (null == _m_wSelectTabView) return;
		// Re-applies the master-only rule for the review button after the member refresh, unless
		// no tab has been selected yet.
		ALUGUICommon.setGameObjEnable(wnd.btnApplyReview, WCGSingleton<WCGGuildMgr>.instance.guild.guildPost == EWCGGuildPost.MASTER);
	}

	//监听公会信息更新
	private void _onGuildInfoUpdate(params System.Object[] _objs) {
		// Redraws the whole guild section, including red dots and sign state.
		_showGuildInfo();
	}
}
