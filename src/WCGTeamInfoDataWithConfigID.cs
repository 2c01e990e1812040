/*
 * Holds a team config id together with a list of battle team infos. The list is built either as
 * empty entries for each race that can be randomly selected, or from server line-ups filtered to
 * the matching config id. Lookups by index or race id, and level and skin updates, all walk that
 * list; updates stop at the first entry that accepts the change.
 */
using System.Collections.Generic;
using Common;

/// <summary>
/// Team line-ups for one team configuration, one LANRARIABattleTeamInfo per race.
/// </summary>
public class WCGTeamInfoDataWithConfigID
{
    private long _m_lTeamConfigID;
    /// <summary>
    /// Null only when the line-up constructor received a null list; every member here treats null
    /// as empty.
    /// </summary>
    private List<LANRARIABattleTeamInfo> _m_lBattleTeamInfoList;

    //public properties - 
    public long TeamConfigID { get { return _m_lTeamConfigID; } }
    public LANRARIABattleTeamInfo FirstTeamInfo { get { return _m_lBattleTeamInfoList != null && _m_lBattleTeamInfoList.Count > 0 ? _m_lBattleTeamInfoList[0] : null; } }
    public int BattleInfoCount { get { return _m_lBattleTeamInfoList == null ? 0 : _m_lBattleTeamInfoList.Count; } }
    //public methods - 
    public bool updateActorLevel(long _actorId, int _newLevel)
    {
        if (_m_lBattleTeamInfoList == null)
        {
            return false;
        }
        // Returns true as soon as one entry reports updating the actor; later entries are not
        // visited.
        for (int i = 0; i < _m_lBattleTeamInfoList.Count; i++)
        {
            if (_m_lBattleTeamInfoList[i].updateActor(_actorId, _newLevel))
            {
                return true;
            }
        } 
        return false;
    }

    public void updateActorSkin(WCGCardSkinInfo _skinInfo)
    {
        if (_m_lBattleTeamInfoList == null)
        {
            return;
        }
        // As with levels, the first entry that accepts the skin ends the loop; nothing reports
        // whether any entry did.
        for (int i = 0; i < _m_lBattleTeamInfoList.Count; i++)
        {
            if (_m_lBattleTeamInfoList[i].updateActorSkin(_skinInfo))
            {
                return;
            }
        }
    }

    public LANRARIABattleTeamInfo getTeamInfoWithIndex(int _index)
    {
        if (_m_lBattleTeamInfoList == null)
        {
            return null;
        }
        // No bounds check: an index outside 0 to BattleInfoCount-1 throws
        // ArgumentOutOfRangeException from the list.
        return _m_lBattleTeamInfoList[_index];
    }
    public LANRARIABattleTeamInfo getBattleInfo(long _raceID)
    {
        if (_m_lBattleTeamInfoList == null)
        {
            return null;
        }
        for (int i = 0; i < _m_lBattleTeamInfoList.Count; i++)
        {
            var _rec = _m_lBattleTeamInfoList[i];
            // Null entries are skipped, and the first entry whose RaceId matches is returned.
            if (_rec == null)
            {
                continue;
            }

            if (_rec.RaceId == _raceID)
            {
                return _rec;
            }
        }
        return null;
    }
    //------------------------------------------------------------------------------------------------------------------------------
    public WCGTeamInfoDataWithConfigID(long _teamConfigID)
    {
        _m_lTeamConfigID = _teamConfigID;
        LANRARIABattleTeamInfo _rec = null;
        WCGRaceRefObj _race = null;

        _m_lBattleTeamInfoList = new List<LANRARIABattleTeamInfo>();
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.raceList.Count; i++)
        {
            _race = WCGSingleton<WCGRefCoreMgr>.instance.raceList[i];
            // Races that are null or cannot be randomly selected get no entry, so BattleInfoCount
            // can be smaller than the race list count.
            if (_race == null || !_race.can_be_random_select)
            {
                continue;
            }
            _rec = new LANRARIABattleTeamInfo();
            _rec.setRaceId(_race.raceId);
            _rec.setTeamConfigID(_m_lTeamConfigID);
            _m_lBattleTeamInfoList.Add(_rec);
        }
    }

    public WCGTeamInfoDataWithConfigID(long _teamConfigId, List<Common.ZALSALIO_PlayerCommonLineup> _lineupList)
    {
        // A null list leaves the config id at its default of 0 and the info list null.
        if (_lineupList == null)
        {
            return;
        }

        _m_lTeamConfigID = _teamConfigId;

        _m_lBattleTeamInfoList = new List<LANRARIABattleTeamInfo>();
        Common.ZALSALIO_PlayerCommonLineup _rec = null;
        for (int i = 0; i < _lineupList.Count; i++)
        {
            _rec = _lineupList[i];
            if (_rec == null)
            {
                continue;
            }

            // Only line-ups tagged with this config id are kept, in input order; for example, id 2
            // with line-ups tagged 1, 2, 2 yields two entries.
            if (_rec.getTeamConfigID() == _m_lTeamConfigID)
            {
                var _battleInfo = new LANRARIABattleTeamInfo(_rec.getLineUp());
                _m_lBattleTeamInfoList.Add(_battleInfo);
            }
        }
    }
}
