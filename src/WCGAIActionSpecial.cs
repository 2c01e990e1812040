/*
 * Runs one of several built-in behaviours chosen by enum name: following the main path, walking to
 * the target position, wandering near an owner, or the default attack with or without cooldown
 * waiting. Movement cases report DEAL_SUC while under way and DONE_SUC when finished. The attack
 * cases reuse the shared skill cores and add the DEF_ATT trigger after a completed attack.
 */
using System;
using UnityEngine;


public class WCGAIActionSpecial : _AWCGBasicAIAction {
    private EWCGAIActionSpecialType _m_eSpecialType;
    protected WCGAIActionSpecial() {
        _m_eSpecialType = EWCGAIActionSpecialType.NONE;
    }

    public override EWCGAIActionType actionType {
        get {
            return EWCGAIActionType.SPECIAL;
        }
    }
    public override bool needShowEnemyView {
        get {
            return true;
        }
    }
    protected override EWCGAIActionRes _dealAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int32 _deep, Int64 _timeline) {
        // 编写的处理时, 始终有tarInfo和tarPos记录
        if (_m_eSpecialType == EWCGAIActionSpecialType.NONE) {
            return EWCGAIActionRes.DONE_SUC;
        }
        if (_tarInfo == null || _ai == null || _ai.actor == null) {
            return EWCGAIActionRes.FAIL;
        }
        if (_m_eSpecialType == EWCGAIActionSpecialType.MOV_NEXT_POINT) {
            // 查找下一节点并移动，直到完成
            if (_ai.ActorPath.MoveMainPath(_timeline)) {
                return EWCGAIActionRes.DONE_SUC;
            } else {
                return EWCGAIActionRes.DEAL_SUC;
            }
        }
        if (_m_eSpecialType == EWCGAIActionSpecialType.MOV) {
            // 查找下一位置并移动，直到完成
            if (_ai.ActorPath.MoveToPos(_tarInfo.tarPos, WCGFloatValue.zero, _timeline)) {
                return EWCGAIActionRes.DONE_SUC;
            } else {
                return EWCGAIActionRes.DEAL_SUC;
            }
        }
        if (_m_eSpecialType == EWCGAIActionSpecialType.RND_MOV_OWNER) {
            // The candidate step is the current centre plus a random direction drawn from the
            // battle manager for this timeline.
            WCGBattleMapExpandFieldDealer.WCGDirInfo dir = WCGBattleMapExpandFieldDealer.GetRndDirection(_ai.actor.BelongTeam.BattleMgr, _timeline);
            DLMapPos tarPos = _ai.actor.CenterPos;
            DLMapPos actorPos = _ai.actor.CenterPos;
            DLMapPos newPos = new DLMapPos(tarPos.x + dir.x, tarPos.z + dir.z);
            // 查看前方是否过远或者与singleTar相关关系不符
            if (_ai.actor.Owner != null) {
                DLMapPos ownPos = _ai.actor.Owner.CenterPos;
                int patrol_radius = _ai.actor.Owner.ActorRef.patrol_radius;
                // A patrol radius of zero or less falls back to 1000.
                if (patrol_radius <= 0) {
                    patrol_radius = 1000;
                }
                if (DLMapPos.Distance(newPos, ownPos).v > patrol_radius) {
                    // 两者 <0 1 >0 , 远离目标，需要重新调整
                    Int32 dx = ownPos.x - newPos.x;
                    Int32 dz = ownPos.z - newPos.z;
                    if (dx > 0) {
                        dx = 1;
                    } else if (dx < 0) {
                        dx = -1;
                    }
                    if (dz > 0) {
                        dz = 1;
                    } else if (dz < 0) {
                        dz = -1;
                    }
                    newPos.x = actorPos.x + dx;
                    newPos.z = actorPos.z + dz;
                }
            }
            // Walkability uses the height of the actor's current cell together with its weight,
            // move type and collision flag.
            Int16 actorHeight = _ai.actor.BelongTeam.BattleMgr.Map.GetPointInfo(_ai.actor.CenterPos).height;
            if (_ai.actor.BelongTeam.BattleMgr.Map.walkable(newPos.x, newPos.z, actorHeight, _ai.actor.ActorRef.weight, _ai.actor.ActorRef.move_type, _ai.actor.IgnoreCollide)) {
                _ai.actor.MoveTo(newPos, _ai.actor.move_speed, _timeline);
            } else {
                // 无法移动，changeIdle下，避免长期保持计算行为树
                _ai.actor.Control(_ai.actor, EWCGControlState.NORMAL, (int)(100000 / _ai.actor.move_speed), _timeline);
            }
            // Reports DONE_SUC whether the actor moved or was held; the hold lasts 100000 /
            // move_speed, e.g. 200 at speed 500.
            return EWCGAIActionRes.DONE_SUC;
        }
        if (_m_eSpecialType == EWCGAIActionSpecialType.DEFAULT_ATK || _m_eSpecialType == EWCGAIActionSpecialType.DEFAULT_ATK_OK) {
            EWCGAIActionRes re = EWCGAIActionRes.FAIL;
            // Both attack forms use the level's attackSkillId with level -1; DEFAULT_ATK casts
            // whenever in reach, DEFAULT_ATK_OK also waits for cooldown.
            if (_m_eSpecialType == EWCGAIActionSpecialType.DEFAULT_ATK) {
                re = WCGAIActionSkill.dealSkillAction(_tarInfo, _ai, _ai.actor.ActorLevel.attackSkillId, -1, _deep, _timeline);
            } else if (_m_eSpecialType == EWCGAIActionSpecialType.DEFAULT_ATK_OK) {
                re = WCGAIActionSkillCD.dealSkillAction_CD(_tarInfo, _ai, _ai.actor.ActorLevel.attackSkillId, -1, _deep, _timeline);
            }
            // 默认攻击时，会触发DEF_ATT
            if (re == EWCGAIActionRes.DONE_SUC) {
                _ai.actor.Trigger(EWCGSkillTriggerType.DEF_ATT, _tarInfo, _deep, _timeline);
            }
            return re;
        }
        // Any other special type fails.
        return EWCGAIActionRes.FAIL;
    }

    public static WCGAIActionSpecial read(String _infoStr) {
        WCGAIActionSpecial re = new WCGAIActionSpecial();
        // Names match case-insensitively; an unknown name makes Enum.Parse throw, which is not
        // caught.
        re._m_eSpecialType = (EWCGAIActionSpecialType)Enum.Parse(typeof(EWCGAIActionSpecialType), _infoStr, true);
        return re;
    }
}
