/*
 * Runs team triggers. The manager singleton maps each EWCGTeamTriggerType to a registered dealer.
 * Given a list of trigger objects, it hands each non-null entry's trigger info to its dealer along
 * with the team, target info, depth and timeline. Dealers here summon a unit at the target
 * position, complete a battle task, play tutorial effects, or apply configured effects to actors
 * around the target. The effect dealer ties the other managers together: it gathers actors in
 * range, orders them with a comparison from WCGSortConditionDealMgr or shuffles them for RND,
 * filters them with WCGBothConditionDealerMgr, and passes the result to WCGEffectDealerMgr.
 */
using System;
using System.Collections.Generic;

public class WCGTeamTriggerDealMgr : WCGSingleton<WCGTeamTriggerDealMgr>
{
    /// <summary>
    /// One slot per EWCGTeamTriggerType value, indexed by the value cast to int.
    /// </summary>
    private TeamTriggerDealer[] dealerList;

    public WCGTeamTriggerDealMgr()
    {
        // Each registered trigger type's integer value must be below the enum member count.
        dealerList = new TeamTriggerDealer[Enum.GetValues(typeof(EWCGTeamTriggerType)).Length];

        RegDealer(new SummonTrigger());
        RegDealer(new WCGTeamTriggerDealerCompleteBattleTask());
        RegDealer(new WCGTeamTriggerDealerTutorialEffect());
    }

    private void RegDealer(TeamTriggerDealer _dealer)
    {
        if (_dealer == null)
            return;

        // A null dealer is ignored, and a later dealer with the same TriggerType replaces an
        // earlier one.
        dealerList[(int)_dealer.TriggerType] = _dealer;
    }

    /// <summary>
    /// Null triggers are ignored. An unregistered type is logged and skipped without stopping the
    /// rest of the list.
    /// </summary>
    private void dealTrigger(WCGBattleTeam _team, _AWCGAIBasicTarInfo _target, _AWCGBasicTeamTrigger _trigger, int _deep, long _timeline)
    {
        if (_trigger == null)
            return;

        TeamTriggerDealer dealer = dealerList[(int)_trigger.triggerType];
        if (dealer == null)
        {
            UnityEngine.Debug.LogError("处理器没有注册:" + _trigger.triggerType);
            return;
        }

        dealer.dealTrigger(_team, _target, _trigger, _deep, _timeline);
    }

    /// <summary>
    /// Triggers run in list order. A null list, an empty list and null entries all do nothing.
    /// </summary>
    public void dealTrigger(List<WCGTeamTriggerObj> _triggerList, WCGBattleTeam _team, _AWCGAIBasicTarInfo _target, int _deep, long _timeline)
    {
        if (_triggerList == null || _triggerList.Count <= 0)
            return;

        WCGTeamTriggerObj triggerObj = null;
        for (int i = 0; i < _triggerList.Count; ++i)
        {
            triggerObj = _triggerList[i];
            if (triggerObj == null)
                continue;

            dealTrigger(_team, _target, triggerObj.triggerInfo, _deep, _timeline);
        }
    }
}

//------------------------------------
//触发器处理器 interface
//------------------------------------
public abstract class TeamTriggerDealer
{
    public abstract EWCGTeamTriggerType TriggerType { get; }

    /// <summary>
    /// _deep and _timeline are passed on unchanged to whatever the dealer creates or applies.
    /// </summary>
    public abstract void dealTrigger(WCGBattleTeam _team, _AWCGAIBasicTarInfo _target, _AWCGBasicTeamTrigger _trigger, int _deep, long _timeline);
}

//------------------------
//法术触发器  召唤单位
//------------------------
public class SummonTrigger : TeamTriggerDealer
{
    public override EWCGTeamTriggerType TriggerType
    {
        get { return EWCGTeamTriggerType.SUMMON; }
    }

    /// <summary>
    /// Requires _trigger to be a WCGTeamTriggerSummon. The unit is created for _team at the
    /// target's map position in the DEFENCE state.
    /// </summary>
    public override void dealTrigger(WCGBattleTeam _team, _AWCGAIBasicTarInfo _target, _AWCGBasicTeamTrigger _trigger, int _deep, long _timeline)
    {
        WCGTeamTriggerSummon info = _trigger as WCGTeamTriggerSummon;
        _team.BattleMgr.createTeamUnity(_team, info.UnitType, info.ActorId, info.Level,
            0, null, EWCGActorOpState.DEFENCE, _target.tarPos, _deep, _timeline);
    }
}

//------------------------
//法术触发器  效果处理
//------------------------
public class EffectIDTrigger : TeamTriggerDealer
{
    public override EWCGTeamTriggerType TriggerType
    {
        get { return EWCGTeamTriggerType.EFFECT_ID; }
    }

