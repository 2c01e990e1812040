/*
 * Tracks one timed activity: its reference data, show and join windows in milliseconds, its
 * enabled steps, the current step and a counter. init must run once after construction, because it
 * computes the windows and builds the step list that the update, counter and reward methods walk.
 * Server data then arrives through onUpdataActivity, onSetCounter and setServerState. isCanShow,
 * isCanJoin and isNeedShowRedTip combine the time windows with the current step's own checks.
 * Setting isRead to true sends a read request through the activity manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGActivityInfo {
	// 活动个体ID
	private long _m_lActivityId;
	// 当前阶段数
	private int _m_iCurStep;
	// 关联计数器的值
	private long _m_lCurCounter;

	// 活动显示开始时间点
	private long _m_lStartShowTimeTag;
	// 活动显示结束时间点
	private long _m_lEndShowTimeTag;
	// 活动开始时间点
	private long _m_lStartJoinTimeTag;
	// 活动结束时间点
	private long _m_lEndJoinTimeTag;
	// 是否忽略时间配置
	private bool _m_bIs_ignore_time_cfg;

	/// <summary>
	/// These hold the join window as DateTime values, used only for the displayed date range; the
	/// millisecond tags drive the time checks.
	/// </summary>
	private DateTime _m_dtStartJoin;
	private DateTime _m_dtEndJoin;


	/// <summary>活动所有阶段变量</summary>
	private List<WCGActivityStepInfo> _m_lStepList;

	// 参考数据
	private WCGActivityRefObj _m_rActivityRef;
	/// <summary>当前阶段信息</summary>
	private WCGActivityStepInfo _m_asiStepInfo;
	/// <summary>标记本期活动已被读取数据了</summary>
	private bool _m_bIsRead;

	public WCGActivityInfo(WCGActivityRefObj _activityRef) {
		_m_lActivityId = _activityRef.id;

		_m_rActivityRef = _activityRef;

		_m_lCurCounter = 0;
	}

	//活动个体ID
	public long id {
		get { return _m_lActivityId; }
	}

	//当前阶段数
	public int step {
		get { return _m_iCurStep; }
	}

	//关联计数器的值
	public long counter {
		get { return _m_lCurCounter; }
	}

	/// <summary>当前阶段完成次数</summary>
	public int curStepDoneTimes {
		get { return this._m_asiStepInfo != null ? this._m_asiStepInfo.doneTimes : 0; }
	}

	//参考数据
	public WCGActivityRefObj activityRef {
		get { return _m_rActivityRef; }
	}

	//活动所有阶段变量
	public List<WCGActivityStepInfo> stepList {
		get { return _m_lStepList; }
	}

	/// <summary>当前阶段信息</summary>
	public WCGActivityStepInfo curStepInfo {
		get { return _m_asiStepInfo; }
	}

    public EWCGActivityType activityType {
        get { return _m_rActivityRef != null ? _m_rActivityRef.activity_type : EWCGActivityType.NONE; }
    }

    /// <summary>计算结束时间点毫秒(WebSvr)</summary>
    private long _calcuEndTime(long _startTime, int _day) {
		// Example: a start at 08:00 on day D maps to noon of day D+1, 28 hours later, so _day 3
		// gives noon of day D+4. Times are taken in whatever basis FromUTC returns.
		DateTime tStartTime = LANRARIATimeUtil.FromUTC(_startTime);
		System.DateTime tTransferTime = new DateTime(tStartTime.Year, tStartTime.Month, tStartTime.Day, 12, 0, 0);
		// DateTime is immutable, so the result is assigned back to move to noon of the next day.
		tTransferTime = tTransferTime.AddDays(1);
		long tDeltaTime = (long)tTransferTime.Subtract(tStartTime).TotalMilliseconds;
		return _startTime + tDeltaTime + _day * 86400000L;
	}


	// ==============================================================================
	public bool isRead {
		get {
			return _m_bIsRead;
		}

		// Only a real change goes further; setting the same value sends nothing.
		set {
			if (_m_bIsRead == value) {
				return;
			}

            bool tOldValue = _m_bIsRead;

			_m_bIsRead = value;

			// Only a change to true sends a read request; a change back to false stays local.
			if (_m_bIsRead) {
				WCGSingleton<WCGActivityMgr>.instance.reqReadActivityData(_m_lActivityId);
			}

			WCGCommon.UnityEditorLog(EWCGLogType.ERROR, "活动数据IsNew状态改变, 从[" + tOldValue + "]变为[" + _m_bIsRead + "]");
		}
	}

	public bool refreshNeedTip {
		get {
			return _m_rActivityRef != null && activityRef.refresh_need_tip;
		}
	}

	/// <summary>初始化配置信息</summary>
	public void init() {
		if (_m_rActivityRef == null) {
			return;
		}

		// If any of the four time strings is missing, every time check passes, and the millisecond
		// tags and join dates keep their default zero values.
		_m_bIs_ignore_time_cfg = string.IsNullOrEmpty(_m_rActivityRef.show_time_start) || string.IsNullOrEmpty(_m_rActivityRef.show_time_end)
			|| string.IsNullOrEmpty(_m_rActivityRef.join_time_start) || string.IsNullOrEmpty(_m_rActivityRef.join_time_end);

		if (!_m_bIs_ignore_time_cfg) {
            // Creation time is multiplied by 1000 so it shares the millisecond scale of the other
            // tags.
            long tCreateTimeSec = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.CREATE_TIME] * 1000L;

            // A start of "-1" makes the window relative to account creation, and the end string is
            // then parsed as a day count; a non-integer end throws from int.Parse.
            if(_m_rActivityRef.show_time_start.Equals("-1")) {
                _m_lStartShowTimeTag = tCreateTimeSec;
                _m_lEndShowTimeTag = _calcuEndTime(_m_lStartShowTimeTag, int.Parse(_m_rActivityRef.show_time_end));
            } else {
                // Absolute strings are parsed with Convert.ToDateTime, read as local time, and
                // converted to milliseconds since the Unix epoch.
                _m_lStartShowTimeTag = (long)Convert.ToDateTime(_m_rActivityRef.show_time_start).ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds;
                _m_lEndShowTimeTag = (long)Convert.ToDateTime(_m_rActivityRef.show_time_end).ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds;
            }


            if(_m_rActivityRef.join_time_start.Equals("-1")) {
                _m_lStartJoinTimeTag = tCreateTimeSec;
                _m_lEndJoinTimeTag = _calcuEndTime(_m_lStartJoinTimeTag, int.Parse(_m_rActivityRef.join_time_end));

                _m_dtStartJoin = LANRARIATimeUtil.FromUTC(tCreateTimeSec);
                _m_dtEndJoin = LANRARIATimeUtil.FromUTC(_m_lEndJoinTimeTag);
            }else {
                // 活动开始时间
                _m_dtStartJoin = Convert.ToDateTime(_m_rActivityRef.join_time_start);
                // 活动结束时间
                _m_dtEndJoin = Convert.ToDateTime(_m_rActivityRef.join_time_end);
                _m_lStartJoinTimeTag = (long)_m_dtStartJoin.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds;
                _m_lEndJoinTimeTag = (long)_m_dtEndJoin.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds;
            }
		}

        // Activities without refresh_need_tip start as read, so they never raise the unread red
        // tip.
        _m_bIsRead = !_m_rActivityRef.refresh_need_tip;

		_m_lStepList = new List<WCGActivityStepInfo>();
		WCGActivityStep tStepRef = null;
		// As with achievements, the first null or disabled step ends the list.
		for (var j = 0; j < _m_rActivityRef.step_list.Count; j++) {
			tStepRef = _m_rActivityRef.step_list[j];
			if (tStepRef == null || !tStepRef.is_enable) {
				break;
			}

			_m_lStepList.Add(new WCGActivityStepInfo(this, tStepRef));
		}

		// With no enabled steps the current step stays null, and _isValid later reports the
		// activity as invalid.
		if (_m_lStepList.Count == 0) {
			return;
		}

		_m_asiStepInfo = _m_lStepList[0];
		_m_iCurStep = _m_asiStepInfo.step;

		refreshAllStepData();
	}

	/// <summary>刷新当前系列步骤数据</summary>
	public void refreshAllStepData() {
		if (_m_lStepList == null) {
			return;
		}
		// 步骤重新判定条件
		for (int j = 0; j < _m_lStepList.Count; j++) {
			_m_lStepList[j].refreshState();
		}
	}

	/// <summary>通过step查找子步骤对象</summary>
	private WCGActivityStepInfo _getStepInfo(int _step) {
		WCGActivityStepInfo tAsiObj = null;
		for (var j = 0; j < _m_lStepList.Count; j++) {
			tAsiObj = _m_lStepList[j];
			if (tAsiObj.step == _step) {
				return tAsiObj;
			}
		}
		return null;
	}

	/// <summary>外部数据修改活动信息</summary>
	public void onUpdataActivity(Common.Common_ActivityInfo _data) {
		_m_iCurStep = _data.getCurStep();
		_m_lCurCounter = _data.getCurCounter();
        _m_bIsRead = _data.getIsReaded();

		//更新所有子步骤数据
		WCGActivityStepInfo tIterInfo = null;
		// Example with server step 2: step 1 gets its full can_complete_times and is marked done,
		// step 2 becomes current with the server's done times and state, and step 3 is reset to 0
		// and not done. If no step matches, the previous current step object is kept.
		for (int i = 0; i < _m_lStepList.Count; i++) {
			tIterInfo = _m_lStepList[i];
			//当前客户端阶段高于服务器数据
			if (tIterInfo.step > _m_iCurStep) {
				tIterInfo.setStepInfo(0, false);
				continue;
			}

			if (tIterInfo.step < _m_iCurStep) {
				//这里会根据配置判定是否已经完成了，以最高完成次数和状态反馈完成
				tIterInfo.setStepInfo(tIterInfo.stepRef.can_complete_times, true);
				continue;
			}

			if (tIterInfo.step == _m_iCurStep) {
				_m_asiStepInfo = tIterInfo;
				// 设置活动完成服务器数据
				_m_asiStepInfo.setStepInfo(_data.getCurStepDoneTime(), _data.getCurServerDoneState());
			}

		}
	}

	/// <summary>馈赠活动完成计数器数据</summary>
	public bool onSetCounter(long _counter) {
		// An unchanged value returns false and refreshes nothing. Otherwise only steps up to the
		// current one are re-evaluated, and the loop stops at the first higher step.
		if (_m_lCurCounter == _counter) {
			return false;
		}

		_m_lCurCounter = _counter;

		WCGActivityStepInfo tIterInfo = null;
		for (int i = 0; i < _m_lStepList.Count; i++) {
			tIterInfo = _m_lStepList[i];
			if (tIterInfo.step > _m_iCurStep) {
				break;
			}

			tIterInfo.refreshState();
		}
		return true;
	}

	/// <summary>设置服务器状态 </summary>
	public bool setServerState(int _step, int _doneTimes, bool _serverDoneState) {
		// The update applies only when both the step and its done count match the current step;
		// otherwise nothing changes and false is returned.
		if (_m_iCurStep == _step && _m_asiStepInfo != null && _m_asiStepInfo.doneTimes == _doneTimes) {
			_m_asiStepInfo.setServerState(_serverDoneState);
			return true;
		} else {
			return false;
		}
	}

	public bool isActivityDone() {
		return _isAllReceiveReward();
	}

	private bool _isAllReceiveReward() {
		// An empty step list counts as all received; the list must already exist, so init has to
		// run first.
		for (var j = 0; j < _m_lStepList.Count; j++) {
			if (_m_lStepList[j].state != EWCGActivityState.RECEIVE) {
				return false;
			}
		}
		return true;
	}

	private bool _isValid() {
		if (_m_rActivityRef == null || !_m_rActivityRef.isEnable()) {
			return false;
		}

		if (_m_lStepList == null || _m_lStepList.Count == 0) {
			return false;
		}

		return true;
	}

	/// <summary>服务器时间是否满足本次活动显示条件</summary>
	private bool checkTimeIsShow(bool _log = false) {
		if (_m_bIs_ignore_time_cfg) {
			return true;
		}

		// Compares against the server time tag, not the device clock.
		if (WCGFpsAndPingMgr.instance.serverTimeTag < _m_lStartShowTimeTag || WCGFpsAndPingMgr.instance.serverTimeTag > _m_lEndShowTimeTag) {
			if (_log) {
				Debug.LogError("activityId:  " + _m_rActivityRef.id + "\t_m_lStartShowTimeTag: " + _m_lStartShowTimeTag + "\t_m_lEndShowTimeTag: " + _m_lEndShowTimeTag + "\tServer: " + WCGFpsAndPingMgr.instance.serverTimeTag);
			}
			return false;
		}
		return true;
	}

	/// <summary>服务器时间是否满足本次活动参加条件</summary>
	private bool _checkTimeIsJoin() {
		// Both ends are inclusive, and the ignore-time flag bypasses this check.
		if (_m_bIs_ignore_time_cfg) {
			return true;
		}
		if (WCGFpsAndPingMgr.instance.serverTimeTag < _m_lStartJoinTimeTag || WCGFpsAndPingMgr.instance.serverTimeTag > _m_lEndJoinTimeTag) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Checks run in this order: valid reference and steps, a set activity type, rewards not all
	/// received, then the show window. With _log, the first failing check is logged.
	/// </summary>
	public bool showBaseCondition(bool _log = false) {
		if (!_isValid()) {
			if (_log) {
				Debug.LogError("activityId:  " + activityRef.id + "\t\t_isValid:  " + _isValid());
			}
			return false;
		}

		if (activityRef.activity_type == EWCGActivityType.NONE) {
			if (_log) {
				Debug.LogError("activityId:  " + activityRef.id + "\t\tactivityRef.activity_type:  " + activityRef.activity_type);
			}
			return false;
		}

		if (_isAllReceiveReward()) {
			if (_log) {
				Debug.LogError("activityId:  " + activityRef.id + "\t\tis_in_activity_wnd:  " + _isAllReceiveReward());
			}
			return false;
		}

		if (!checkTimeIsShow(false)) {
			if (_log) {
				Debug.LogError("activityId:  " + activityRef.id + "\t\tcheckTimeIsShow:  " + checkTimeIsShow(false));
			}
			return false;
		}
		return true;
	}

	public bool joinBaseCondition() {
		if (!_checkTimeIsJoin()) {
			return false;
		}

		return true;
	}

	/// <summary>是否可以显示本活动</summary>
	public bool isCanShow() {
		if (!showBaseCondition(false)) {
			return false;
		}

		return _m_asiStepInfo != null && _m_asiStepInfo.isCanShow();
	}

	/// <summary>是否可以参加本活动</summary>
	public bool isCanJoin() {
		// Joining also fails once all rewards are received; after that the current step decides.
		if (!joinBaseCondition()) {
			return false;
		}

		if (_isAllReceiveReward()) {
			return false;
		}

		return _m_asiStepInfo != null && _m_asiStepInfo.isCanJoin();
	}

	public override string ToString() {
		string tStrCurStep = _m_asiStepInfo != null ? string.Format("当前的阶段信息: {0}", _m_asiStepInfo.ToString()) : string.Empty;

		string outStr = tStrCurStep;
		return outStr;
	}

	/// <summary>需要显示小红点</summary>
	public bool isNeedShowRedTip() {
		if (_m_rActivityRef == null || activityRef.activity_type == EWCGActivityType.NONE) {
			return false;
		}

		if (!isCanShow()) {
			return false;
		}

		// The unread tip needs refresh_need_tip, a not-yet-read flag and the ability to join.
		// Otherwise the current step's own tip counts, unless complete_not_need_tip is set.
		if (_m_rActivityRef.refresh_need_tip && !_m_bIsRead && isCanJoin()) {
			return true;
		}

		if (!_m_rActivityRef.complete_not_need_tip && _m_asiStepInfo != null && _m_asiStepInfo.isNeedShowRedTip()) {
			return true;
		}
		return false;
	}

	public string getActivityTime() {
		// Dates are formatted with ToShortDateString, so the format follows the current culture.
		return WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*activity_time", _m_dtStartJoin.ToShortDateString(), _m_dtEndJoin.ToShortDateString());
	}

	public long getRemainEndSec() {
		// Integer division truncates toward zero: 1,500 ms left gives 1, and an end that has
		// already passed gives a negative value.
		return (_m_lEndJoinTimeTag - WCGFpsAndPingMgr.instance.serverTimeTag) / 1000L;
	}

	public long getRemainStartSec() {
		return (_m_lStartJoinTimeTag - WCGFpsAndPingMgr.instance.serverTimeTag) / 1000L;
	}
    
}
