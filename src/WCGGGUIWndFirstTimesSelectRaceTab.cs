/*
 * A race tab in a first-time race selection toggle group. On init it builds a reward grid from the
 * race's reward card list, showing each card with count 1. setSelected plays a select,
 * random-select or deselect animation whose speed is scaled to a requested stay time.
 * _m_lSerialize is incremented on init, on discard and on every animated setSelected. The
 * done-callback task receives its value at scheduling time plus a getter for the live value.
 * Clicks on the tab are forwarded to clickSelectDelegate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndFirstTimesSelectRaceTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoFirstTimesSelectRaceTab>
{
    public Action<WCGGGUIWndFirstTimesSelectRaceTab> clickSelectDelegate = null;
    private WCGGGUIWndCommonItemGrid _m_wRewardItemGrid = null;

    private long _m_lSerialize = 0;

    public WCGGGUIWndFirstTimesSelectRaceTab(WCGGGUIMonoFirstTimesSelectRaceTab _wnd) : base(_wnd)
    {
    }
    public long raceId
    {
        get
        {
            return wnd != null ? wnd.raceId : 0;
        }
    }

    protected override void _onShowWnd()
    {
        base._onShowWnd();

        if(_m_wRewardItemGrid != null)
        {
            _m_wRewardItemGrid.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
        base._onHideWnd();
    }

    protected override void _onReset()
    {
        base._onReset();

        if (_m_wRewardItemGrid != null)
        {
            _m_wRewardItemGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        base._onDiscard();

        clickSelectDelegate = null;

        ++_m_lSerialize;
    }

    protected override void _onWndInitDone()
    {
        base._onWndInitDone();

        if(wnd.monoItemGrid != null)
        {
            _m_wRewardItemGrid = new WCGGGUIWndCommonItemGrid(wnd.monoItemGrid);

            _showRewardItems();
        }

        ++_m_lSerialize;
    }

    public void setSelected(bool _isOn, float _staytime, bool _isRandom, Action _onDoneAction = null)
    {
        if(wnd == null)
        {
            return;
        }

        // Without an Animation component the done action runs at once, so callers waiting on it
        // still continue.
        if (wnd.anim == null)
        {
            if(_onDoneAction != null)
            {
                _onDoneAction();
            }
            return;
        }
        
        ++_m_lSerialize;

        EWCGSelectRaceTabAnim selectType = EWCGSelectRaceTabAnim.DIS_SELECT;
        if (_isOn)
        {
            selectType = _isRandom ? EWCGSelectRaceTabAnim.RANDOM_SELECT : EWCGSelectRaceTabAnim.SELECT_DONE;
        }

        EWCGSelectRaceTabAnimData animData = wnd.getAnimData(selectType);
        // If there is no anim data for the chosen type, the method returns without running the
        // done action.
        if(animData == null)
        {
            return;
        }
        // Speed stretches the clip to fit the stay time. For example, a 2-second clip with a
        // 0.5-second stay plays at speed 4. A stay at or below 0.0001, or at least as long as the
        // clip, plays at speed 1.
        if(_staytime <= 0.0001f || _staytime >= animData.durationTime)
        {
            wnd.anim[animData.animName].speed = 1;
        }
        else
        {
            wnd.anim[animData.animName].speed = animData.durationTime / _staytime;
        }

        wnd.anim.Play(animData.animName, PlayMode.StopAll);

        if (_onDoneAction != null)
        {
            // The task gets an abort check (window gone or hidden), the serial at this moment, the
            // clip's unscaled durationTime even when the speed was raised, and a getter for the
            // current serial.
            ALMonoTaskMgr.instance.addMonoTask(new WCGMonoCommonDoneAnimTask(() =>
            {
                return wnd == null || !isShow;
            }, _m_lSerialize, animData.durationTime, ()=> 
            {
                return _m_lSerialize;
            }, _onDoneAction));
        }
    }

    protected override void _onClickSelectButton(GameObject _go)
    {
        if(clickSelectDelegate != null)
        {
            clickSelectDelegate(this);
        }
    }

    private void _showRewardItems()
    {
        if(wnd == null)
        {
            return;
        }

        WCGRaceRefObj raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(wnd.raceId);
        if (raceRef == null)
        {
            return;
        }

        List<WCGItemShowInfo> items = new List<WCGItemShowInfo>();


        WCGSOUniformRefObj itemRef = null;
        // Reward ids with no uniform ref are skipped, so the grid can show fewer items than the
        // list holds.
        for (int i = 0; i < raceRef.reward_card_show_list.Count; ++i)
        {
            itemRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(raceRef.reward_card_show_list[i]);
            if(itemRef == null)
            {
                continue;
            }

            items.Add(new WCGItemShowInfo(new ItemData(itemRef, 1), null));
        }

        if(_m_wRewardItemGrid != null)
        {
            _m_wRewardItemGrid.showItemList(items.ToArray());
        }
    }
}
