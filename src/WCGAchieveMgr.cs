/*
 * Keeps every enabled achievement in a singleton, indexed both in one list and by achievement
 * type, and turns server messages into state changes and UI callbacks. Reference data is loaded in
 * _initData, which RetAchieveList runs before it applies the server list. That reply must
 * therefore arrive before onStepChg or onCounterChg can find any achievement. Each step change
 * fires the state and receive callbacks, unlocks the matching Google achievement when an id is
 * set, and submits the type's point total to its leaderboard. clear drops the lists, the message
 * listener and all callbacks.
 */
using System;
using System.Collections.Generic;

public class WCGAchieveMgr : WCGSingleton<WCGAchieveMgr> {
    List<WCGAchieveInfo> _m_allAchieveList;
    /// <summary>
    /// Holds the same objects as _m_allAchieveList, grouped by type, so a change made through one
    /// collection is visible through the other.
    /// </summary>
    Dictionary<EWCGAchieveType, List<WCGAchieveInfo>> _m_mapTypeToInfos;

    /// <summary>成就状态改变(红点)</summary>
    Action _m_acStateChg;
    /// <summary>计数器变化</summary>
    Action<long> _m_acCounterChg;

    /// <summary>成就领取状态变化</summary>
    Action _m_acReceiveChg;

    public WCGAchieveMgr() {
        _m_allAchieveList = new List<WCGAchieveInfo>();
        _m_mapTypeToInfos = new Dictionary<EWCGAchieveType, List<WCGAchieveInfo>>();

        _m_acStateChg = null;
        _m_acCounterChg = null;
        _m_acReceiveChg = null;
    }

    public List<WCGAchieveInfo> getInfosByType(EWCGAchieveType _type) {
        // Returns null, not an empty list, for a type that has no enabled achievements.
        if (_m_mapTypeToInfos == null || !_m_mapTypeToInfos.ContainsKey(_type)) {
            return null;
        }

        return _m_mapTypeToInfos[_type];
    }

    /// <summary>成就状态改变(红点)</summary>
    public Action AcStateChg {
        get { return _m_acStateChg; }
        set { _m_acStateChg = value; }
    }

    /// <summary>计数器变化</summary>
    public Action<long> AcCounterChg {
        get { return _m_acCounterChg; }
        set { _m_acCounterChg = value; }
    }

    /// <summary>成就领取状态变化</summary>
    public Action AcReceiveChg {
        get { return _m_acReceiveChg; }
        set { _m_acReceiveChg = value; }
    }

    /// <summary>策划数据初始化</summary>
    void _initData() {
        // Existing entries are discarded, so every achievement restarts from its constructor
        // state: first step, counter 0, nothing received.
        if (_m_allAchieveList == null) {
            _m_allAchieveList = new List<WCGAchieveInfo>();
        }else {
            _m_allAchieveList.Clear();
        }

        if (_m_mapTypeToInfos == null) {
            _m_mapTypeToInfos = new Dictionary<EWCGAchieveType, List<WCGAchieveInfo>>();
        }else {
            _m_mapTypeToInfos.Clear();
        }

        WCGAchieveRefObj tRefObj = null;
        WCGAchieveInfo tAchieveInfo = null;
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.achieveMap.refList.Count; i++) {
            tRefObj = WCGSingleton<WCGRefCoreMgr>.instance.achieveMap.refList[i];
            // Null or disabled reference entries are skipped here with continue, unlike steps,
            // where the first disabled one ends the list.
            if (tRefObj == null || !tRefObj.is_enable) {
                continue;
            }

            tAchieveInfo = new WCGAchieveInfo(tRefObj);
            _m_allAchieveList.Add(tAchieveInfo);
            if (!_m_mapTypeToInfos.ContainsKey(tRefObj.type)) {
                _m_mapTypeToInfos.Add(tRefObj.type, new List<WCGAchieveInfo>());
            }

            _m_mapTypeToInfos[tRefObj.type].Add(tAchieveInfo);
        }

