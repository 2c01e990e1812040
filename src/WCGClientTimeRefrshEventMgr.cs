/*
 * Tracks two daily reward states on the client: a ladder grade reward and a first-win level
 * reward. Each state is filled by SetData from a server reply, which stores a countdown in seconds
 * and the server time in seconds when the reply arrived. The singleton manager's Check methods
 * compare elapsed server time with that countdown and send a fresh request once it has passed. Its
 * Ret methods store successful replies and then fire the matching change callback. Fetch requests
 * send the stored grade or level, and the fetch replies either update local state or show a tip.
 */
using System;
using UnityEngine;
using ZALSALIO.p003_NormalOp;
using OBLANOR.p003_NormalOp;
using Common;

public class TimeRefreshDailyGradeRewardStateInfo{
	private bool					isFetch;
	private int						gradeId;
	/// <summary>
	/// 刷新CD，单位s
	/// </summary>
	private long    				resetCD ;
	/// <summary>
	/// 刷新CD开始时间,单位s
	/// </summary>
	private long    				resetBeginTime ;

	/// <summary>
	/// Defaults make CanFetch false until data arrives. Because both timer fields start at zero,
	/// NeedRefresh is true as soon as server seconds exceed zero, so the first check sends a
	/// request.
	/// </summary>
	public TimeRefreshDailyGradeRewardStateInfo(){
		isFetch = true;
		gradeId = -1;

		resetCD = 0;
		resetBeginTime = 0;
	}

	public int GradeId {
		get {
			return gradeId;
		}
	}

	/// <summary>
	/// True only when the reward is not yet fetched, the grade is positive, and the grade's
	/// reference entry exists with a nonzero daily_reward_id.
	/// </summary>
	public bool CanFetch(){
		if (!isFetch && gradeId>0) {
			var gradeInfo = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef (gradeId);
            return (gradeInfo != null) && (gradeInfo.daily_reward_id != 0);
		}
		return false;
	}

	public void SetData(ZALSALIO_003_023_RetDailyLadderGradeReward _msg){
		// Only a value of 1 counts as fetched; any other value means not fetched.
		isFetch = _msg.getIsFetch() == 1;

		gradeId = _msg.getGrade ();

		resetCD = _msg.getLeftSeconds();

		// Dividing by 1000 puts the start time in the same seconds unit as resetCD.
		resetBeginTime = WCGFpsAndPingMgr.instance.serverTimeTag / 1000;
	}

	/// <summary>
	/// 是否重置
	/// </summary>
	/// <returns><c>true</c>, if reset was needed, <c>false</c> otherwise.</returns>
	public bool NeedRefresh(){
		// The comparison is strict. For example, with resetCD 60 and resetBeginTime 1000, server
		// second 1060 gives 60 < 60, which is false, while 1061 gives true.
		return resetCD < WCGFpsAndPingMgr.instance.serverTimeTag / 1000 - resetBeginTime ;
	}

	public void ChgState(bool _isFetch){
		isFetch = _isFetch;
	}
}

public class TimeRefreshDailyFirstWinStateInfo
{
	private EWCGDailyFirstWinState	_m_eState;
	private long					_m_lLevel;
	/// <summary>
	/// 刷新CD，单位s
	/// </summary>
	private long    				resetCD ;
	/// <summary>
	/// 刷新CD开始时间,单位s
	/// </summary>
	private long    				resetBeginTime ;
	
	public TimeRefreshDailyFirstWinStateInfo() {
		_m_eState = EWCGDailyFirstWinState.NONE;
		_m_lLevel = 0;
		
		resetCD = 0;
		resetBeginTime = 0;
	}

	public EWCGDailyFirstWinState State {
		get {
			return _m_eState;
		}
		set {
			_m_eState = value;
		}
	}

	public long Level {
		get {
			return _m_lLevel;
		}
	}
	
	public void SetData(ZALSALIO_003_025_RetDailyMatchFirstWinLvlReward _msg){
        _m_eState = (EWCGDailyFirstWinState)_msg.getState();	
		_m_lLevel = _msg.getFinishLvl ();				
		resetCD = _msg.getLeftSeconds();		
		resetBeginTime = WCGFpsAndPingMgr.instance.serverTimeTag / 1000;
	}
	
	/// <summary>
	/// 是否重置
	/// </summary>
	/// <returns><c>true</c>, if reset was needed, <c>false</c> otherwise.</returns>
	public bool NeedRefresh(){
		// Only the REWARDED state can expire; in any other state this stays false whatever the
		// elapsed time.
		return _m_eState == EWCGDailyFirstWinState.REWARDED
		   && resetCD < WCGFpsAndPingMgr.instance.serverTimeTag / 1000 - resetBeginTime;
	}
}

