/*
 * Handles the SPECIAL effect type by switching on EffectSpecialType into unrelated actions. These
 * are: resetting operations, evolving an actor in place or into the share team, ending the battle,
 * killing, forcing dying or idle states, releasing map areas, recycling units, teleporting to the
 * owner, caching a position, hiding a tutorial, and stopping audio. Seven cases stop early on a
 * dead target: CLE_OPER, EVOLVE, SHARE_EVOLVE, DIE, DYING, IDLE and RECYCLE. DEFEAT, VICTORY and
 * DRAW go through ALMonoTaskMgr as tasks rather than direct calls. Unlisted types reach default
 * and do nothing.
 */
using System.Collections.Generic;
using GarvaFen;

public class SpecialEffectDealer : EffectDealer
{
    public SpecialEffectDealer()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SPECIAL; }
    }


    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget,
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectSpecial effectInfo = _effectInfo as WCGEffectSpecial;

        

        switch (effectInfo.EffectSpecialType)
        {
            case EWCGEffectSpecialType.CLE_OPER:
                // Nothing follows the switch, so return and break end this method the same way.
                if (effectTarget.IsDeath())
                    return;

                effectTarget.OperationInfo.reset();
                break;
            case EWCGEffectSpecialType.EVOLVE:
                if (effectTarget.IsDeath())
                    return;

                // The skin id for the evolved actor is looked up while the old actor is still
                // active, before it is disabled.
                long newSkinid = effectTarget.getReplaceActorSkinIDForSkin(effectTarget.ActorLevel.evolve_actor);

                // The old actor is disabled before its replacement is created at the same
                // CenterPos, on the same team, level and AI opState.
                effectTarget.StateMechine.ResetToState(_caster, new DisableState(effectTarget, _timeline));

                WCGActorLogic newactor = effectTarget.BelongTeam.BattleMgr.RealCreateActor(effectTarget.CenterPos, effectTarget.BelongTeam, effectTarget.ActorLevel.evolve_actor,
                    effectTarget.level, null,
                    effectTarget.AI.opState, _deep, _timeline, 
                    // 设置进化的换肤属性
                    newSkinid
                    );


                // chgHp and chgSp are declared here and reused in SHARE_EVOLVE, because all switch
                // sections share one scope in C#. HP and SP carry over as proportions of WCG_P_W.
                long chgHp = effectTarget.valueMgr.HpPer * newactor.valueMgr.MaxHP / WCGResRatioInfo.WCG_P_W;
                newactor.SetHP(newactor, chgHp, _deep, _timeline);
                long chgSp = effectTarget.valueMgr.SpPer * newactor.valueMgr.MaxSP / WCGResRatioInfo.WCG_P_W;
                newactor.SetSP(newactor, chgSp, _timeline);
                break;
            // 生化危机的进化
            case EWCGEffectSpecialType.SHARE_EVOLVE:
                if (effectTarget.IsDeath())
                    return;

                // Without a ShareTeam, the error is logged and the target is left as it is, not
                // disabled.
                if (effectTarget.BelongTeam.campInfo.ShareTeam == null)
                {
                    UnityEngine.Debug.LogError("Share_evolve when share team is null! team id: " + effectTarget.BelongTeam.GroupObj.id);
                    break;
                }
                effectTarget.StateMechine.ResetToState(_caster, new DisableState(effectTarget, _timeline));

                // The evolved actor joins the share team rather than the target's team, and no
                // skin id is passed.
                WCGActorLogic newactor2 = effectTarget.BelongTeam.BattleMgr.RealCreateActor(effectTarget.CenterPos, effectTarget.BelongTeam.campInfo.ShareTeam, effectTarget.ActorLevel.evolve_actor,
                    effectTarget.level, null,
                    effectTarget.AI.opState, _deep, _timeline);


                chgHp = effectTarget.valueMgr.HpPer * newactor2.valueMgr.MaxHP / WCGResRatioInfo.WCG_P_W;
                newactor2.SetHP(newactor2, chgHp, _deep, _timeline);
                chgSp = effectTarget.valueMgr.SpPer * newactor2.valueMgr.MaxSP / WCGResRatioInfo.WCG_P_W;
                newactor2.SetSP(newactor2, chgSp, _timeline);
                break;

            case EWCGEffectSpecialType.DEFEAT:
                {
                    // The lambda captures effectTarget and _timeline. When it runs, it checks
                    // _AWCGGStageBattle.instance and does nothing if that is null.
                    ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() =>
                    {
                        if (_AWCGGStageBattle.instance == null)
                        {
                            return;
                        }

                        // The defeat is reported for the target team's group id, not the caster's.
                        _AWCGGStageBattle.instance.Defeat(effectTarget.BelongTeam.GroupObj.id, _timeline);
                    }));
                    
                }
                break;
            case EWCGEffectSpecialType.VICTORY:
                {
                    ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() =>
                    {
                        if (_AWCGGStageBattle.instance == null)
                        {
                            return;
                        }
                        // The victory is reported for the target team's group id.
                        _AWCGGStageBattle.instance.Victory(effectTarget.BelongTeam.GroupObj.id, _timeline);
                    }));
                    
                }
                break;
            case EWCGEffectSpecialType.DRAW:
                {
                    ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() =>
                    {
                        if (_AWCGGStageBattle.instance == null)
                        {
                            return;
                        }
                        // A draw takes no team, only the timeline.
                        _AWCGGStageBattle.instance.Draw(_timeline); 
                    }));
                    
                }
                break;
            case EWCGEffectSpecialType.DIE:
                if (effectTarget.IsDeath())
                    break;

                // The dead check above means Die is never called on an already dead actor.
                effectTarget.Die(_caster, true, _deep, _timeline);
                break;
            case EWCGEffectSpecialType.DYING:
                if (effectTarget.IsDeath())
                    break;

                // The state object comes from a cache through popItem and is initialised with
                // createInfo before it replaces the current state.
                DyingActionState newdyingState = WCGSingleton<WCGDyingActionStateCache>.instance.popItem();
                newdyingState.createInfo(effectTarget, _timeline);
                effectTarget.StateMechine.ResetToState(_caster, newdyingState);
                // The position machine is set to an idle state at the current CenterPos together
                // with the action state.
                effectTarget.PosMechine.EnterState(new IdlePosSate(effectTarget.CenterPos, _timeline), _timeline);
                break;
            case EWCGEffectSpecialType.IDLE:
                if (effectTarget.IsDeath())
                    break;

                // This mirrors DYING with a cached IdleActionState: initialise it, reset the state
                // machine, then set an idle position state at CenterPos.
                IdleActionState newState = WCGSingleton<WCGIdleActionStateCache>.instance.popItem();
                newState.createInfo(effectTarget, _timeline);
                effectTarget.StateMechine.ResetToState(_caster, newState);
                effectTarget.PosMechine.EnterState(new IdlePosSate(effectTarget.CenterPos, _timeline), _timeline);
                break;
            case EWCGEffectSpecialType.LOSE_AREA:
                // Every area at the target's position that belongs to the caster's group is set to
                // -1; areas owned by other groups are unchanged. There is no dead check here.
                List<WCGArea> areaList = effectTarget.BelongTeam.BattleMgr.Map.GetArea(effectTarget.CenterPos);
                for (int i = 0; i < areaList.Count; i++)
                {
                    if (areaList[i].BelongGroup == _caster.BelongTeam.GroupObj.id)
                    {
                        areaList[i].setBelongGroup(-1);
                    }
                }
                break;
            case EWCGEffectSpecialType.RECYCLE:
                if (effectTarget.IsDeath())
                    break;

                // Only NORMAL and HERO actors are recycled, and other actor types fall through
                // with no effect. Normal units go through CardMgr with the actor itself.
                if (effectTarget.ActorRef.actor_type == EWCGActorType.NORMAL)
                {
                    effectTarget.BelongTeam.CardMgr.RecycleActor(effectTarget, _deep, _timeline);
                }
                else if(effectTarget.ActorRef.actor_type == EWCGActorType.HERO)
                {
                    // 回收英雄
                    if (effectTarget.ActorRef.actor_type == EWCGActorType.HERO)
                    {
                        // Heroes are recycled through heroMgr by their ActorRef id rather than by
                        // the actor object.
                        effectTarget.BelongTeam.heroMgr.recycleHero(_deep, _timeline, effectTarget.ActorRef.id);
                    }
                }
                break;
            case EWCGEffectSpecialType.TELEPORT_OWNER:
                // Without an Owner nothing happens. Otherwise the spawn point comes from
                // tryGetSingleExpandEmptyPoint around the owner's CenterPos, using the target's
                // move_type.
                if (effectTarget.Owner != null)
                {
                    DLMapPos _centerPos = effectTarget.Owner.CenterPos;
                    
                    DLMapPos _spawnPos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(
                        effectTarget.BelongTeam.BattleMgr.Map, _centerPos.x, _centerPos.z, effectTarget.ActorRef.move_type, -1, -1);

                    effectTarget.DeployTeleportTo(_spawnPos, _deep, _timeline, 0);
                }
                break;
            case EWCGEffectSpecialType.RECORD_CACHE_POS:
                // 对象为目标，起点为英雄本身
                if ((effectTarget != null) && (_caster != null) && (_caster.AI != null))
                {
                    // The target's position is stored on the caster's AI. The step is skipped if
                    // the target, the caster or the caster's AI is null.
                    _caster.AI.setCachePos(effectTarget.CenterPos);
                }
                break;
            case EWCGEffectSpecialType.HIDE_TUTORIAL:
                // Creating the delegate reads CurTutorialLevelInfo now, while hide itself is
                // handed to dealAction.
                WCGCommonActionMonoTask.dealAction(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurTutorialLevelInfo.hide);
                break;
            case EWCGEffectSpecialType.STOP_ALL_AUDIO:
                // The instance's stopAllAudio is passed as a delegate to dealAction rather than
                // called here.
                WCGCommonActionMonoTask.dealAction(WCGBattlePlayAudioMgr.instance.stopAllAudio);
                break;
            default:
                break;
        }
    }
}
