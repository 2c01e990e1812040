/// <summary>
/// 在地图点(加偏移)召唤单位. Text: pointId:unit_type:actorId:level:xFormula:zFormula(:levelFormula).
/// </summary>
public class WCGEffectSummonPoint : WCGEffectSummon
{
    private int _m_iPointId;

    public int PointId
    {
        get { return _m_iPointId; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SUMMON_POINT; }
    }

    protected override string _example
    {
        get { return "PointId:" + base._example; }
    }

    /// <summary>
    /// _readSummon calls this before it reads the unit fields, so a bad point id is caught and
    /// logged there.
    /// </summary>
    protected override void _readLeadFields(string[] _strArr)
    {
        _m_iPointId = int.Parse(_strArr[0]);
    }

    public static new WCGEffectSummonPoint readVariable(string _str)
    {
        // A lead count of 1 shifts every unit field one place. In "3:TYPE:…" the point id is field
        // 0 and the unit type is field 1.
        return _readSummon(new WCGEffectSummonPoint(), _str, 1);
    }
}