public class WCGClientTimeRefrshEventMgr  : WCGSingleton<WCGClientTimeRefrshEventMgr> {
    private TimeRefreshDailyGradeRewardStateInfo _m_dailyGradeRewardInfo;
    private TimeRefreshDailyFirstWinStateInfo _m_dailyFirstWinInfo;

    public Action AcGradeRewardChg;
    public Action AcFirstWinRewardChg;

    public WCGClientTimeRefrshEventMgr() {
        Init();
    }

    public TimeRefreshDailyGradeRewardStateInfo DailyGradeRewardInfo {
        get {
            return _m_dailyGradeRewardInfo;
        }
    }

    public TimeRefreshDailyFirstWinStateInfo DailyFirstWinInfo {
        get {
            return _m_dailyFirstWinInfo;
        }
    }
	
    /// <summary>
    /// Calling this again replaces both state objects and clears both callbacks, so existing
    /// subscribers are dropped.
    /// </summary>
    public void Init() {
        _m_dailyGradeRewardInfo = new TimeRefreshDailyGradeRewardStateInfo();
		_m_dailyFirstWinInfo = new TimeRefreshDailyFirstWinStateInfo();
		
		AcGradeRewardChg = null;
		AcFirstWinRewardChg = null;
    }

	public void CheckNeedRefreshDailyGradeRewardInfo() {
		// Only a successful reply's SetData restarts the timer, so each call made before that
		// reply arrives sends another request.
		if (_m_dailyGradeRewardInfo != null && _m_dailyGradeRewardInfo.NeedRefresh ()) {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_023_ReqDailyLadderGradeReward());
		}
	}

	public void RetRefreshDailyGradeRewardInfo(ZALSALIO_003_023_RetDailyLadderGradeReward _msg) {
		// A nonzero error code leaves the stored state unchanged and fires no callback.
		if (_msg.getErrCode () == 0) {
			_m_dailyGradeRewardInfo.SetData (_msg);

			if( AcGradeRewardChg != null ){
				AcGradeRewardChg();
			}
		}
	}
	
	public void CheckNeedResetDailyFirstWinInfo() {
		if (_m_dailyFirstWinInfo != null && _m_dailyFirstWinInfo.NeedRefresh ()) {
			WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_025_ReqDailyMatchFirstWinLvlReward() );
		}
	}
	
	public void RetRefreshDailyFirstWinInfo(ZALSALIO_003_025_RetDailyMatchFirstWinLvlReward _msg) {
        if (_msg.getErrCode() == 0) {
            _m_dailyFirstWinInfo.SetData(_msg);

            if (AcFirstWinRewardChg != null) {
                AcFirstWinRewardChg();
            }
        }
        else {
            Debug.LogError("Refresh Daily First Win Reward Fail,err == " + _msg.getErrCode());
        }
	}

    public void ReqFetchDailyGradeReward()
    {

        OBLANOR_003_024_ReqFetchDailyLadderGradeReward _msg = WCGGSWriter_003_PlayerOp.make_024_ReqFetchDailyLadderGradeReward();
        // Sends -1 if no grade reply has been stored yet.
        _msg.setGrade(_m_dailyGradeRewardInfo.GradeId);

        WCGGSClientListener.sendMsgByLog(_msg);
    }

    public void RetFetchDailyGradeReward(ZALSALIO_003_024_RetFetchDailyLadderGradeReward _msg)
    {
        if (_msg.getErrCode() == 0)
        {
            // Marks the reward as fetched locally without asking the server again, so CanFetch
            // turns false before the callback runs.
            _m_dailyGradeRewardInfo.ChgState(true);

            if (AcGradeRewardChg != null)
            {
                AcGradeRewardChg();
            }
        }
        else if (_msg.getErrCode() == 2601) {
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*daily_grade_reward_has_fetched"));
		}else {
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*daily_grade_reward_data_chg"));
		}
    }
    
	public void ReqFetchDailyFirstWinReward() {
		// Only the FINISHED state sends a request; every other state returns silently.
		if( DailyFirstWinInfo.State != EWCGDailyFirstWinState.FINISHED ) {
			return;
		}
		
        OBLANOR_003_026_ReqFetchDailyMatchFirstWinLvlReward _msg = WCGGSWriter_003_PlayerOp.make_026_ReqFetchDailyMatchFirstWinLvlReward();
        _msg.setLvl(_m_dailyFirstWinInfo.Level);
        WCGGSClientListener.sendMsgByLog(_msg);
    }
    
	public void RetFetchDailyFirstWinReward(ZALSALIO_003_026_RetFetchDailyMatchFirstWinLvlReward _msg)
    {
        // On success neither the state nor any callback changes here.
        if (_msg.getErrCode() == 0)
        {
            // do nothing!
        }
        else if (_msg.getErrCode() == 2701) {
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*daily_first_win_reward_has_fetched"));
		}else {
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*daily_first_win_reward_data_chg"));
		}
    }
}
