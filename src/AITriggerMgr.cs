/*
 * Hands actor AI triggers to dealers registered per EWCGAITriggerType, in an array with one slot
 * per enum value, and records each handled trigger with TriggerLog after its dealer runs. The
 * dealers shown write integer AI values in three scopes: the actor's own aiValueMgr, the team's
 * teamAiValueMgr keyed by actor id, and the battle manager's valueMgr. SET dealers store Value
 * plus a computed variable, and CHG dealers add that amount to the current value. The variable
 * comes from WCGVariableDeal, with the acting actor passed as both arguments along with the effect
 * variable info and timeline. None of the dealers shown here read _deep.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGAITriggerDealerMgr : WCGSingleton<WCGAITriggerDealerMgr>
{
    /// <summary>
    /// Indexed by (int)EWCGAITriggerType. If two registered dealers report the same TriggerType,
    /// the later one overwrites the earlier.
    /// </summary>
    AITriggerDealer[] dealerList;

    public WCGAITriggerDealerMgr()
    {
        dealerList = new AITriggerDealer[System.Enum.GetValues(typeof(EWCGAITriggerType)).Length];
        RegDealer(new ChgIndexValueDealer());
        RegDealer(new SelfTriggerDealer());
        RegDealer(new SetIndexValueDealer());
        RegDealer(new SpecialDealer());
        RegDealer(new StartTimerDealer());
        RegDealer(new StartOperationDealer());
        RegDealer(new SelfEffectDealer());
        RegDealer(new WCGAITriggerDealerPrint());
		RegDealer(new WCGAITriggerDealerShowNotice());
		RegDealer(new WCGAITriggerDealerShowAddNotice());
		RegDealer(new WCGAITriggerDealerShowSingleNotice());
		RegDealer(new WCGAITriggerDealerAddCard());
		RegDealer(new WCGAITriggerDealerAddProduceCard());
		RegDealer(new WCGAITriggerDealerSoundPlay());
		RegDealer(new CampWinDealer());
		RegDealer(new CampLoseDealer());
		RegDealer(new TeamWinDealer());
		RegDealer(new TeamLoseDealer());
		RegDealer(new SumActorInPoint());
		RegDealer(new SumActorInPos());
		RegDealer(new WCGAITriggerDealerSetTutorialDone());
		RegDealer(new WCGAITriggerDealerShowTxtNotice());
		RegDealer(new WCGAITriggerDealerTeamTrigger());
		RegDealer(new WCGAITriggerDealerShowTip());
		RegDealer(new WCGAITriggerDealerChgABState());
		RegDealer(new WCGAITriggerDealerChgAB());
		RegDealer(new SetActorValueDealer());
		RegDealer(new SetSpActorValueDealer());
		RegDealer(new SetBattleValueDealer());
		RegDealer(new ChgActorValueDealer());
		RegDealer(new ChgSpActorValueDealer());
		RegDealer(new ChgBattleValueDealer());
		RegDealer(new WCGAITriggerDealerAddCampRes());
		RegDealer(new WCGAITriggerDealerDelCampRes());
		RegDealer(new WCGAITriggerDealerTutorialEffect());
		RegDealer(new WCGAITriggerDealerRmvControl());
    }

    private void RegDealer(AITriggerDealer _dealer)
    {
        if (null == _dealer)
        {
            return;
        }
        dealerList[(int)_dealer.TriggerType] = _dealer;
    }

    /// <summary>
    /// Does nothing for a null trigger or actor. An unregistered type logs an error and is never
    /// recorded. The log entry is written only after the dealer returns, so a dealer that throws
    /// leaves no entry.
    /// </summary>
    public void dealTrigger(_AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, WCGActorLogic _actor, int _deep, long _timeline)
    {
        if (null == _trigger || null == _actor)
        {
            return;
        }
        AITriggerDealer dealer = dealerList[(int)_trigger.triggerType];
        if (null == dealer)
        {
            Debug.LogError("处理器没有注册:" + _trigger.triggerType);
            return;
        }

        dealer.dealTrigger(_actor, _trigger, _variableInfo, _deep, _timeline);

        TriggerLog.AddLog(_timeline, _actor, _trigger);

    }

    /// <summary>
    /// Runs triggers in list order, skipping null entries, and passes the same variable info, depth
    /// and timeline to each. A later trigger can therefore see values written by an earlier one.
    /// </summary>
    public void dealTrigger(List<WCGAITriggerObj> _triggerList, WCGEffectVariableInfo _variableInfo, WCGActorLogic _actor, int _deep, long _timeline)
    {
        if (null == _triggerList || _triggerList.Count <= 0 || null == _actor)
        {
            return;
        }

        WCGAITriggerObj obj = null;
        for (int i = 0; i < _triggerList.Count; ++i)
        {
            obj = _triggerList[i];
            if (null == obj)
            {
                continue;
            }
            dealTrigger(obj.triggerInfo, _variableInfo, _actor, _deep, _timeline);
        }
    }
}

/// <summary>
/// Base for AI trigger dealers. TriggerType selects the array slot each dealer is stored in.
/// </summary>
public abstract class AITriggerDealer
{

    public abstract EWCGAITriggerType TriggerType
    {
        get;
    }

    public abstract void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline);
}

public class SetIndexValueDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SET_AI_V;
        }
    }

    /// <summary>
    /// Stores into the actor's own AI value slot. The cast truncates toward zero: Value 5 with a
    /// variable of 2.9 stores 7.
    /// </summary>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerSetIndexValue triggerInfo = _trigger as WCGAITriggerSetIndexValue;
        _actor.aiValueMgr.setAIValue(triggerInfo.Index, triggerInfo.Value + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, triggerInfo.ValueVariable, _variableInfo, _timeline));
    }
}

public class ChgIndexValueDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_AI_V;
        }
    }

    /// <summary>
    /// Reads the current value and writes it back with the amount added. With a stored 10, Value -3
    /// and a variable of 1.2, it stores 10 + (-3 + 1) = 8.
    /// </summary>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerChgIndexValue triggerInfo = _trigger as WCGAITriggerChgIndexValue;
        int variableA = _actor.aiValueMgr.getAIValue(triggerInfo.Index);
        _actor.aiValueMgr.setAIValue(triggerInfo.Index, variableA + (triggerInfo.Value + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, triggerInfo.ValueVariable, _variableInfo, _timeline)));
    }
}

public class SetActorValueDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SET_ACTOR_V;
        }
    }

    /// <summary>
    /// Writes to the team store under the acting actor's own ActorRef.id.
    /// </summary>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerSetActorValue triggerInfo = _trigger as WCGAITriggerSetActorValue;
        _actor.BelongTeam.teamAiValueMgr.setAIValue(_actor.ActorRef.id, triggerInfo.Index, triggerInfo.Value + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, triggerInfo.ValueVariable, _variableInfo, _timeline));
    }
}

public class SetSpActorValueDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SET_SP_ACTOR_V;
        }
    }

    /// <summary>
    /// Writes to the team store under the actorId named in the trigger, which may be a different
    /// actor from the one running it.
    /// </summary>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerSetSpActorValue triggerInfo = _trigger as WCGAITriggerSetSpActorValue;
        _actor.BelongTeam.teamAiValueMgr.setAIValue(triggerInfo.actorId, triggerInfo.Index, triggerInfo.Value + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, triggerInfo.ValueVariable, _variableInfo, _timeline));
    }
}

public class SetBattleValueDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SET_BATTLE_V;
        }
    }

    /// <summary>
    /// Writes to the value store of the battle manager reached through the actor's team, which is
    /// not keyed by actor.
    /// </summary>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerSetBattleValue triggerInfo = _trigger as WCGAITriggerSetBattleValue;
        _actor.BelongTeam.BattleMgr.valueMgr.setAIValue(triggerInfo.Index, triggerInfo.Value + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, triggerInfo.ValueVariable, _variableInfo, _timeline));
    }
}

public class ChgActorValueDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_ACTOR_V;
        }
    }

    /// <summary>
    /// Read-then-add on the team store, keyed by the acting actor's ActorRef.id.
    /// </summary>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerChgActorValue triggerInfo = _trigger as WCGAITriggerChgActorValue;
        int variableA = _actor.BelongTeam.teamAiValueMgr.getAIValue(_actor.ActorRef.id, triggerInfo.Index);
        _actor.BelongTeam.teamAiValueMgr.setAIValue(_actor.ActorRef.id, triggerInfo.Index, variableA + (triggerInfo.Value + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, triggerInfo.ValueVariable, _variableInfo, _timeline)));
    }
}

public class ChgSpActorValueDealer : AITriggerDealer
{
	public override EWCGAITriggerType TriggerType
	{
		get
		{
			return EWCGAITriggerType.CHG_SP_ACTOR_V;
		}
	}
	
	/// <summary>
	/// Read-then-add on the team store, keyed by the trigger's actorId instead of the acting actor.
	/// </summary>
	public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		WCGAITriggerChgSpActorValue triggerInfo = _trigger as WCGAITriggerChgSpActorValue;
		int variableA = _actor.BelongTeam.teamAiValueMgr.getAIValue(triggerInfo.actorId, triggerInfo.Index);
		_actor.BelongTeam.teamAiValueMgr.setAIValue(triggerInfo.actorId, triggerInfo.Index, variableA + (triggerInfo.Value + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, triggerInfo.ValueVariable, _variableInfo, _timeline)));
	}
}

public class ChgBattleValueDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_BATTLE_V;
        }
    }

    /// <summary>
    /// Read-then-add on the battle manager's value store, using the same arithmetic as the other
    /// CHG dealers.
    /// </summary>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerChgBattleValue triggerInfo = _trigger as WCGAITriggerChgBattleValue;
        int variableA = _actor.BelongTeam.BattleMgr.valueMgr.getAIValue(triggerInfo.Index);
        _actor.BelongTeam.BattleMgr.valueMgr.setAIValue(triggerInfo.Index, variableA + (triggerInfo.Value + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, triggerInfo.ValueVariable, _variableInfo, _timeline)));
    }
}
