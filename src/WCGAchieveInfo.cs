/*
 * Holds one achievement's runtime state: its reference data, the enabled step objects built from
 * it, the current step and a counter. The manager creates it from reference data and then pushes
 * server data in through SetData, SetCounter and SetReceive. Each step object keeps a back
 * reference to this object so it can read the counter. Red-tip and point queries are answered from
 * the current step's state.
 */
using System.Collections.Generic;

public class WCGAchieveInfo {
    // 成就个体ID
    long _m_lId;
    // 当前阶段数
    int _m_iCurStepId;
    // 当前阶段数信息
    WCGAchieveStepInfo _m_curStepInfo;
    // 关联计数器的值
    long _m_lCurCounter;

    // 参考数据
    WCGAchieveRefObj _m_ref;
    // 所有阶段
    List<WCGAchieveStepInfo> _m_lStepList;

    public WCGAchieveInfo(WCGAchieveRefObj _activityRef) {
		
        _m_lId = _activityRef.id;

        _m_ref = _activityRef;

        _m_lCurCounter = 0;
        _m_lStepList = new List<WCGAchieveStepInfo>();
        WCGAchieveStepRefObj tSStepRef = null;
        // Steps are taken in reference order, and the loop stops at the first null or disabled
        // step, so any enabled steps after it are dropped, not skipped.
        for (int i = 0; i < _m_ref.step_list.Count; i++) {
            tSStepRef = _m_ref.step_list[i];
            if (tSStepRef == null || !tSStepRef.is_enable) {
                break;
            }

            _m_lStepList.Add(new WCGAchieveStepInfo(this, tSStepRef));
        }

        // With no enabled steps the current step stays null and its id stays 0; isNeedShowRedTip
        // then returns false and getAchievePoint returns 0.
        if (_m_lStepList.Count == 0) {
            return;
        }

        _m_curStepInfo = _m_lStepList[0];
        _m_iCurStepId = _m_curStepInfo.StepId;
    }

    //成就个体ID
    public long Id {
        get { return _m_lId; }
    }

    //当前阶段数
    public int CurStepId {
        get { return _m_iCurStepId; }
    }

    //当前阶段数信息
    public WCGAchieveStepInfo CurStepInfo {
        get { return _m_curStepInfo; }
    }

    //关联计数器的值
    public long Counter {
        get { return _m_lCurCounter; }
    }

    public WCGAchieveRefObj AchieveRef {
        get { return _m_ref; }
    }

    public List<WCGAchieveStepInfo> StepInfoList {
        get { return _m_lStepList; }
    }

    /// <summary>通过step查找子步骤对象</summary>
    WCGAchieveStepInfo _getStepInfo(int _step) {
        WCGAchieveStepInfo tAsiObj = null;
        for (int i = 0; i < _m_lStepList.Count; i++) {
            tAsiObj = _m_lStepList[i];
            if (tAsiObj.StepId == _step) {
                return tAsiObj;
            }
        }
        return null;
    }


    /// <summary>外部数据修改成就信息</summary>
    public void SetData(Common.Common_AchieveInfo _data) {
        _m_iCurStepId = _data.getCurStep();
        _m_lCurCounter = _data.getCurCounter();
        WCGAchieveStepInfo tIterInfo = null;
        // Walks the steps in list order up to the server's step, gives each one the server done
        // flag, and leaves the last step walked as current. Example: with steps 1, 2, 3 and server
        // step 2, steps 1 and 2 are marked and step 2 becomes current. If the server step is below
        // the first step, the id changes but the current step object does not.
        for (int i = 0; i < _m_lStepList.Count;i++) {
            tIterInfo = _m_lStepList[i];
            if (tIterInfo.StepId > _m_iCurStepId) {
                break;
            }

            tIterInfo.setReceive(_data.getCurServerDoneState());
            _m_curStepInfo = tIterInfo;
        }
    }

    /// <summary>外部数据修改计数器数值</summary>
    public void SetCounter(long _counter) {
        _m_lCurCounter = _counter;
    }


    /// <summary>玩家是否已领取成就奖励</summary>
    public void SetReceive(int _stepId, bool _isReceive) {
        WCGAchieveStepInfo tAsiObj = _getStepInfo(_stepId);
        if (tAsiObj == null) {
            return;
        }
        tAsiObj.setReceive(_isReceive);
    }


    /// <summary>玩家所有阶段的奖励是否全都领取</summary>
    public bool IsAllReceiveReward() {
        // An empty step list counts as all received and returns true.
        for (int i = 0; i < _m_lStepList.Count; i++) {
            if (_m_lStepList[i].GetState() != EWCGActivityState.RECEIVE) {
                return false;
            }
        }
        return true;
    }


    /// <summary>需要显示小红点</summary>
    public bool isNeedShowRedTip() {
        if (_m_curStepInfo == null) {
            return false;
        }

        return _m_curStepInfo.isNeedShowRedTip();
    }


    /// <summary>计算获取到的成就点</summary>
    public int getAchievePoint() {
        if (_m_lStepList == null || _m_curStepInfo == null) {
            return 0;
        }

        // Example: with total_point 30 and cur_point 10, this gives 40 once the current step is
        // received and 30 before that.
        if (_m_curStepInfo.GetState() == EWCGActivityState.RECEIVE) {
            return _m_curStepInfo.stepRef.total_point + _m_curStepInfo.stepRef.cur_point;
        } else {
            return _m_curStepInfo.stepRef.total_point;
        }
    }
}
