/*
 * Drives one activity entry view from the activity info looked up by id at construction. It sets
 * the status markers, the time and condition text, the remaining completions, the per-step display
 * groups, a progress label and slider, a reward grid and a cost grid. Child wrappers for the URL
 * buttons and both grids are built when the view initialises; they are shown and reset with the
 * parent and discarded with it. While shown, the entry refreshes on player parameter changes and
 * on server messages for its own activity id, and its buttons forward reward claims and go-to
 * requests to the current step.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndActivityItemWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoActivityItemWnd>
{
    /// <summary>
    /// Resolved only in the constructor and may be null if the activity manager has no entry; in
    /// that case refresh draws nothing or hides the view.
    /// </summary>
    private WCGActivityInfo _m_aiActivity = null;
    private List<WCCGGGUIWndActivityItemURLBtn> _m_lUrlButtonList = null;
    /// <summary>
    /// 活动条件任务奖励列表
    /// </summary>
    private WCGGGUIWndTaskRewardGrid _m_wRewardGrid = null;
    /// <summary>
    /// 活动条件任务消耗列表
    /// </summary>
    private WCGGGUIWndCommonPlayerResGrid _m_wCostResGrid = null;

    public WCGActivityInfo activity {
        get {
            return _m_aiActivity;
        }
    }   

    /// <summary>
    /// Looks the activity up by the id configured on the view.
    /// </summary>
    public WCGGGUIWndActivityItemWnd(WCGGGUIMonoActivityItemWnd _wnd) : base(_wnd)
    {
        _m_aiActivity = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(wnd.activityId);
    }
    /// <summary>
    /// Prefers the given id and falls back to the view's own id when the manager has no activity
    /// for it.
    /// </summary>
    public WCGGGUIWndActivityItemWnd(WCGGGUIMonoActivityItemWnd _wnd,long _activityId) : base(_wnd)
    {
        _m_aiActivity = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(_activityId);
        if (null == _m_aiActivity)
        {
            _m_aiActivity = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(wnd.activityId);
        }
    }

    protected override void _onShowWnd() {
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerInfoChg);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_SERVER_STATE_CHG, this._onActivityServerStateChg);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, this._onActivityUpdate);
        if(null != _m_lUrlButtonList)
        {
            for(int i = 0;i<_m_lUrlButtonList.Count;i++)
            {
                _m_lUrlButtonList[i].showWnd();
            }
        }
        if (null != _m_wRewardGrid) {
            _m_wRewardGrid.showWnd();
        }
        if (null != _m_wCostResGrid) {
            _m_wCostResGrid.showWnd();
        }
    }
    protected override void _onHideWnd() {
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerInfoChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_SERVER_STATE_CHG, this._onActivityServerStateChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, this._onActivityUpdate);
    }
    /// <summary>
    /// Resets each URL button wrapper and empties the list; the wrappers are not discarded here.
    /// </summary>
    protected override void _onReset() {
        if (null != _m_lUrlButtonList)
        {
            WCCGGGUIWndActivityItemURLBtn wnd = null;
            for (int i = 0; i < _m_lUrlButtonList.Count; ++i)
            {
                wnd = _m_lUrlButtonList[i];
                if (null == wnd)
                {
                    continue;
                }
                wnd.resetWnd();
            }
            _m_lUrlButtonList.Clear();
        }
        if (null != _m_wRewardGrid) {
            _m_wRewardGrid.resetWnd();
        }
        if (null != _m_wCostResGrid) {
            _m_wCostResGrid.resetWnd();
        }
    }
    protected override void _onDiscard() {
        if (null != _m_lUrlButtonList)
        {
            WCCGGGUIWndActivityItemURLBtn wnd = null;
            for (int i = 0; i < _m_lUrlButtonList.Count; ++i)
            {
                wnd = _m_lUrlButtonList[i];
                if (null == wnd)
                {
                    continue;
                }
                wnd.discard();
            }
            _m_lUrlButtonList.Clear();
            _m_lUrlButtonList = null;
        }
        if (null != _m_wRewardGrid) {
            _m_wRewardGrid.discard();
        }
        _m_wRewardGrid = null;
        if (null != _m_wCostResGrid) {
            _m_wCostResGrid.discard();
        }
        _m_wCostResGrid = null;
    }
    /// <summary>
    /// Null entries in the view's URL button list are skipped, so wrapper positions can differ from
    /// positions in the view list.
    /// </summary>
    protected override void _onWndInitDone() {
        if (null == wnd) { return; }
        ALUGUICommon.combineBtnClick(wnd.getRewardBtn,this._onClickGetRewardBtn);
        ALUGUICommon.combineBtnClick(wnd.goToBtn, this._onClickGoToBtn);
        _m_lUrlButtonList = new List<WCCGGGUIWndActivityItemURLBtn>();
        if (null != wnd.urlBtnList)
        {
            WCCGGGUIMonoActivityItemURLBtn urlBtn = null;
            for (int i = 0; i < wnd.urlBtnList.Count; ++i)
            {
                urlBtn = wnd.urlBtnList[i];
                if (null == urlBtn)
                {
                    continue;
                }
                _m_lUrlButtonList.Add(new WCCGGGUIWndActivityItemURLBtn(urlBtn));
            }
        }
        if (null != wnd.taskRewardGrid) {
            _m_wRewardGrid = new WCGGGUIWndTaskRewardGrid(wnd.taskRewardGrid);
        }
        if (null != wnd.monoPlayerResCostGrid) {
            _m_wCostResGrid = new WCGGGUIWndCommonPlayerResGrid(wnd.monoPlayerResCostGrid);
        }
    }

    /// <summary>
    /// Renders the current step. With no activity or no current step, nothing is drawn, and the
    /// view is hidden only when _isHideWhenComplete is true; all event handlers pass false.
    /// </summary>
    public void refresh(bool _isHideWhenComplete)
    {
        if (null == wnd) { return; }
        if (null == _m_aiActivity || null == _m_aiActivity.curStepInfo)
        {
            if(_isHideWhenComplete == true)
            {
                hideWnd();
            }
            return;
        }
        // At most one of the four status markers is enabled, and a state outside these four leaves
        // all of them off.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.canGetReward, _m_aiActivity.curStepInfo.state == EWCGActivityState.REACH);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.gotRewardDone, _m_aiActivity.curStepInfo.state == EWCGActivityState.RECEIVE);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.noComplete, _m_aiActivity.curStepInfo.state == EWCGActivityState.UN_REACH);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.canNotJoin, _m_aiActivity.curStepInfo.state == EWCGActivityState.CAN_NOT_JOIN);
        ALUGUICommon.setLabelTxt(wnd.txtActivityTime, _m_aiActivity.getActivityTime());
        ALUGUICommon.setLabelTxt(wnd.txtCurStepConditon, _m_aiActivity.curStepInfo.desc);
        // 活动参与次数
        ALUGUICommon.setLabelTxt(wnd.txtLeftCanCompleteTimes, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*activity_join_num", _m_aiActivity.curStepInfo.LeftCanCompleteTimes));
        WCGActivityStepShow stepShowList = null;
        // Every group whose step differs from the current step is disabled, and a matching group
        // is kept only if the step can be shown. If several groups share the step, the last one is
        // chosen and earlier matches are left as they were.
        for (int i = 0;i<wnd.stepShowGoList.Count;i++)
        {
            if(null == wnd.stepShowGoList[i])
            {
                continue;
            }
            if (wnd.stepShowGoList[i].step != _m_aiActivity.curStepInfo.step)
            {
                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.stepShowGoList[i].showList, false);
                continue;
            }
            if (!_m_aiActivity.curStepInfo.isCanShow())
            {
                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.stepShowGoList[i].showList, false);
                continue;
            }
            stepShowList = wnd.stepShowGoList[i];
        }
        if (null != stepShowList)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(stepShowList.showList, true);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.noneShowGoList, false);
        }
        else
        {
            //如果这个都没得显示，就显示空的
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.noneShowGoList, true);
        }
        // processKey is formatted with cur as argument 0 and max as argument 1; for example, cur 3
        // and max 10 fill the slider to 0.3.
        float cur = _m_aiActivity.curStepInfo.GetProcessCur();
        float max = _m_aiActivity.curStepInfo.GetProcessMax();
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.processText, string.Format(wnd.processKey,cur,max));
        GarvaFen.ALUGUICommon.setSliderScale(wnd.parocessSld, cur/max);

        // URL buttons are shown again on every refresh; this loop needs the list created during
        // view initialisation.
        for (int i =0;i<_m_lUrlButtonList.Count;i++)
        {
            _m_lUrlButtonList[i].showWnd();
        }

        if (null != _m_wRewardGrid) {
            // The reward grid receives whether the rewards were already received, along with an
            // array copy of the step's item list.
            _m_wRewardGrid.setItemList(_m_aiActivity.curStepInfo.state == EWCGActivityState.RECEIVE, _m_aiActivity.curStepInfo.itemShowList.ToArray());
        }
        if (null != _m_wCostResGrid) {
            _m_wCostResGrid.refreshWidnow(_m_aiActivity.curStepInfo.stepRef.res_cost_list);
        }
    }

    /// <summary>
    /// The claim logic lives in the step info; the button only forwards the request when a current
    /// step exists.
    /// </summary>
    private void _onClickGetRewardBtn(GameObject _go) {
        if (null == _m_aiActivity || null == _m_aiActivity.curStepInfo)
        {
            return;
        }
        _m_aiActivity.curStepInfo.dealGetReward();
    }
    private void _onClickGoToBtn(GameObject _go) {
        if (null == _m_aiActivity || null == _m_aiActivity.curStepInfo)
        {
            return;
        }
        _m_aiActivity.curStepInfo.dealGoTo();
    }


    /// <summary>
    /// Player changes are not filtered by activity, so every shown entry re-renders.
    /// </summary>
    private void _onPlayerInfoChg(params object[] _objs)
    {
        refresh(false);
    }
    private void _onActivityServerStateChg(params object[] _objs)
    {
        // Only messages carrying this activity's id trigger a refresh; the id is unboxed directly
        // as a long.
        if (null == _m_aiActivity || _m_aiActivity.id != (long)(_objs[0]))
        {
            return;
        }
        refresh(false);
    }
    private void _onActivityUpdate(params object[] _objs)
    {
        if (null == _m_aiActivity || _m_aiActivity.id != (long)(_objs[0]))
        {
            return;
        }
        refresh(false);
    }

}
