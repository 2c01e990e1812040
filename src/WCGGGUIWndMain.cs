/*
 * Runs the main menu window as a singleton. After the mono loads, it wires the mode buttons and
 * builds unlock entries. Each show subscribes to season-info, new-task and daily-reward events,
 * starts a per-frame countdown task and requests fresh data, and each hide removes those
 * subscriptions and stops the task. Season info sets an end time in real seconds, and the frame
 * task shows the remaining time, hiding it once time runs out. Mode buttons ask the stage whether
 * a view may be entered before queueing it.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

public class WCGGGUIWndMain : _AWCGGGUIBasicWnd<WCGGGUIMonoMain>
{
    static WCGGGUIWndMain _g_instance = new WCGGGUIWndMain();
    /// <summary>
    /// Created during type initialization; the getter creates a new one only if the field has
    /// become null.
    /// </summary>
    public static WCGGGUIWndMain instance { get { if (null == _g_instance) { _g_instance = new WCGGGUIWndMain(); } return _g_instance; } }

    protected override string _monoAssetPath { get { return WCGGGUIMonoMain.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoMain.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    //成员列表
    List<WCGGGUIWndBaseUnlockFunction> _m_lUnlockList = null;

    public WCGGGUIWndMain() : base(EALUIWndLayer.NORMAL)
    {
        //nothing
    }

    //倒计时完成时间
    float _m_lCountDownDoneTime = 0;
    /// <summary>
    /// Last whole second written to the countdown label, so the text is rewritten only when the
    /// second changes.
    /// </summary>
    int _m_lShowTime = 0;
    //倒计时帧任务
    WCGMonoTaskFrameCall _m_ftFrameTask = null;

    protected override void _onShowWnd()
    {
        WCGSingleton<WCGSDKAPIPayMgr>.instance.checkPay();
        WinMsg.RegisterMsg(WinMsgType.ON_GET_SEASON_INFO, _onGetSeasonInfo);
        _initUpdateTask();

        WinMsg.RegisterMsg(WinMsgType.ON_NEW_TASK_NOTICE, _onNewTaskNotice);

        // Buttons are first set from cached state; the requests below answer through the
        // registered handlers.
        _refreshWindow();

        WCGSingleton<WCGSeasonMgr>.instance.reqSeasonInfo();
        WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.reqMatchOpenState();
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.CheckNeedRefreshDailyGradeRewardInfo();
        // Added on every show and removed on every hide, so the handler stays attached only while
        // the window is visible.
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.AcGradeRewardChg += this._RefreshDailyGradeRewardBtnState;
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_GET_SEASON_INFO, _onGetSeasonInfo);
        _discardUpdateTask();

        WinMsg.UnregisterMsg(WinMsgType.ON_NEW_TASK_NOTICE, _onNewTaskNotice);
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.AcGradeRewardChg -= this._RefreshDailyGradeRewardBtnState;
    }

    protected override void _onReset()
    {
        // Reset empties the list but keeps it; discard also drops the list.
        if(null != _m_lUnlockList)
            _m_lUnlockList.Clear();
    }

    protected override void _onDiscard()
    {
        if(null != _m_lUnlockList)
            _m_lUnlockList.Clear();
        _m_lUnlockList = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        ALUGUICommon.combineBtnClick(wnd.btnPVE, _onClickPVEBtn);
        ALUGUICommon.combineBtnClick(wnd.btnQualifying, _onClickQualifyingBtn);
        ALUGUICommon.combineBtnClick(wnd.equitableArenaBtn, _onClickEquitableArenaBtn);
        ALUGUICommon.combineBtnClick(wnd.btnArena, _onClickArenaBtn);
        ALUGUICommon.combineBtnClick(wnd.btnDailyGradeReward, _onClickDailyGradeRewardBtn);
        ALUGUICommon.combineBtnClick(wnd.btnPVENewChapterUnlock, _onClickPVENewChapterUnlock);

        _m_lUnlockList = new List<WCGGGUIWndBaseUnlockFunction>();
        if (null != wnd.unlockItemList)
        {
            //加载带解锁列表
            for (int i = 0; i < wnd.unlockItemList.Count; ++i)
            {
                // Null entries are logged and skipped, so the unlock list can be shorter than the
                // configured one.
                if (null == wnd.unlockItemList[i])
                {
                    Debug.LogError("列表里有错误配置,请查看WCGGGUIMonoMain的unlockItemList列表的配置");
                    continue;
                }
                _m_lUnlockList.Add(new WCGGGUIWndBaseUnlockFunction(wnd.unlockItemList[i]));
            }
        }
    }

    // 刷新当前窗口所有表现
    void _refreshWindow()
    {
        _RefreshDailyGradeRewardBtnState();
        _RefreshPVENewChapterUnlockBtnState();
    }

    // 刷新每日段位奖励按钮状态
    void _RefreshDailyGradeRewardBtnState()
    {
        this.ChgGradeRewardBtnView(WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyGradeRewardInfo.CanFetch());
    }

    void _RefreshPVENewChapterUnlockBtnState()
    {
        _AWCGRemarkInfo info = WCGSingleton<WCGRemarkSysMgr>.instance.getDataObj(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK);
        // The button is shown only when the remark has something new and the PVE manager reports a
        // new chapter; with no remark data it keeps its current state.
        if (null != info)
        {
            ChgPVENewChapterBtnView((info as PVELockClickRemarkInfo).HasNew && WCGSingleton<WCGPVEInfoMgr>.instance.hasNewchapter());
        }
    }


    //赛季信息回调
    void _onGetSeasonInfo(params object[] objs)
    {
        // objs[1] is remaining seconds and must be a boxed long for this cast. Example: 3600
        // received at realtime 10.2 gives an end time of 3610.2. Until this arrives, the end time
        // is 0 and the countdown stays hidden.
        _m_lCountDownDoneTime = (long)objs[1] + Time.realtimeSinceStartup;
    }

    void _discardUpdateTask()
    {
        if (null != _m_ftFrameTask)
            _m_ftFrameTask.discard();

        _m_ftFrameTask = null;
    }

    void _initUpdateTask()
    {
        // Any earlier task is dropped first, so repeated shows keep a single countdown task.
        _discardUpdateTask();

        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onTimerUpdate);
    }

    void _onTimerUpdate()
    {
        remainTimeChange(_m_lCountDownDoneTime - Time.realtimeSinceStartup);
    }

    void _onNewTaskNotice(params object[] objs)
    {
        WCGSingleton<WCGUINoticeMgr>.instance.addDealer(new WCGNoticeDealer_NewTaskShow());
    }

    #region 点击事件
    void _onClickEquitableArenaBtn(GameObject _go)
    {
        // Each mode button asks WCGGStageMain whether the view may be entered and does nothing
        // when it may not.
        if (!_checkClickEnable(EWCGUIViewType.EQUITABLE_ARENA))
            return;

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.EQUITABLE_ARENA));
    }


    void _onClickQualifyingBtn(GameObject _go)
    {
        if (!_checkClickEnable(EWCGUIViewType.QUALIFYING))
            return;

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.QUALIFYING));
    }

    void _onClickArenaBtn(GameObject _go)
    {
        // Like the other mode buttons, the arena button is gated by _checkClickEnable.
        if (!_checkClickEnable(EWCGUIViewType.ARENA_FIGHT))
            return;

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.ARENA_FIGHT));
    }

    void _onClickDailyGradeRewardBtn(GameObject _go)
    {
        // Not gated; the request goes straight to the manager, and the button state is updated
        // through the AcGradeRewardChg event.
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.ReqFetchDailyGradeReward();
    }

    void _onClickPVEBtn(GameObject _go)
    {
        if (!_checkClickEnable(EWCGUIViewType.PVE_BATTLE))
            return;

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.PVE_BATTLE));
    }

    void _onClickPVENewChapterUnlock(GameObject _go)
    {
        // Marks the new-chapter hint as clicked and hides its button before taking the normal PVE
        // path, which still applies the entry check.
        _AWCGRemarkInfo info = WCGSingleton<WCGRemarkSysMgr>.instance.getDataObj(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK);
        if (null != info)
        {
            (info as PVELockClickRemarkInfo).SetClickNew();
        }
        this.ChgPVENewChapterBtnView(false);
        this._onClickPVEBtn(null);
    }
    #endregion

    #region 显示控制
    // 倒计时显示处理
    void remainTimeChange(float _leftTime)
    {
        if (null != wnd)
        {
            // Zero or less hides the timer by scaling its rect to 0.
            if (_leftTime <= 0)
            {
                ALUGUICommon.setUIObjScale(wnd.rectTime, 0);
                return;
            }

            // Truncates to whole seconds; for example, 3597.3 left shows 3597, and the label is
            // not touched again until 3596.
            int showTime = (int)_leftTime;
            if (showTime == _m_lShowTime)
                return;

            _m_lShowTime = showTime;
            ALUGUICommon.setUIObjScale(wnd.rectTime, 1);
            ALUGUICommon.setLabelTxt(wnd.txtTime, LANRARIATimeUtil.SecondsToTime_Two(_m_lShowTime));
        }
    }

    public void ChgPVENewChapterBtnView(bool _show)
    {
        if (null == wnd)
            return;
        ALUGUICommon.setGameObjEnable(wnd.btnPVENewChapterUnlock, _show);
    }

    public void ChgGradeRewardBtnView(bool _show)
    {
        if (null == wnd)
            return;
        ALUGUICommon.setGameObjEnable(wnd.btnDailyGradeReward, _show);
    }

    public void chgEmailBindingView(bool _show)
    {
        if (null == wnd)
            return;

        Debug.LogError("客户端相关代码已经不再使用");
    }
    #endregion

    #region 界面切换
    private bool _checkClickEnable(EWCGUIViewType _wndType)
    {
        return WCGGStageMain.instance.judgeViewEnterEnable(_wndType);
    }
    #endregion
}
