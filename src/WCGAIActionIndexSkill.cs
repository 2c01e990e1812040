/*
 * Casts the actor's skill found by its 1-based position in the level's skill list, handing range
 * checks, approach movement and casting to WCGAIActionSkill.dealSkillAction with level -1.
 */
using System;

using UnityEngine;


public class WCGAIActionIndexSkill : _AWCGBasicAIAction {
    private Int32 _m_iSkillIdx;

    public override EWCGAIActionType actionType {
        get {
            return EWCGAIActionType.SKILL_IDX;
        }
    }
    public override bool needShowEnemyView {
        get {
            return true;
        }
    }
    protected override EWCGAIActionRes _dealAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int32 _deep, Int64 _timeline) {
        if (_tarInfo == null || !_tarInfo.enable()) {
            return EWCGAIActionRes.FAIL;
        }
        // The stored index counts from 1, so 2 selects skillIdList[1]; an index past the list
        // length fails instead of throwing.
        if (_m_iSkillIdx > _ai.actor.ActorLevel.skillIdList.Count) {
            return EWCGAIActionRes.FAIL;
        }
        Int64 skillId = _ai.actor.ActorLevel.skillIdList[_m_iSkillIdx - 1];
        if (_ai.actor.BuffMgr.silenceCount > 0) {
            return EWCGAIActionRes.FAIL;
        }
        return WCGAIActionSkill.dealSkillAction(_tarInfo, _ai, skillId, -1, _deep, _timeline);
    }

    public static WCGAIActionIndexSkill read(String _infoStr) {
        WCGAIActionIndexSkill re = new WCGAIActionIndexSkill();
        try {
            // A non-number logs the error and yields null instead of an action.
            re._m_iSkillIdx = Int32.Parse(_infoStr);
            return re;
        } catch (Exception) {
            Debug.LogError("条件配置错误 - SKILL_IDX_CD_OK example: enum:skill_Idx Error Str: " + _infoStr);
            return null;
        }
    }

}
