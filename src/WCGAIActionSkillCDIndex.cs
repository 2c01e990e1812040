/*
 * Cooldown-waiting form of the index skill action: picks a skill ID by 1-based position in the
 * actor's level skill list and hands it to WCGAIActionSkillCD.dealSkillAction_CD with level -1.
 */
using System;

using UnityEngine;

public class WCGAIActionSkillCDIndex : _AWCGBasicAIAction {
    private Int32 _m_iSkillIdx;

    public override EWCGAIActionType actionType {
        get {
            return EWCGAIActionType.SKILL_CD_IDX;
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
        // Index 1 is the first entry; any index above the list count fails rather than throwing.
        if (_m_iSkillIdx > _ai.actor.ActorLevel.skillIdList.Count) {
            return EWCGAIActionRes.FAIL;
        }
        Int64 skillId = _ai.actor.ActorLevel.skillIdList[_m_iSkillIdx - 1];
        // Silence is checked here because dealSkillAction_CD does not check it.
        if (_ai.actor.BuffMgr.silenceCount > 0) {
            return EWCGAIActionRes.FAIL;
        }
        return WCGAIActionSkillCD.dealSkillAction_CD(_tarInfo, _ai, skillId, -1, _deep, _timeline);
    }

    public static WCGAIActionSkillCDIndex read(String _infoStr) {
        WCGAIActionSkillCDIndex re = new WCGAIActionSkillCDIndex();
        try {
            // Malformed input logs the error and returns null.
            re._m_iSkillIdx = Int32.Parse(_infoStr);
            return re;
        } catch (Exception) {
            Debug.LogError("条件配置错误 - SKILL_IDX_CD_OK example: enum:skill_Idx Error Str: " + _infoStr);
            return null;
        }
    }
}