        //监听玩家属性改变
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
	}

    //***********************************************************发送信息

    /// <summary>请求所有的成就信息</summary>
    public void ReqAchieveData() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_016_ActivityOp.make_011_ReqAchieveData());
    }

    public void RetAchieveList(List<Common.Common_AchieveInfo> _list) {
        // This reset runs before the null check, so even a null list returns every achievement to
        // its initial state.
        _initData();
        if(_list == null) {
            return;
        }

        // Each entry goes through onStepChg, so every entry fires the callbacks and submits a
        // leaderboard score once.
        for (int j = 0; j < _list.Count; j++) {
            onStepChg(_list[j]);
        }
    }


    /// <summary>修改计数器数据</summary>
    public void onCounterChg(long _achieveId, long _counter) {
        WCGAchieveInfo tAchieve = getAchimentInfo(_achieveId);
        if (tAchieve == null) {
            return;
        }
        tAchieve.SetCounter(_counter);
        // Counter changes are reported through the state callback.
        if (_m_acStateChg != null) {
            _m_acStateChg();
        }
    }

    /// <summary>修改成就阶段数据</summary>
    public void onStepChg(Common.Common_AchieveInfo _info) {
        WCGAchieveInfo tAchieve = getAchimentInfo(_info.getAchieveId());
        if (tAchieve == null) {
            return;
        }

        tAchieve.SetData(_info);
        if (_m_acStateChg != null) {
            _m_acStateChg();
        }

        if (_m_acReceiveChg != null) {
            _m_acReceiveChg();
        }

        // When the server marks the current step done, that step's Google achievement id is
        // unlocked.
        if (_info.getCurServerDoneState()) {
            //完成判定， unlockGoogleAchievements
            
            WCGAchieveStepRefObj tStepRef = tAchieve.AchieveRef.getActivityStep(_info.getCurStep());
            if(tStepRef != null && !string.IsNullOrEmpty(tStepRef.google_achievement_id)) {
                //同步谷歌
                WCGSingleton<WCGSDKAPIGoogleGameServersMgr>.instance.unlockGoogleAchievements(tStepRef.google_achievement_id);
            }
        } else {
            WCGAchieveStepInfo tStepInfo = null;
            int tDataStepId = _info.getCurStep();
            List<WCGAchieveStepInfo> tAchieveStepInfoList = tAchieve.StepInfoList;
            WCGAchieveStepInfo tAchieveStepInfo = null;
            // Otherwise, the last step whose id is below the server step is treated as finished,
            // which relies on the steps being in ascending order. Example: with steps 1, 2, 3 and
            // server step 3 not done, step 2's id is unlocked. With server step 1 no earlier step
            // is found and nothing is unlocked.
            for(int i = 0; i < tAchieveStepInfoList.Count; i++) {
                tAchieveStepInfo = tAchieveStepInfoList[i];
                if(tAchieveStepInfo.StepId < tDataStepId) {
                    tStepInfo = tAchieveStepInfo;
                } else {
                    break;
                }
            }

            if (tStepInfo != null && !string.IsNullOrEmpty(tStepInfo.GetGoogleAchievementId())) {
                //同步谷歌
                WCGSingleton<WCGSDKAPIGoogleGameServersMgr>.instance.unlockGoogleAchievements(tStepInfo.GetGoogleAchievementId());
            }
        }

        EWCGAchieveType tType = tAchieve.AchieveRef.type;
        // The leaderboard is sent the total points for this achievement's type.
        string googleLeaderboardId =  GoogleLeaderboardConfig.GetGoogleLeaderboardId(tType);
        int achievePoint = getAchievePoint(tType);
        WCGSingleton<WCGSDKAPIGoogleGameServersMgr>.instance.submitScoreGoogleLeaderboards(googleLeaderboardId, achievePoint.ToString());
    }

    /// <summary>领取奖励</summary>
    public void ReqFetchReward(long _achieveId, int _stepId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_016_ActivityOp.make_013_ReqAchieveDone(_achieveId, _stepId));
    }

    public WCGAchieveInfo getAchimentInfo(long _achieveId) {
        WCGAchieveInfo tTeInfo = null;
        // This is a linear search by id. Null slots are skipped, and an unknown id returns null,
        // which the callers treat as a no-op.
        for(int i = 0; i < _m_allAchieveList.Count; i++) {
            tTeInfo = _m_allAchieveList[i];
            if (tTeInfo == null) {
                continue;
            }
            if(tTeInfo.Id == _achieveId) {
                return tTeInfo;
            }
        }
        return null;
    }

    /// <summary>玩家属性改变时通知成就状态改变</summary>
    void _onPlayerInfoChg(params object[] _objs) {
        if (_m_acStateChg != null) {
            _m_acStateChg();
        }
    }

    /// <summary>红点数量</summary>
    public int getAchievementRedTipNum() {
        int tNum = 0;
        // Returns 0 while the achievement feature is locked, whatever state the achievements are
        // in.
        if (!WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(EWCGLockFuncType.ACHIEVEMENT)) {
            return tNum;
        }

        WCGAchieveInfo tInfo = null;
        for(int i = 0; i < _m_allAchieveList.Count; i++) {
            tInfo = _m_allAchieveList[i];
            if (tInfo.isNeedShowRedTip()) {
                tNum ++;
            }
        }
        return tNum;
    }

    /// <summary>某一类型的数量</summary>
    public int getAchievementRedTipNum(EWCGAchieveType _type) {
        if(_m_allAchieveList == null) {
            return 0;
        }
        int tNum = 0;
        // Counts for one type without the feature-unlock check that the overload above applies.
        for (int i = 0; i < _m_allAchieveList.Count; i++) {
            if(_m_allAchieveList[i] == null) {
                continue;
            }
            if (_m_allAchieveList[i].AchieveRef.type == _type && _m_allAchieveList[i].isNeedShowRedTip()) {
                tNum++;
            }
        }
        return tNum;
    }

    /// <summary>某一类型的成就点</summary>
    public int getAchievePoint(EWCGAchieveType _type) {
        if (_m_allAchieveList == null) {
            return 0;
        }
        int tPoint = 0;
        for (int i = 0; i < _m_allAchieveList.Count; i++) {
            if (_m_allAchieveList[i] == null) {
                continue;
            }
            if (_m_allAchieveList[i].AchieveRef.type == _type) {
                // Each achievement adds the value of WCGAchieveInfo.getAchievePoint, which is 0
                // when it has no current step.
                tPoint += _m_allAchieveList[i].getAchievePoint();
            }
        }
        return tPoint;
    }

    /// <summary>所有的得到的成就点</summary>
    public int getAllAchievePoint() {
        if (_m_allAchieveList == null) {
            return 0;
        }
        int tPoint = 0;
        for (int i = 0; i < _m_allAchieveList.Count; i++) {
            if (_m_allAchieveList[i] == null) {
                continue;
            }
            tPoint += _m_allAchieveList[i].getAchievePoint();
        }
        return tPoint;
    }

    public void clear() {
        // After this, callbacks must be assigned again and RetAchieveList must run again before
        // any lookup finds an achievement.
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
        if (_m_allAchieveList != null) {
            _m_allAchieveList.Clear();
        }

        if(_m_mapTypeToInfos != null) {
            _m_mapTypeToInfos.Clear();
        }

        _m_acStateChg = null;
        _m_acCounterChg = null;
        _m_acReceiveChg = null;

    }
}
