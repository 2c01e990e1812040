/*
 * Keeps per-actor AI values for one battle team and copies them to and from lists of
 * ZALSALIO_010_002_Iner_TeamActorAIValue records. Each actor gets one WCGBattleTeamAIValueInfo
 * entry that holds its id and its own WCGAIValueMgr. Reads and writes go through _getValueMgr,
 * which finds the entry by linear search and appends a new one on a miss. toAIInfo appends one
 * record per entry in list order, and fromAIInfo replaces all entries with ones rebuilt from
 * records.
 */
using System.Collections.Generic;


public class WCGBattleTeamAIValueMgr
{
    WCGBattleTeam _m_btBattleTeam = null;

    public WCGBattleTeam battleTeam { get { return _m_btBattleTeam; } }

    public WCGBattleTeamAIValueMgr(WCGBattleTeam _team) { _m_btBattleTeam = _team; }

    /// <summary>
    /// Pairs one actor id with its own value store; in this class instances are created only by
    /// _getValueMgr and fromAIInfo.
    /// </summary>
    public class WCGBattleTeamAIValueInfo
    {
        public long actorId;
        public WCGAIValueMgr valueMgr = new WCGAIValueMgr();

        public WCGBattleTeamAIValueInfo() 
        {
        }

        /// <summary>
        /// Builds a fresh record carrying this entry's actor id and has valueMgr write its values
        /// into the record's own value list.
        /// </summary>
        public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TeamActorAIValue makeInfo()
        {
            ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TeamActorAIValue info = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TeamActorAIValue();
            info.setActorId(actorId);
            valueMgr.toAIInfo(info.getAiValueList());
            return info;
        }
    }

    /// <summary>
    /// Despite the name this is a list, so lookups are linear and entries keep insertion order.
    /// _getValueMgr never adds a second entry for an id, but fromAIInfo copies records as given, so
    /// repeated ids are possible; lookups then use the first match.
    /// </summary>
    private List<WCGBattleTeamAIValueInfo> _m_lAIValueDic = new List<WCGBattleTeamAIValueInfo>();

    /// <summary>
    /// Reading an actor with no entry still creates and keeps an empty entry for it, so a get can
    /// grow the list.
    /// </summary>
    public int getAIValue(long _actorId, int _idx)
    {
        var valueInfo = _getValueMgr(_actorId);
        return valueInfo.valueMgr.getAIValue(_idx);
    }

    public void setAIValue(long _actorId, int _idx, int _value)
    {
        var valueInfo = _getValueMgr(_actorId);
        valueInfo.valueMgr.setAIValue(_idx, _value);

    }

    public void toAIInfo(List<ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TeamActorAIValue> _recList)
    {
        // A null list is ignored; records are appended, so anything already in _recList is kept.
        if (_recList == null)
        {
            return;
        }

        WCGBattleTeamAIValueInfo valueInfo = null;
        for (int i = 0; i < _m_lAIValueDic.Count; i++)
        {
            valueInfo = _m_lAIValueDic[i];
            _recList.Add(valueInfo.makeInfo());
        }
    }

    public void fromAIInfo(List<ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TeamActorAIValue> _data)
    {
        if (_data == null)
        {
            return;
        }

        // Existing entries are dropped even when _data is empty, which leaves the team with no
        // values; a null _data keeps them.
        _m_lAIValueDic.Clear();
        for (int i = 0; i < _data.Count; i++)
        {
            var d = _data[i];
            WCGBattleTeamAIValueInfo valueInfo = new WCGBattleTeamAIValueInfo();
            valueInfo.actorId = d.getActorId();
            valueInfo.valueMgr.fromAIInfo(d.getAiValueList());
            _m_lAIValueDic.Add(valueInfo);
        }
    }

    /// <summary>
    /// Find-or-create: returns the first entry whose actorId matches, otherwise appends a new entry
    /// for _actorId, so the result is never null.
    /// </summary>
    protected WCGBattleTeamAIValueInfo _getValueMgr(long _actorId)
    {
        WCGBattleTeamAIValueInfo valueMgr = null;
        for (int i = 0; i < _m_lAIValueDic.Count; i++)
        {
            valueMgr = _m_lAIValueDic[i];
            if (valueMgr.actorId == _actorId)
            {
                return valueMgr;
            }
        }

        valueMgr = new WCGBattleTeamAIValueInfo();
        valueMgr.actorId = _actorId;
        _m_lAIValueDic.Add(valueMgr);
        return valueMgr;
    }
}
