/*
 * Looks up the map areas at the actor's center position and returns true as soon as any area's
 * battle team has the configured relationship to the actor's team. An empty area list or no match
 * gives false.
 */
using System.Collections.Generic;

public class AreaRelationDealer : SingleCondtionDealer {
    public AreaRelationDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.AREA_RELATION;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionSingleAreaRelation condition = _condtion as WCGConditionSingleAreaRelation;
        List<WCGArea> area = _actor.BelongTeam.BattleMgr.Map.GetArea(_actor.CenterPos);
        for (int i = 0; i < area.Count; i++) {
            if (WCGBattleCommon.IsRelationship(area[i].battleTeam, _actor.BelongTeam, condition.RelationShip)) {
                return true;
            }
        }
        return false;
    }
}
