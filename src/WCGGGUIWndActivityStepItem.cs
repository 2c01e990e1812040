/*
 * Drives one step row of an activity. refreshWindow copies a step's texts, state flags, rewards
 * and resource costs into the view, and the three buttons pass clicks on to that step. Optional
 * reward and cost sub-grids are created in _onWndInitDone when their mono parts exist, and they
 * follow the row through show, reset and discard. The static CompareTo gives the sort order for
 * rows by state and step number.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndActivityStepItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoActivityStepItem>
{
    private WCGGGUIWndTaskRewardGrid _m_wRewardGrid;

    private WCGGGUIWndCommonPlayerResGrid _m_wCostResGrid;

    private WCGActivityStepInfo _m_asiActivityStep;

    public WCGGGUIWndActivityStepItem(WCGGGUIMonoActivityStepItem _wnd):base(_wnd)
    {
    }

    public WCGActivityStepInfo activityStep
    {
        get
        {
            return _m_asiActivityStep;
        }
    }

    protected override void _onShowWnd()
    {
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.showWnd();
        }
        if (_m_wCostResGrid != null)
        {
            _m_wCostResGrid.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.resetWnd();
        }
        if (_m_wCostResGrid != null)
        {
            _m_wCostResGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.discard();
        }
        _m_wRewardGrid = null;
        if (_m_wCostResGrid != null)
        {
            _m_wCostResGrid.discard();
        }
        _m_wCostResGrid = null;
        _m_asiActivityStep = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // Handlers read _m_asiActivityStep at click time, so they act on whatever step the last
        // refreshWindow set.
        ALUGUICommon.combineBtnClick(wnd.getRewardBtn, _onClickGetRewardBtn);
        ALUGUICommon.combineBtnClick(wnd.goToBtn, _onClickGoToBtn);
        ALUGUICommon.combineBtnClick(wnd.lockBtn, _onClickLockBtn);
        // Each sub-grid exists only when its mono part is set, which is why every later use checks
        // it for null.
        if (wnd.monoRewardGrid != null)
        {
            _m_wRewardGrid = new WCGGGUIWndTaskRewardGrid(wnd.monoRewardGrid);
        }
        if (wnd.monoPlayerResCostGrid != null)
        {
            _m_wCostResGrid = new WCGGGUIWndCommonPlayerResGrid(wnd.monoPlayerResCostGrid);
        }
    }

    public void refreshWindow(WCGActivityStepInfo _stepInfo)
    {
        // Stored before the null check, so a null step also clears what the buttons act on.
        _m_asiActivityStep = _stepInfo;
        if (wnd == null || _stepInfo == null)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtName, _stepInfo.name);
        ALUGUICommon.setLabelTxt(wnd.txtDesc, _stepInfo.desc);
        // The remaining completion count is passed as the argument of the translated text.
        ALUGUICommon.setLabelTxt(wnd.txtLeftCanCompleteTimes, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*activity_join_num", new object[] { _stepInfo.LeftCanCompleteTimes }));

        // Each indicator is tied to one state, so at most one is on; a state outside these four
        // leaves all of them off.
        ALUGUICommon.setGameObjEnable(wnd.canGetReward, _stepInfo.state == EWCGActivityState.REACH);
        ALUGUICommon.setGameObjEnable(wnd.gotRewardDone, _stepInfo.state == EWCGActivityState.RECEIVE);
        ALUGUICommon.setGameObjEnable(wnd.noComplete, _stepInfo.state == EWCGActivityState.UN_REACH);
        ALUGUICommon.setGameObjEnable(wnd.canNotJoin, _stepInfo.state == EWCGActivityState.CAN_NOT_JOIN);

        if (_m_wRewardGrid != null)
        {
            // The first argument tells the grid whether the reward was already received.
            _m_wRewardGrid.setItemList(_stepInfo.state == EWCGActivityState.RECEIVE, _stepInfo.itemShowList.ToArray());
        }
        if (_m_wCostResGrid != null)
        {
            _m_wCostResGrid.refreshWidnow(_stepInfo.stepRef.res_cost_list);
        }
    }

    private void _onClickGetRewardBtn(GameObject _go)
    {
        if (_m_asiActivityStep == null)
        {
            return;
        }
        _m_asiActivityStep.dealGetReward();
    }

    private void _onClickGoToBtn(GameObject _go)
    {
        if (_m_asiActivityStep == null)
        {
            return;
        }
        _m_asiActivityStep.dealGoTo();
    }

    private void _onClickLockBtn(GameObject _go)
    {
        if (_m_asiActivityStep == null)
        {
            return;
        }
        // A tip appears only when the step's config has a lock_tip, and that key is passed through
        // translation before display.
        if (_m_asiActivityStep.stepRef == null || string.IsNullOrEmpty(_m_asiActivityStep.stepRef.lock_tip))
        {
            return;
        }
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_asiActivityStep.stepRef.lock_tip));
    }

    public static int CompareTo(WCGGGUIWndActivityStepItem _src, WCGGGUIWndActivityStepItem _other)
    {
        // bool.CompareTo puts false before true, so received steps sort last. The second key swaps
        // its operands, so reachable steps sort first, and ties fall back to ascending step.
        // Example: step 3 REACH, step 1 UN_REACH and step 2 RECEIVE sort as 3, 1, 2.
        int _result = (_src.activityStep.state == EWCGActivityState.RECEIVE).CompareTo(_other.activityStep.state == EWCGActivityState.RECEIVE);
        if (_result == 0)
        {
            _result = (_other.activityStep.state == EWCGActivityState.REACH).CompareTo(_src.activityStep.state == EWCGActivityState.REACH);

            if (_result == 0)
            {
                _result = _src.activityStep.step.CompareTo(_other.activityStep.step);
            }
        }
        return _result;
    }
}
