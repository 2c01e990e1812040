/*
 * Uses a team skill on a target actor and charges the team unless the skill is free. Do drops the
 * command if the target is missing or dead, or the team or its skill manager is absent. It then
 * checks that the skill exists and its cooldown allows use, and pays the reset cost when needed.
 * Only a successful UseSkill records the use and shows the skill icon at the target's view
 * position.
 */
using UnityEngine;

public class UseTeamSkillToActorCommand : _ABasicCommand
{
    private int _m_iGroupId;                        // groupid
    private long _m_lActorSid;                      // actor sid
    private long _m_lSkillId;                       // skillId

    public UseTeamSkillToActorCommand(long _startTimeMS, int _groupId, long _actorSid, long _skillId) :
        base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_lActorSid = _actorSid;
        _m_lSkillId = _skillId;
    }

    public UseTeamSkillToActorCommand(long _startTimeMS, byte[] _buff) :
        base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = buff.getInt();
        _m_lActorSid = buff.getLong();
        _m_lSkillId = buff.getLong();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.SKILL_TO_ACTOR; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam _team = _mgr.GetTeam(_m_iGroupId);
        WCGActorLogic _tarActor = _mgr.GetActor(_m_lActorSid);
        if (_tarActor == null || _tarActor.IsDeath() || _team == null || _team.SkillMgr == null)
            return;


        TeamSkillObj _skillObj = _team.SkillMgr.GetSkill(_m_lSkillId);
        if (_skillObj == null)
        {
            return;
        }

        if (!_skillObj.isCdEnable())
        {
            return;
        }

        bool _canFreeUse = _skillObj.CanFreeUse();

        // A reset_cost of -1 blocks paid use even when Enough succeeds, so such a skill can only
        // be used while CanFreeUse holds.
        if(!_canFreeUse)
        {
            // 不能免费使用的情况下， 看资源是否足够支付
            if (!_team.ResourceMgr.Enough(_skillObj.costType, _skillObj.reset_cost) ||
                _skillObj.reset_cost == -1)
            {
                return;
            }
        }

        // Payment is taken before UseSkill runs, and UseSkill is told through _canFreeUse whether
        // this use was free.
        if (!_canFreeUse)
        {
            // 玩家才需要扣费
            _team.ResourceMgr.RemoveResources(_skillObj.costType, _skillObj.reset_cost, _timeLineMS);
        }

        bool _useRes = _team.UseSkill(new WCGAITarAllInfoInstance(_tarActor), _m_lSkillId, _canFreeUse, 0, _timeLineMS);
        if (_useRes)
        {
            _team.BattleTaskMgr.onUseTeamSkill(_skillObj.SkillRef.id, _timeLineMS);

            WCGTeamSkillPromptMonoTask.dealAction(_tarActor.ViewPos, _skillObj.SkillRef.skill_show_icon);
        }
    }

    public override byte[] toByteBuff()
    {
        // The layout is a 4-byte group id, an 8-byte actor sid and an 8-byte skill id, 20 bytes in
        // all.
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(20);
        buff.putInt(_m_iGroupId);
        buff.putLong(_m_lActorSid);
        buff.putLong(_m_lSkillId);

        return buff.getBuf();
    }
}
