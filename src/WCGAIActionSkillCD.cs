/*
 * Follows the same flow as WCGAIActionSkill, but dealSkillAction_CD waits on cooldown. Once the
 * target is in reach, a skill still cooling down leaves the actor in place and reports DEAL_SUC,
 * and only a ready skill is cast. The index and default-attack actions reuse this static core.
 */
using System;
using UnityEngine;


public class WCGAIActionSkillCD : _AWCGBasicAIAction {
    private Int64 _m_lSkillID;
    private Int32 _m_iLevel;
    public WCGAIActionSkillCD() {
        _m_lSkillID = 0;
        _m_iLevel = -1;
    }

    public override EWCGAIActionType actionType {
        get {
            return EWCGAIActionType.SKILL_CD;
        }
    }
    public override bool needShowEnemyView {
        get {
            return true;
        }
    }
    protected override EWCGAIActionRes _dealAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int32 _deep, Int64 _timeline) {
        // dealSkillAction_CD does not check silence itself, so on this path this check is what
        // blocks a silenced caster.
        if (_ai.actor.BuffMgr.silenceCount > 0) {
            return EWCGAIActionRes.FAIL;
        }
        return WCGAIActionSkillCD.dealSkillAction_CD(_tarInfo, _ai, _m_lSkillID, _m_iLevel, _deep, _timeline);
    }
    public static EWCGAIActionRes dealSkillAction_CD(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int64 _skillId, Int32 _level, Int32 _deep, Int64 _timeline) {
        if (_tarInfo == null || !_tarInfo.enable()) {
            return EWCGAIActionRes.FAIL;
        }
        // 技能冷却, 没什么反应
        // 技能校验
        ActorSkillObj skillInfo = _ai.actor.SkillMgr.GetCastSkillInfo((long)_skillId, _level);
        if (skillInfo == null) {
            UnityEngine.Debug.LogError("单位所拥有技能未配置对应技能:" + _skillId + ":" + _level + "  actor:" + _ai.actor.ActorRef.id + "  level:" + _ai.actor.level);
            return EWCGAIActionRes.FAIL;
        }

        // Same reach test as dealSkillAction: coordinates times 100 against reach, e.g. reach 350
        // lets a target 3 cells away (90000 against 122500) through to the cooldown check.
        Int64 dis = (_ai.actor.radius + _ai.actor.GetProperty(EWCGPropertyType.ATK_RANGE) + skillInfo.cast_distance + _tarInfo.radius);
        Int64 dis2 = dis * dis;
        DLMapPos selfPos2 = _ai.actor.CenterPos;
        DLMapPos tarPos2 = _tarInfo.tarPos;
        // 先技能攻击距离内吧

        if (DLMapPos.SqrDistance(selfPos2, tarPos2) * 10000 > dis2) {
            // 否则就是派发走技能吧
            if (_ai.ActorPath.MoveToPos(tarPos2, WCGFloatValue.makeFromValue(dis), _timeline)) {
                return EWCGAIActionRes.DEAL_SUC;
            }
            return EWCGAIActionRes.FAIL;
        }

        // Cooldown is checked only after range, so an actor out of reach still approaches while
        // its skill is cooling down.
        if (!skillInfo.checkCD()) {
            return EWCGAIActionRes.DEAL_SUC;
        }
        // 开始和后续的登记什么的
        _ai.actor.dealSkill(skillInfo, _tarInfo, _deep, _timeline);
        return EWCGAIActionRes.DONE_SUC;
    }
    public static WCGAIActionSkillCD read(String _infoStr) {
        WCGAIActionSkillCD re = new WCGAIActionSkillCD();
        String[] strSub = _infoStr.Split(':');
        // Format is "id" or "id:level"; the level defaults to -1 and parse errors throw.
        re._m_lSkillID = Int64.Parse(strSub[0]);
        if (strSub.Length > 1) {
            re._m_iLevel = Int32.Parse(strSub[1]);
        }
        return re;
    }
}
