/// <summary>
/// 使用队伍技能在单位上
/// </summary>
public class UseSkillToActorPlayerOp : _AWCGPlayerOperation
{
    private WCGActorLogic _m_aActor;
    private TeamSkillObj _m_lSkillObj;
    private WCGBattleTeam _m_sTeam;
    /// <summary>
    /// Cost and its resource type are copied at construction; with no skill object they stay 0 and
    /// the enum default.
    /// </summary>
    private long _m_iCost;
    private EWCGResouceType _m_eType;

    /// <summary>
    /// 施放 Skill
    /// </summary>
    public UseSkillToActorPlayerOp(WCGBattleTeam _team, TeamSkillObj _skillObj, WCGActorLogic _actor, bool refreshCD)
    {
        _m_sTeam = _team;
        _m_lSkillObj = _skillObj;
        _m_aActor = _actor;

        if (_m_lSkillObj != null)
        {
            _m_iCost = _skillObj.reset_cost;
            _m_eType = _skillObj.costType;
        }
    }

    public override void Do(long _logicTimeMS)
    {
        // Queues only when the skill, its reference, the team with its group and the actor all
        // exist; otherwise Do does nothing.
        if (_m_lSkillObj != null && _m_lSkillObj.SkillRef != null && _m_sTeam != null && _m_sTeam.GroupObj != null && _m_aActor != null)
        {
            UseSkillToActorPlayerOp.AddCommand(_m_sTeam.GroupObj.id,  _logicTimeMS, _m_aActor.Sid, _m_lSkillObj.SkillRef.id);
        }
    }
    /// <summary>
    /// Fail and Success both refund the same type and amount Send removed; e.g. a reset_cost of 30
    /// is -30 after Send and net 0 after either.
    /// </summary>
    public override void Fail()
    {
        _m_sTeam.ResourceMgr.AddOperationResources(_m_eType, _m_iCost);
    }
    public override void Send()
    {
        // The cost is deducted first and without condition; the message is sent only when the
        // skill reference and target actor exist.
        _m_sTeam.ResourceMgr.RemoveOperationResources(_m_eType, _m_iCost);
        if (_m_lSkillObj != null && _m_lSkillObj.SkillRef != null && _m_aActor != null)
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_025_UseTeamSkillToActor(
                _m_lSerialize, _m_lSkillObj.SkillRef.id, _m_aActor.Sid));
        }
    }
    public override void Success()
    {
        _m_sTeam.ResourceMgr.AddOperationResources(_m_eType, _m_iCost);
    }

    #region static function


    /// <summary>
    /// Queues the team-skill command with the target's Sid and the skill reference id, only while a
    /// battle stage instance exists.
    /// </summary>
    public static void AddCommand(int _groupId, long _timeline, long _actorSid, long _skillId)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new UseTeamSkillToActorCommand(_timeline, _groupId, _actorSid, _skillId));
        }
    }
    #endregion
}
