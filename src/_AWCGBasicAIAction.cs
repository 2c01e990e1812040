/*
 * Base of all AI actions. dealAction wraps each subclass's _dealAction; when an action that
 * reveals the enemy finishes, it marks the acting enemy's position for temporary display to the
 * local team. The static readAIAction pair turns a "TYPE:args" config string into the matching
 * action subclass.
 */
using System;

public abstract class _AWCGBasicAIAction {
    public abstract EWCGAIActionType actionType {
        get;
    }
    public abstract Boolean needShowEnemyView {
        get;
    }
    protected abstract EWCGAIActionRes _dealAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int32 _deep, Int64 _timeline);
    protected _AWCGBasicAIAction() {
    }

    public EWCGAIActionRes dealAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int32 _deep, Int64 _timeline) {
        // 解决AI选怪后行为前置死角
        EWCGAIActionRes re = _dealAction(_tarInfo, _ai, _deep, _timeline);
        // Only a DONE_SUC result from an action with needShowEnemyView goes on; every other result
        // returns unchanged.
        if (re != EWCGAIActionRes.DONE_SUC || !needShowEnemyView) {
            return re;
        }
        // 若action波及的周边的目标可以显示
        WCGActorLogic showActor = _tarInfo.tarInstance;
        if (showActor != null) {
            // Minerals and corpses never trigger the reveal.
            if (showActor.ActorRef.actor_unit_type != EWCGActorUnitType.MINERAL && showActor.ActorRef.actor_unit_type != EWCGActorUnitType.CORPSE) {
                // 首先显示为确定可视
                if (WCGBattleCommon.IsRelationship(showActor.BelongTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, WCGResCommon.WCG_C_RELATION_SELF_ALLY_FRIEND) && WCGBattleCommon.IsRelationship(_ai.actor.BelongTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, WCGResCommon.WCG_C_RELATION_ENEMY)) {
                    _AWCGGStageBattle.instance.BattleMgr.addNeedTmpShowPoint(_ai.actor.CenterPos, _ai.actor.ActorRef.move_type, _timeline);
                }
            }
        }
        return re;
    }
    public static _AWCGBasicAIAction readAIAction(String _infoStr) {
        Int32 index = _infoStr.IndexOf(':');
        // A missing colon (-1) or an empty type name (0) gives null.
        if (0 >= index) {
            return null;
        }
        String strActionType = _infoStr.Substring(0, index);
        // The type name matches case-insensitively; an unknown name makes Enum.Parse throw.
        EWCGAIActionType enmAT = (EWCGAIActionType)Enum.Parse(typeof(EWCGAIActionType), strActionType, true);
        String actionInfo = _infoStr.Substring(index + 1);
        // For example, "skill:1001:2" becomes SKILL with "1001:2", which WCGAIActionSkill.read
        // turns into skill 1001 at level 2.
        return readAIAction(enmAT, actionInfo);
    }
    public static _AWCGBasicAIAction readAIAction(EWCGAIActionType _actionType, String _infoStr) {
        if (_actionType == EWCGAIActionType.SPECIAL) {
            return WCGAIActionSpecial.read(_infoStr);
        }
        if (_actionType == EWCGAIActionType.SKILL) {
            return WCGAIActionSkill.read(_infoStr);
        }
        if (_actionType == EWCGAIActionType.SKILL_IDX) {
            return WCGAIActionIndexSkill.read(_infoStr);
        }
        if (_actionType == EWCGAIActionType.SKILL_CD) {
            return WCGAIActionSkillCD.read(_infoStr);
        }
        if (_actionType == EWCGAIActionType.SKILL_CD_IDX) {
            return WCGAIActionSkillCDIndex.read(_infoStr);
        }
        if (_actionType == EWCGAIActionType.MOV_IDX) {
            return WCGAIActionMoveIdxPoint.read(_infoStr);
        }
        if (_actionType == EWCGAIActionType.EFFECT) {
            return WCGAIActionEffect.read(_infoStr);
        }
        if (_actionType == EWCGAIActionType.EFFECT_ID) {
            return WCGAIActionEffectID.read(_infoStr);
        }
        if (_actionType == EWCGAIActionType.PRINT) {
            return WCGAIActionPrint.read(_infoStr);
        }
        // Types with no reader here give null.
        return null;
    }
}
