/*
 * Carries out auto-battle trigger actions by handing each trigger to a dealer registered under its
 * EWCGABTriggerType. Dealers are stored in an array with one slot per enum value, the same layout
 * the condition manager uses. Two dealers write the auto battle's indexed values, one schedules a
 * delayed timer callback, and one logs text. Written values add a fixed Value to a variable
 * computed by WCGABVariableDeal, with the variable cast to int.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 类功能：大招处理器管理
/// </summary>
public class WCGABTriggerDealerMgr : WCGSingleton<WCGABTriggerDealerMgr>
{
    /// <summary>
    /// Indexed by (int)EWCGABTriggerType. A slot stays null until its dealer is registered.
    /// </summary>
    private ABTriggerDealer[] dealerList;

    public WCGABTriggerDealerMgr()
    {
        dealerList = new ABTriggerDealer[System.Enum.GetValues(typeof(EWCGABTriggerType)).Length];
        RegDealer(new ABSetIndexValueDealer());
        RegDealer(new ABChgIndexValueDealer());
        RegDealer(new ABStartTimerDealer());
        RegDealer(new ABTriggerDealerPrint());
    }

    private void RegDealer(ABTriggerDealer _dealer)
    {
        if (null == _dealer)
        {
            return;
        }

        dealerList[(int)_dealer.TriggerType] = _dealer;
    }

    /// <summary>
    /// A null trigger is ignored. A type with no dealer logs an error and does nothing.
    /// </summary>
    public void dealTrigger(_AWCGBasicABTrigger _trigger, WCGAutoBattle _ab)
    {
        if (null == _trigger)
        {
            return;
        }
        ABTriggerDealer dealer = dealerList[(int)_trigger.triggerType];
        if (null == dealer)
        {
            Debug.LogError("ABTrigger处理器没有注册:" + _trigger.triggerType);
            return;
        }

        dealer.dealTrigger(_ab, _trigger);
    }

    /// <summary>
    /// Runs triggers in list order and skips null entries. Order matters because a change trigger
    /// reads the value an earlier set trigger may have written.
    /// </summary>
    public void dealTrigger(List<WCGABTriggerObj> _triggerList, WCGAutoBattle _ab)
    {
        if (null == _triggerList || _triggerList.Count <= 0)
        {
            return;
        }

        WCGABTriggerObj obj = null;
        for (int i = 0; i < _triggerList.Count; ++i)
        {
            obj = _triggerList[i];
            if (null == obj)
            {
                continue;
            }
            dealTrigger(obj.triggerInfo, _ab);
        }
    }
}

public abstract class ABTriggerDealer
{
    public abstract EWCGABTriggerType TriggerType
    {
        get;
    }

    public abstract void dealTrigger(WCGAutoBattle _ab, _AWCGBasicABTrigger _trigger);
}

public class ABSetIndexValueDealer : ABTriggerDealer
{
    public override EWCGABTriggerType TriggerType
    {
        get
        {
            return EWCGABTriggerType.SET_AB_V;
        }
    }

    public override void dealTrigger(WCGAutoBattle _ab, _AWCGBasicABTrigger _trigger)
    {
        WCGABTriggerSetIndexValue triggerInfo = _trigger as WCGABTriggerSetIndexValue;
        // The cast truncates toward zero: Value 3 with a variable of 2.7 stores 5.
        _ab[triggerInfo.Index] = triggerInfo.Value + (int)WCGSingleton<WCGABVariableDeal>.instance.CalculateVariableResult(_ab, triggerInfo.ValueVariable);
    }
}

public class ABChgIndexValueDealer : ABTriggerDealer
{
    public override EWCGABTriggerType TriggerType
    {
        get
        {
            return EWCGABTriggerType.CHG_AB_VALUE;
        }
    }

    public override void dealTrigger(WCGAutoBattle _ab, _AWCGBasicABTrigger _trigger)
    {
        WCGABTriggerChgIndexValue triggerInfo = _trigger as WCGABTriggerChgIndexValue;
        // Adds to the stored value. With a stored 10, Value 2 and a variable of -1.5, (int)-1.5 is
        // -1, so 11 is stored.
        _ab[triggerInfo.Index] = _ab[triggerInfo.Index] + triggerInfo.Value + (int)WCGSingleton<WCGABVariableDeal>.instance.CalculateVariableResult(_ab, triggerInfo.ValueVariable);
    }
}

public class ABStartTimerDealer : ABTriggerDealer
{
    public override EWCGABTriggerType TriggerType
    {
        get
        {
            return EWCGABTriggerType.START_TIMER;
        }
    }

    public override void dealTrigger(WCGAutoBattle _ab, _AWCGBasicABTrigger _trigger)
    {
        WCGABTriggeStartTimer triggerInfo = _trigger as WCGABTriggeStartTimer;

        // Nothing fires now. The task calls triggerTimer later, after DelayMS is converted to
        // seconds (1500 becomes 1.5). The lambda captures _ab and triggerInfo.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(
            () =>
            {
             	_ab.triggerTimer(triggerInfo.TimerID);
            }),
            triggerInfo.DelayMS / 1000.0f);
    }
}

public class ABTriggerDealerPrint : ABTriggerDealer
{
    public override EWCGABTriggerType TriggerType
    {
        get
        {
            return EWCGABTriggerType.PRINT;
        }
    }

    public override void dealTrigger(WCGAutoBattle _ab, _AWCGBasicABTrigger _trigger)
    {
        WCGABTriggerPrint triggerInfo = _trigger as WCGABTriggerPrint;
        // Logged as a warning, tagged with the id of the team's group object.
        Debug.LogWarning("Team: " + _ab.Team.GroupObj.id + " Print AB Str: " + triggerInfo.text);
    }
}
