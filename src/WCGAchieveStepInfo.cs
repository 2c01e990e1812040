/*
 * Wraps one achievement step: its reference record, the reward items resolved from it, a received
 * flag set from server data, and a back reference to the owning achievement. The state is worked
 * out on each call from the received flag and the step's completion condition. Progress prefers
 * the owner's counter over a player-variable formula.
 */
using System.Collections.Generic;
using UnityEngine;


public class WCGAchieveStepInfo {
    // 成就个体ID
    long _m_lAchieveId;
    // 当前阶段数
    int _m_iStep;
    // 是否已领取
    bool _m_bIsReceived;

    WCGAchieveInfo _m_achieveInfo;
    // 根据step_id 读取的 ref, 避免多次读取
    WCGAchieveStepRefObj _m_ref;

    public List<ItemShowData> ItemShowList;

    public WCGAchieveStepInfo(WCGAchieveInfo _activity, WCGAchieveStepRefObj _stepRef) {
        _m_achieveInfo = _activity;

        _m_lAchieveId = _stepRef.id;
        _m_iStep = _stepRef.step;

        _m_ref = _stepRef;

        _m_bIsReceived = false;
        ItemShowList = new List<ItemShowData>();
        // Resolves the step's reward id into display items once, at construction.
        ItemShowData.findItemList(_m_ref.reward_id, ItemShowList);
	}


    /// <summary>阶段名称</summary>
    public string name {
        get {
            return _m_ref == null ? string.Empty : _m_ref.name;
        }
    }

    /// <summary>阶段描述</summary>
    public string desc {
        get {
            return _m_ref == null ? string.Empty : _m_ref.desc;
        }
    }

    public WCGAchieveStepRefObj stepRef {
        get { return _m_ref; }
    }

    /// <summary>成就个体ID</summary>
    public long AchieveId {
        get { return _m_lAchieveId; }
    }

    /// <summary>当前阶段数</summary>
    public int StepId {
        get { return _m_iStep; }
    }

    public List<string> args {
        get {
            if (_m_ref == null) {
                return null;
            }
            List<string> tArgs = _m_ref.args;

            if (tArgs == null) {
                return null;
            }

            for (int i = 0; i < tArgs.Count; i++) {
                // Only strings that begin with "*" or "#*" are translated; all others are returned
                // as stored.
                if (tArgs[i].StartsWith("*") || tArgs[i].StartsWith("#*")) {
                    tArgs[i] = WCGSingleton<WCGTextTranslate>.instance.getLanguage(tArgs[i]);
                }
            }

            return tArgs;
        }
    }


    /// <summary>获取阶段状态</summary>
    public EWCGActivityState GetState() {
        // The completion condition overrides the flag: an unmet condition gives UN_REACH even when
        // received, a met condition with the flag set gives RECEIVE, and a met condition without
        // it gives REACH.
        EWCGActivityState tState = EWCGActivityState.RECEIVE;
        if (!_m_bIsReceived) {
            tState = EWCGActivityState.REACH;
        }

        if(!WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_ref.complete_condition, null)){
            tState = EWCGActivityState.UN_REACH;
        }

        return tState;
    }

    public long GetProcessCur() {
        // A nonzero counter on the owning achievement is returned as is; a counter of 0 falls
        // through to the player-variable formula.
        if (_m_achieveInfo.Counter != 0) {
            return _m_achieveInfo.Counter;
        }

        if(_m_ref == null || _m_ref.process_cur_num == null) {
            return 0;
        }

        return WCGSingleton<WCGPlayerVariableDeal>.instance.CalculateVariableResult(WCGSingleton<WCGPlayerMgr>.instance.playerInfo, _m_ref.process_cur_num, null);
    }

    /// <summary>阶段完成数量</summary>
    public long GetProcessMax() {
        if (_m_ref == null || _m_ref.process_cur_num == null) {
            return 0;
        }

        return WCGSingleton<WCGPlayerVariableDeal>.instance.CalculateVariableResult(WCGSingleton<WCGPlayerMgr>.instance.playerInfo, _m_ref.process_max_num, null);
    }

    public string GetGoogleAchievementId() {
        if (_m_ref == null) {
            return string.Empty;
        }
        return _m_ref.google_achievement_id;
    }

    /// <summary>是否已经领取过</summary>
    public void setReceive(bool _isReceived) {
        _m_bIsReceived = _isReceived;
    }


    /// <summary>是否需要显示小红点</summary>
    public bool isNeedShowRedTip() {
        // Only a step that is reached but not yet received needs a red tip.
        return GetState() == EWCGActivityState.REACH;
    }

}