    public override void dealTrigger(WCGBattleTeam _team, _AWCGAIBasicTarInfo _target, _AWCGBasicTeamTrigger _trigger, int _deep, long _timeline)
    {
        WCGTeamTriggerEffectID info = _trigger as WCGTeamTriggerEffectID;

        // Every effect in the list uses the same forward direction for its range query.
        var dir = WCGVector.createForward();
        LANRARIAEffectRefObj effectRefObj = null;

        for (int i = 0; i < info.EffectList.Count; ++i)
        {
            // Effect ids with no reference entry are logged and skipped, and the rest of the list
            // still runs.
            effectRefObj = WCGSingleton<WCGRefCoreMgr>.instance.effectMap.getRef(info.EffectList[i]);

            if (effectRefObj == null)
            {
                UnityEngine.Debug.LogError("对应的效果没有找到id:" + info.EffectList[i]);
                continue;
            }

            // A chance of 0 or less skips the roll, so the effect always proceeds. Otherwise a
            // roll greater than the chance skips the effect: with 2500, a roll of 3000 skips and
            // 2000 proceeds.
            if (effectRefObj.effect_info_list_chance > 0)
            {
                int chance = _team.BattleMgr.Random(10000, _timeline);
                if (chance > effectRefObj.effect_info_list_chance)
                    continue;
            }

            DLMapPos tarPos = _target.tarPos;

            for (int e = 0; e < effectRefObj.sfx_id.Count; ++e)
            {
                // Visual effects play at the target's view position for every effect that passes
                // the roll, even if no actor is found in range afterwards.
                WCGPlayTimerSfxMonoTask.dealAction(_target.tarViewPos, effectRefObj.sfx_id[e], (WCGBattleTeam)null);
            }

            // The list is pooled: the continue below still runs the finally block, which returns
            // the list to the battle manager.
            var acotrLogicList = _team.BattleMgr.popNewActorList();
            try
            {
                //获取目标单位
                WCGBattleTeam targetTeam = _team;
                // Actors are gathered relative to the target instance's team when it has one, and
                // otherwise relative to the triggering team.
                if (_target.tarInstance != null && _target.tarInstance.RelationTeam != null)
                    targetTeam = _target.tarInstance.RelationTeam;

                _team.BattleMgr.GetRangeActorList(targetTeam, effectRefObj, tarPos, dir, acotrLogicList);
                if (acotrLogicList == null || acotrLogicList.Count <= 0)
                    continue;

                //目标排序
                WCGCommon.sortAscList(acotrLogicList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(effectRefObj.sort_condition, tarPos));
                // For RND, GetComparison returned null, so the list is shuffled here instead,
                // using the battle's random source, effect_target_count and the timeline.
                if (effectRefObj.sort_condition == EWCGSortCondition.RND)
                    WCGBattleCommon.RndActorList(_team.BattleMgr, acotrLogicList, effectRefObj.effect_target_count, _timeline);

                //上节中条件
                WCGSingleton<WCGBothConditionDealerMgr>.instance.ValidActorList(null, acotrLogicList, effectRefObj.condition_info_list, effectRefObj.effect_target_count, effectRefObj.select_all, _timeline);

                //执行效果
                WCGSingleton<WCGEffectDealerMgr>.instance.DealEffect((WCGActorLogic)null, acotrLogicList, effectRefObj.effect_info_list,
                    effectRefObj.use_crit, effectRefObj.use_dodge, effectRefObj.shield_statistics, (WCGEffectVariableInfo)null, _deep, _timeline);
            }
            finally
            {
                _team.BattleMgr.pushBackActorList(acotrLogicList);
            }
        }
    }
}

//---------------------------
// 完成战斗任务
//---------------------------
public class WCGTeamTriggerDealerCompleteBattleTask : TeamTriggerDealer
{
    public override EWCGTeamTriggerType TriggerType
    {
        get { return EWCGTeamTriggerType.COMPLETE_BATTLE_TASK; }
    }

    public override void dealTrigger(WCGBattleTeam _team, _AWCGAIBasicTarInfo _target, _AWCGBasicTeamTrigger _trigger, int _deep, long _timeline)
    {
        WCGTeamTriggerCompleteBattleTask info = _trigger as WCGTeamTriggerCompleteBattleTask;

        // A null team skips completion without any error.
        if(_team != null)
            _team.BattleTaskMgr.doCompleteSimpleTask(info.battleTaskId, _timeline);
    }
}


//---------------------------
// 完成 教学步骤前的 动作处理
//---------------------------
public class WCGTeamTriggerDealerTutorialEffect : TeamTriggerDealer
{
    public override EWCGTeamTriggerType TriggerType
    {
        get { return EWCGTeamTriggerType.DO_TUTORIAL; }
    }

    public override void dealTrigger(WCGBattleTeam _team, _AWCGAIBasicTarInfo _target, _AWCGBasicTeamTrigger _trigger, int _deep, long _timeline)
    {
        // Only the trigger's tutorial effect list and the timeline are used; team and target are
        // not read.
        WCGTeamTriggerDoTutorialEffect info = _trigger as WCGTeamTriggerDoTutorialEffect;

        // 处理一下 教学特效
        WCGTutorialEffectDealMgr.instance.dealTutorialEffect(info.tutorialEffectList, (WCGPlayerVariableVarInfo)null, _timeline);
    }
}
