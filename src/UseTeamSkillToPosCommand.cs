/*
 * Uses a team skill at a map position, following the same guard, pay and use sequence as the
 * actor-targeted team skill command but with a position target. Only the team and its skill
 * manager are checked up front. Cooldown, cost and the -1 reset-cost rule then decide whether to
 * go on. A successful UseSkill records the use and shows the skill icon at the position's display
 * height.
 */
using UnityEngine;

public class UseTeamSkillToPosCommand : _ABasicCommand
{
    private int _m_iGroupId;                    // groupid
    private DLMapPos _m_vPos;                   // 目符位置
    private long _m_lSkillId;                   // skillid

    public UseTeamSkillToPosCommand(long _startTimeMS, int _groupId, DLMapPos _pos, long _skillId) :
        base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_vPos = _pos;
        _m_lSkillId = _skillId;
    }

    public UseTeamSkillToPosCommand(long _startTimeMS, byte[] _buff) :
        base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = buff.getInt();
        // X is read before Z because arguments evaluate left to right, matching toByteBuff; the
        // position sits between the group id and the skill id.
        _m_vPos = new DLMapPos(buff.getInt(), buff.getInt());
        _m_lSkillId = buff.getLong();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.SKILL_TO_POS; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam _team = _mgr.GetTeam(_m_iGroupId);
        if (_team == null || _team.SkillMgr == null)
        {
            return;
        }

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

        // Free use skips both the affordability test and the charge below.
        if(!_canFreeUse)
        {
            // 不能免费使用的情况下， 看资源是否足够支付
            if (!_team.ResourceMgr.Enough(_skillObj.costType, _skillObj.reset_cost) ||
                _skillObj.reset_cost == -1)
            {
                return;
            }
        }

        if(!_canFreeUse)
        {
            _team.ResourceMgr.RemoveResources(_skillObj.costType, _skillObj.reset_cost, _timeLineMS);
        }

        bool _useRes = _team.UseSkill(new WCGAITarInfoPos(_m_vPos), _m_lSkillId, _canFreeUse, 0, _timeLineMS);
        if (_useRes)
        {
            _team.BattleTaskMgr.onUseTeamSkill(_skillObj.SkillRef.id, _timeLineMS);
            // The display height is the map's show-point height at the position divided by 100.
            WCGTeamSkillPromptMonoTask.dealAction(new Vector3(_m_vPos.x, _mgr.Map.getShowPointHeight(_m_vPos) / 100,
                    _m_vPos.z), _skillObj.SkillRef.skill_show_icon);
        }
    }

    public override byte[] toByteBuff()
    {
        // The fields take 4 + 4 + 4 + 8 = 20 bytes.
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(20);
        buff.putInt(_m_iGroupId);
        buff.putInt(_m_vPos.x);
        buff.putInt(_m_vPos.z);
        buff.putLong(_m_lSkillId);

        return buff.getBuf();
    }
}
