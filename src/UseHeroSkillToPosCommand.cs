/*
 * Casts a hero's skill at a map position after checking that it can be used. Do resolves the team
 * and the actor, then asks the actor's skill manager for a usable skill; a null result shows a
 * cooldown notice. It rejects silenced actors and out-of-range targets. Otherwise it applies the
 * skill's init effects, resets its cooldown group, performs the skill at the position and reports
 * the use to the team's battle task manager.
 */
using UnityEngine;

public class UseHeroSkillToPosCommand : _ABasicCommand
{
    private int _m_iGroupId;                        // groupid
    private long _m_lSkillId;                       // skillid
    private long _m_lActorSid;
    private DLMapPos _m_vPos;


    public UseHeroSkillToPosCommand(long _startTimeMS, int _groupId, long _skillId, long _sid, int _x, int _z) :
        base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_lSkillId = _skillId;
        _m_lActorSid = _sid;
        _m_vPos = new DLMapPos(_x, _z);
    }

    public UseHeroSkillToPosCommand(long _startTimeMS, byte[] _buff) :
        base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = buff.getInt();
        _m_lSkillId = buff.getLong();
        _m_lActorSid = buff.getLong();
        // C# evaluates arguments left to right, so X is read before Z, matching toByteBuff.
        _m_vPos = new DLMapPos(buff.getInt(), buff.getInt());
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.USE_HERO_SKILL; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam _team = _mgr.GetTeam(_m_iGroupId);
        if (_team == null)
            return;
        // 查找skill
        WCGActorLogic _actor = _mgr.GetActor(_m_lActorSid);
        if (_actor == null)
            return;

        WCGActorUseSkillInfo _useSkillInfo = _actor.SkillMgr.getCanUseSkillInfo(_m_lSkillId);
        if (_useSkillInfo == null)
        {
            // The cooldown notice appears only when the command belongs to the local team,
            // SelfTeam.
            if (_team == _mgr.SelfTeam)
            {
                WCGStageTranslateTxtNoticeMonoTask.dealAction("#*skill_in_cd");       // 技能冷却按钮
            }
            return;
        }

        // 如果被禁止则不发动
        if (_actor.BuffMgr.silenceCount > 0)
            return;

        // 看看能否发起对当前目标的技能攻击
        ActorSkillObj _skillObj = _useSkillInfo.skillObj;
        if (_skillObj == null)
            return;

        // Reach is the actor's radius plus its attack range property plus the skill's cast
        // distance.
        long _range = _actor.radius + _actor.GetProperty(EWCGPropertyType.ATK_RANGE) + _skillObj.cast_distance;

        // Squared map distance times 10000 is compared with reach squared, so reach is counted in
        // hundredths of a map unit. With reach 550, a squared distance of 25 gives 250000 and
        // passes, while 36 gives 360000 and is rejected.
        if(DLMapPos.SqrDistance(_actor.CenterPos, _m_vPos)* 10000 > _range *_range)
        {
            WCGStageTranslateTxtNoticeMonoTask.dealAction("#*hero_skill_cast_range_error");       // 释放范围不够   不再发送 攻击命令
            return;
        }

        // 全局use
        EffectCommand.directDealEffectList(_actor, new WCGAITarInfoInstance(_actor), _useSkillInfo.heroSkill.init_effect, 0, _timeLineMS);
        // 重置cd
        _actor.SkillMgr.ResetCD(_skillObj.skillLevel.cd_group, _skillObj.getCdTime(_actor.atk_speed));
        _actor.dealSkill(_skillObj, new WCGAITarInfoPos(_m_vPos), 0, _timeLineMS);

        _actor.BelongTeam.BattleTaskMgr.onUseHeroSkill(_skillObj.SkillId,  _timeLineMS);
    }

    public override byte[] toByteBuff()
    {
        // The five fields take 4 + 8 + 8 + 4 + 4 = 28 bytes.
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(28);
        buff.putInt(_m_iGroupId);
        buff.putLong(_m_lSkillId);
        buff.putLong(_m_lActorSid);
        buff.putInt(_m_vPos.x);
        buff.putInt(_m_vPos.z);

        return buff.getBuf();
    }
}
