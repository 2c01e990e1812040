/// <summary>
/// 技能CD组对象
/// </summary>
public class SkillCDObj
{
	/// <summary>
	/// Per-group cooldown state: total duration and elapsed count.
	/// </summary>
	public long group;			//CD组
	public long cdTime;			//CD时间
	public long time;			//记时

    public SkillCDObj(long _group)
    {
        group = _group;
    }


    /// <summary>
    /// toCDInfo and fromCDInfo copy all three fields, including the group id, to and from the
    /// protocol record.
    /// </summary>
    public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorCDInfo toCDInfo()
    {
        ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorCDInfo _info = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorCDInfo();
        _info.setCdGroupId(group);
        _info.setCdTotalTime(cdTime);
        _info.setTime(time);
        return _info;
    }

    public void fromCDInfo(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorCDInfo _info)
    {
        group = _info.getCdGroupId();
        cdTime = _info.getCdTotalTime();
        time = _info.getTime();
    }
}
