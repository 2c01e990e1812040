/// <summary>
/// Handles a family of special checks chosen by SpecialConditionType. These read the actor's buff
/// manager immunity counters, its control state, its operation or death flags, or its team's hero,
/// card and share records. Several cases use EnableValue as a polarity, where zero asks for the
/// negative answer and nonzero for the positive one. Any unhandled type returns false.
/// </summary>
public class SingleConditionSpecialDealer : SingleCondtionDealer {
    public SingleConditionSpecialDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.SPECIAL;
        }
    }

    
    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionSpecial condition = _condition as WCGConditionSpecial;
        switch (condition.SpecialConditionType) {
            case EWCGSpecialConditionType.GOD:
                // GOD needs all four immunity counters above zero. With EnableValue 0 the result
                // is the exact negation, true when any one counter is zero or below.
                if (condition.EnableValue == 0) {
                    return _actor.BuffMgr.controlImmunityCount <= 0 || _actor.BuffMgr.physicImmunityCount <= 0 || _actor.BuffMgr.magicImmunityCount <= 0 || _actor.BuffMgr.immunityChaosCount <= 0;
                }
                return _actor.BuffMgr.controlImmunityCount > 0 && _actor.BuffMgr.physicImmunityCount > 0 && _actor.BuffMgr.magicImmunityCount > 0 && _actor.BuffMgr.immunityChaosCount > 0;
            case EWCGSpecialConditionType.BKB:
                if (condition.EnableValue == 0) {
                    return _actor.BuffMgr.magicImmunityCount <= 0;
                }
                return _actor.BuffMgr.magicImmunityCount > 0;
            case EWCGSpecialConditionType.PHYS_IMM:
                if (condition.EnableValue == 0) {
                    return _actor.BuffMgr.physicImmunityCount <= 0;
                }
                return _actor.BuffMgr.physicImmunityCount > 0;
            case EWCGSpecialConditionType.CONTROL:
                if (condition.EnableValue == 0) {
                    // A taunt counts as control as well, so with EnableValue 0 the actor must be
                    // outside the CONTROL state and have no taunt target.
                    return _actor.StateMechine._m_sCurState.State != EWCGActorState.CONTROL && _actor.AI.tauntTarget == null;
                }
                return _actor.StateMechine._m_sCurState.State == EWCGActorState.CONTROL || _actor.AI.tauntTarget != null;
            case EWCGSpecialConditionType.IS_OPING:
                // IS_OPING ignores EnableValue.
                return _actor.OperationInfo.isOpIng;
            case EWCGSpecialConditionType.CAN_RECY:
                // CAN_RECY reads the team's hero record for heroes and, for every other type, the
                // card production record keyed by the actor level id. A missing record counts as
                // the negative answer; otherwise the presence of a condition object decides.
                if (_actor.ActorRef.actor_type == EWCGActorType.HERO) {
                    WCGActorHeroMgr.WCGActorHeroInfo heroInfo = _actor.BelongTeam.heroMgr.getActorHeroInfo(_actor.ActorRef.id);
                    if (heroInfo == null) {
                        return condition.EnableValue == 0;
                    } else {
                        if (condition.EnableValue == 0) {
                            return heroInfo.condition == null;
                        } else {
                            return heroInfo.condition != null;
                        }
                    }
                } else {
                    WCGActorCardMgr.CardProduce produceInfo = _actor.BelongTeam.CardMgr.GetProduce(_actor.ActorLevel.id);
                    if (produceInfo == null) {
                        return condition.EnableValue == 0;
                    } else {
                        if (condition.EnableValue == 0) {
                            return produceInfo.ConditionActor == null;
                        } else {
                            return produceInfo.ConditionActor != null;
                        }
                    }
                }
            case EWCGSpecialConditionType.HAS_P_BUF:
                return _actor.BuffMgr.hasCanPickBuf();
            case EWCGSpecialConditionType.IS_SELF_CARD:
                if (_actor.ActorRef.actor_type == EWCGActorType.HERO) {
                    // IS_SELF_CARD is true when the team holds no hero record for a hero, or no
                    // production record for a NORMAL actor; any other actor type gives false.
                    return _actor.BelongTeam.heroMgr.getActorHeroInfo(_actor.ActorRef.id) == null;
                } else if (_actor.ActorRef.actor_type == EWCGActorType.NORMAL) {
                    return _actor.BelongTeam.CardMgr.GetProduce(_actor.ActorLevel.id) == null;
                }
                return false;
            case EWCGSpecialConditionType.IS_DEAD:
                return _actor.IsDeath();
            case EWCGSpecialConditionType.IS_SHARE_TEAM:
                return _actor.BelongTeam.IsShareTeam;
        }
        return false;
    }
}
