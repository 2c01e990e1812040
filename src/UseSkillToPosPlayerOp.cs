/// <summary>
/// 使用队伍技能在位置上
/// </summary>
public class UseSkillToPosPlayerOp : _AWCGPlayerOperation
{
    private WCGBattleTeam _m_sTeam;
    private TeamSkillObj _m_lSkillObj;
    private DLMapPos _m_vPos;
    /// <summary>
    /// Cost and resource type are copied from the skill object at construction and stay 0 and the
    /// enum default when it is null.
    /// </summary>
    private long _m_iCost;
    private EWCGResouceType _m_eType;
    /// <summary>
    /// 施放 Skill
    /// </summary>
    public UseSkillToPosPlayerOp(WCGBattleTeam _team, TeamSkillObj _skillObj, DLMapPos _pos)
    {
        _m_sTeam = _team;
        _m_lSkillObj = _skillObj;
        _m_vPos = _pos;

        if (_m_lSkillObj != null)
        {
            _m_iCost = _skillObj.reset_cost;
            _m_eType = _skillObj.costType;
        }
    }


    public override void Do(long _logicTimeMS)
    {
        // Queues only when the skill, its reference, the team and its group exist; otherwise Do
        // does nothing.
        if (_m_lSkillObj != null && _m_lSkillObj.SkillRef != null && _m_sTeam!=null && _m_sTeam.GroupObj !=null)
        {
            UseSkillToPosPlayerOp.AddCommand(_m_sTeam.GroupObj.id, _logicTimeMS, _m_vPos.x, _m_vPos.z, _m_lSkillObj.SkillRef.id);
        }
    }
    /// <summary>
    /// Fail refunds what Send deducted, and Success does the same, so after either the team's
    /// resources are back to their level before Send.
    /// </summary>
    public override void Fail()
    {
        _m_sTeam.ResourceMgr.AddOperationResources(_m_eType, _m_iCost);
    }
    public override void Send()
    {
        // The cost is deducted first; the request with the skill id and x/z point is then sent
        // only if the skill reference exists.
        _m_sTeam.ResourceMgr.RemoveOperationResources(_m_eType, _m_iCost);
        if (_m_lSkillObj != null && _m_lSkillObj.SkillRef != null)
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_026_UseTeamSkillToPos(
                _m_lSerialize, _m_lSkillObj.SkillRef.id, _m_vPos.x, _m_vPos.z));
        }
    }
    public override void Success()
    {
        _m_sTeam.ResourceMgr.AddOperationResources(_m_eType, _m_iCost);
    }

    #region static function


    /// <summary>
    /// The parameter named _y takes the z coordinate from Do and becomes the second field of the
    /// new DLMapPos.
    /// </summary>
    public static void AddCommand(int _groupId, long _timeline, int _x, int _y, long _skillId)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new UseTeamSkillToPosCommand(_timeline, _groupId, new DLMapPos(_x, _y), _skillId));
        }
    }
    #endregion
}
