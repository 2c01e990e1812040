/*
 * Casts a configured skill by ID and optional level. The static dealSkillAction is the shared
 * core, also used by the index and default-attack actions: it checks target and silence, looks up
 * the castable skill, then either walks the actor into reach or casts.
 */
using System;
using UnityEngine;


public class WCGAIActionSkill : _AWCGBasicAIAction {
    private Int64 _m_lSkillID;
    private Int32 _m_iLevel;
    public WCGAIActionSkill() {
        _m_lSkillID = 0;
        _m_iLevel = -1;
    }

    public override EWCGAIActionType actionType {
        get {
            return EWCGAIActionType.SKILL;
        }
    }
    public override bool needShowEnemyView {
        get {
            return true;
        }
    }
    protected override EWCGAIActionRes _dealAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int32 _deep, Int64 _timeline) {
        if (_ai.actor.BuffMgr.silenceCount > 0) {
            return EWCGAIActionRes.FAIL;
        }
        return WCGAIActionSkill.dealSkillAction(_tarInfo, _ai, _m_lSkillID, _m_iLevel, _deep, _timeline);
    }
    public static EWCGAIActionRes dealSkillAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int64 _skillId, Int32 _level, Int32 _deep, Int64 _timeline) {
        if (_tarInfo == null || !_tarInfo.enable()) {
            return EWCGAIActionRes.FAIL;
        }
        // Silence is checked here as well because the default-attack branch calls this method
        // directly, without passing through _dealAction.
        if (_ai.actor.BuffMgr.silenceCount > 0) {
            return EWCGAIActionRes.FAIL;
        }
        // 技能校验
        ActorSkillObj skillInfo = _ai.actor.SkillMgr.GetCastSkillInfo((long)_skillId, _level);
        if (skillInfo == null) {
            UnityEngine.Debug.LogError("单位所拥有技能未配置对应技能:" + _skillId + ":" + _level);
            return EWCGAIActionRes.FAIL;
        }
        // Reach is both radii plus attack range plus cast distance, and map coordinates count 100
        // reach units each, hence the squared distance times 10000. With reach 350 (squared
        // 122500), a target 3 cells away gives 90000 and the skill is cast; 4 cells gives 160000
        // and the actor moves instead.
        Int64 dis = (_ai.actor.radius + _ai.actor.GetProperty(EWCGPropertyType.ATK_RANGE) + skillInfo.cast_distance + _tarInfo.radius);
        Int64 dis2 = dis * dis;
        DLMapPos selfPos2 = _ai.actor.CenterPos;
        DLMapPos tarPos2 = _tarInfo.tarPos;
        // 先技能攻击距离内吧

        if (DLMapPos.SqrDistance(selfPos2, tarPos2) * 10000 > dis2) {
            // 否则就是派发走技能吧
            if (_ai.ActorPath.MoveToPos(tarPos2, WCGFloatValue.makeFromValue(dis), _timeline)) {
                // Moving to within reach reports DEAL_SUC so the action stays in progress; a move
                // that cannot start fails.
                return EWCGAIActionRes.DEAL_SUC;
            }
            return EWCGAIActionRes.FAIL;
        }

        // 开始和后续的登记什么的
        _ai.actor.dealSkill(skillInfo, _tarInfo, _deep, _timeline);
        return EWCGAIActionRes.DONE_SUC;
    }
    public static WCGAIActionSkill read(String _infoStr) {
        WCGAIActionSkill re = new WCGAIActionSkill();
        String[] strSub = _infoStr.Split(':');
        // Format is "id" or "id:level"; without a level the constructor's -1 stays, and parse
        // errors are not caught.
        re._m_lSkillID = Int64.Parse(strSub[0]);
        if (strSub.Length > 1) {
            re._m_iLevel = Int32.Parse(strSub[1]);
        }
        return re;
    }
}
