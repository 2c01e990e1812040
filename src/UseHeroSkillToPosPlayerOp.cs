/// <summary>
/// Casts a hero's skill at a map point, stored as plain x and z whether given directly or as a
/// DLMapPos. Send sends the skill, caster Sid and point with this op's serial number, and Do queues
/// the UseHeroSkillToPosCommand at the given logic time; both do nothing when the skill info or its
/// caster is missing. Nothing local is held, so Fail and Success are empty.
/// </summary>
public class UseHeroSkillToPosPlayerOp : _AWCGPlayerOperation
{
    public UseHeroSkillToPosPlayerOp(WCGBattleTeam _team, WCGActorUseSkillInfo _skillInfo, int _x, int _z)
    {
        _m_sTeam = _team;
        _m_siSkillInfo = _skillInfo;
        _m_iX = _x;
        _m_iZ = _z;
    }

    public UseHeroSkillToPosPlayerOp(WCGBattleTeam _team, WCGActorUseSkillInfo _skillInfo, DLMapPos _pos)
    {
        _m_sTeam = _team;
        _m_siSkillInfo = _skillInfo;
        _m_iX = _pos.x;
        _m_iZ = _pos.z;
    }

    public override void Do(long _logicTimeMS)
    {
        // Same guard as Send, so a missing caster produces neither a request nor a command.
        if (_m_siSkillInfo == null || _m_siSkillInfo.actorLogic == null)
        {
            return;
        }
        UseHeroSkillToPosPlayerOp.AddCommand(_m_sTeam.GroupObj.id, _logicTimeMS, _m_siSkillInfo.heroSkill.skill_id, _m_siSkillInfo.actorLogic.Sid, _m_iX, _m_iZ);
    }
    public override void Fail()
    {
    }
    public override void Send()
    {
        if (_m_siSkillInfo == null || _m_siSkillInfo.actorLogic == null)
        {
            return;
        }
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_030_UseHeroSkillToPos(
            _m_lSerialize, _m_siSkillInfo.heroSkill.skill_id, _m_siSkillInfo.actorLogic.Sid, _m_iX, _m_iZ));
    }
    public override void Success()
    {
    }


    #region static function


    public static void AddCommand(int _groupId, long _timeline, long _heroActorId, long _sid, int _x, int _z)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new UseHeroSkillToPosCommand(_timeline, _groupId, _heroActorId, _sid, _x, _z));
        }
    }
    #endregion
    private WCGBattleTeam _m_sTeam;
    private WCGActorUseSkillInfo _m_siSkillInfo;
    private int _m_iX;
    private int _m_iZ;
}
