/*
 * Drives one summon-stone slot. SetData stores a state record, and RefreshState compares its state
 * with the cached one, swaps the visible state group, queues an animator change and reloads icon,
 * name and total time when the stone id changes. While the slot is shown, a task that re-queues
 * itself each frame calls RefreshUnlockingCDAndAKeyOpenCost, which rewrites the countdown and cost
 * labels only when their values change. When the countdown reaches zero, it asks the manager to
 * reload and runs RefreshState again. A click opens the stone, shows a tip or queues the detail
 * window, depending on the state.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndSummonStoneItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSummonStoneItem>
{
    private WCGGuiWndTexture _m_wIcon;

    /// <summary>
    /// Record from the stone manager; it is null until SetData, and each refresh method returns
    /// early while it is null.
    /// </summary>
    private SummonStoneStateInfo _m_trStateInfo;
    private EWCGSummonStoneState _m_curState;
    private int _m_curStoneId;

    private long _m_remainSecond;
    private long _m_remainMinute;

    private int _m_remainAKeyOpenCostNum;

    public WCGGGUIWndSummonStoneItem(WCGGGUIMonoSummonStoneItem _wnd)
        : base(_wnd) { }

    public SummonStoneStateInfo StateInfo { get { return _m_trStateInfo; } }

    protected override void _onDiscard()
    {
        if (_m_wIcon != null)
        {
            _m_wIcon.discard();
        }
        _m_wIcon = null;
    }

    protected override void _onReset()
    {
        if (_m_wIcon != null)
        {
            _m_wIcon.discardTexture();
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onShowWnd()
    {
        // Each show queues a task that re-queues itself every frame until isShow turns false, so
        // the countdown ticks only while the slot is visible.
        ALMonoTaskMgr.instance.addNextFrameTask(new WCGSummonStoneUnlockingMonoTask(this));
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        if (wnd.imgIcon != null)
        {
            _m_wIcon = new WCGGuiWndTexture(wnd.imgIcon);
        }

        // None and -1 mark "nothing shown yet", so the first refresh sees a difference and writes
        // every label.
        _m_trStateInfo = null;
        _m_curState = EWCGSummonStoneState.None;
        _m_curStoneId = 0;
        _m_remainSecond = -1;
        _m_remainMinute = -1;
        _m_remainAKeyOpenCostNum = -1;

        ALUGUICommon.combineBtnClick(wnd.btnClick, OnClickShowDetailWnd);
    }

    public void SetData(SummonStoneStateInfo _info)
    {
        if (wnd == null)
        {
            return;
        }

        // _refreshShow indexes this list without a null check, so the record is not stored while
        // the list is missing.
        if (wnd.stateToGoListInfoList == null)
        {
            return;
        }

        _m_trStateInfo = _info;

        RefreshState();
    }

    public void RefreshState()
    {
        if (_m_trStateInfo == null)
        {
            return;
        }
        EWCGSummonStoneState newState = _m_trStateInfo.GetState();

        // 状态跟刷新时间相关，状态不变时，不刷新，优化性能
        if (_m_curState == newState)
        {
            return;
        }

        _checkAnimState(newState);
        _m_curState = newState;
        _refreshShow(_m_curState);

        // 判断是否更改了召唤石的数据
        if (_m_curStoneId != _m_trStateInfo.SummonStoneId)
        {
            _m_curStoneId = _m_trStateInfo.SummonStoneId;

            WCGSummonRefObj _refObj = WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef(_m_curStoneId);
            if (_refObj == null)
            {
                // A missing reference row returns here, before the countdown refresh below.
                return;
            }

            if (_m_wIcon != null)
            {
                _m_wIcon.setTexture(_refObj.icon);
            }
            ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_refObj.name));
            // Whole hours by integer division: unlock_times 5400 gives 1.
            ALUGUICommon.setLabelTxt(wnd.txtTotalUnlockTime, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*hour_word"), _refObj.unlock_times / 3600));
        }

        RefreshUnlockingCDAndAKeyOpenCost();
    }

    /// <summary>
    /// Maps WAIT_UNLOCK, UNLOCKING, WAIT_OPEN and PAUSE to animator values 1 to 4, deferred by one
    /// frame. Other states leave the animator as it is.
    /// </summary>
    private void _checkAnimState(EWCGSummonStoneState _newState)
    {
        if (_newState == EWCGSummonStoneState.WAIT_UNLOCK)
        {
            ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() => { _playAnim(1); }));
        }
        else if (_newState == EWCGSummonStoneState.UNLOCKING)
        {
            ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() => { _playAnim(2); }));
        }
        else if (_newState == EWCGSummonStoneState.WAIT_OPEN)
        {
            ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() => { _playAnim(3); }));
        }
        else if (_newState == EWCGSummonStoneState.PAUSE)
        {
            ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() => { _playAnim(4); }));
        }
    }

    private void _playAnim(int _value)
    {
        if (wnd == null || wnd.animState == null)
        {
            return;
        }

        wnd.animState.SetInteger("state", _value);
    }

    private void _refreshShow(EWCGSummonStoneState _state)
    {
        if (_m_trStateInfo == null)
        {
            return;
        }

        // Hides every group whose state differs. If several entries match, only the last one's
        // index is kept and enabled, and a state with no entry leaves all groups hidden.
        int _showIndex = -1;
        for (int i = 0; i < wnd.stateToGoListInfoList.Count; i++)
        {
            if (wnd.stateToGoListInfoList[i] == null)
            {
                continue;
            }

            if (wnd.stateToGoListInfoList[i].state == _state)
            {
                _showIndex = i;
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.stateToGoListInfoList[i].goShowList, false);
            }
        }
        if (_showIndex != -1)
        {
            ALUGUICommon.setGameObjEnable(wnd.stateToGoListInfoList[_showIndex].goShowList, true);
        }
    }

    public void RefreshUnlockingCDAndAKeyOpenCost()
    {
        if (_m_trStateInfo == null)
        {
            return;
        }
        if (_m_curState != EWCGSummonStoneState.UNLOCKING && _m_curState != EWCGSummonStoneState.PAUSE)
        {
            return;
        }

        long _newSec = _m_trStateInfo.GetRemainUnlockingCD();
        // The new value is stored before the zero check, so the reload request fires once when the
        // countdown hits zero, not on every later frame that still reads zero.
        if (_m_remainSecond != _newSec)
        {
            _m_remainSecond = _newSec;
            if (_m_remainSecond == 0)
            {
                // 由 开启中 变成 等待开启 状态的时候，刷新一下数据
                WCGSingleton<SummonStoneMgr>.instance.ReqRefreshAll();
                // RefreshState re-reads the state, and the return skips the cost update for this
                // pass.
                RefreshState();
                return;
            }
            else if (_m_remainSecond > 3600)
            {
                // Above 3600 seconds, the label changes only with the whole-minute count: 7265 and
                // 7264 both give minute 121, so the second frame writes nothing.
                if (_m_remainSecond / 60 != _m_remainMinute)
                {
                    _m_remainMinute = _m_remainSecond / 60;
                    ALUGUICommon.setLabelTxt(wnd.txtUnlockingCD, LANRARIATimeUtil.SecondsToTime_Two(_m_remainSecond));
                }
            }
            else
            {
                ALUGUICommon.setLabelTxt(wnd.txtUnlockingCD, LANRARIATimeUtil.SecondsToTime_Two(_m_remainSecond));
            }
        }

        int _akeynum = _m_trStateInfo.GetAKeyOpenCostNum();
        if (_akeynum == _m_remainAKeyOpenCostNum)
        {
            return;
        }
        _m_remainAKeyOpenCostNum = _akeynum;
        ALUGUICommon.setLabelTxt(wnd.txtAKeyOpenCostNum, _m_remainAKeyOpenCostNum.ToString());
    }

    public void OnClickShowDetailWnd(GameObject go)
    {
        // WAIT_OPEN requests opening this slot position, EMPTY shows a tip, and any other state
        // queues the detail window node with the current record.
        if (_m_trStateInfo.GetState() == EWCGSummonStoneState.WAIT_OPEN)
        {
            WCGSingleton<SummonStoneMgr>.instance.ReqOpenSummon(_m_trStateInfo.Pos);
        }
        else if (_m_trStateInfo.GetState() == EWCGSummonStoneState.EMPTY)
        {
            // 召唤石栏位为空
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_getway_tip"));
        }
        else
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueSummonStoneDetailNode(_m_trStateInfo));
        }
    }

}

/// <summary>
/// Per-frame poller: deal refreshes the item's countdown and re-queues itself, and it stops once
/// the item is null or hidden. A later show queues a fresh task.
/// </summary>
public class WCGSummonStoneUnlockingMonoTask : _IALBaseMonoTask
{
    private WCGGGUIWndSummonStoneItem _m_wItem;

    public WCGSummonStoneUnlockingMonoTask(WCGGGUIWndSummonStoneItem _item)
    {
        _m_wItem = _item;
    }

    public void deal()
    {
        if (_m_wItem == null || !_m_wItem.isShow)
        {
            return;
        }

        _m_wItem.RefreshUnlockingCDAndAKeyOpenCost();

        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}
