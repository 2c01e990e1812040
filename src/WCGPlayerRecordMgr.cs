/*
 * Caches three kinds of player record received from the server: ranked battle stats keyed by stat
 * type, casual stats keyed by casual id, and season rank entries kept sorted by season id and
 * capped at four. Bulk receive methods replace a whole list, but they ignore null or empty input
 * and raise no event. Single-update methods remove the entry with the same key, append the new one
 * and raise that list's event. The req methods only send request messages and change no cached
 * state. clear empties every list and drops all event subscribers.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using GarvaFen;

public class WCGPlayerRecordMgr : WCGSingleton<WCGPlayerRecordMgr>
{
    /// <summary>
    /// These events are raised only by the single-update methods, and clear removes all their
    /// subscribers.
    /// </summary>
    public System.Action playerRankRecordUpdateEvent;
    public System.Action playerCasualRecordUpdateEvent;
    public System.Action playerSeasonRankUpdateEvent;

    private List<WCGPlayerRankRecordData> _m_lPlayerRankRecordDataList = new List<WCGPlayerRankRecordData>();

    private List<WCGPlayerCasualRecordData> _m_lPlayerCasualRecordDataList = new List<WCGPlayerCasualRecordData>();

    private List<WCGPlayerSeasonRankData> _m_lPlayerSeasonRankDataList = new List<WCGPlayerSeasonRankData>();

    /// <summary>
    /// The getters return the live lists, so callers see later updates and can also change the
    /// cache.
    /// </summary>
    public List<WCGPlayerRankRecordData> playerRankRecordDataList
    {
        get
        {
            return _m_lPlayerRankRecordDataList;
        }
    }

    public List<WCGPlayerCasualRecordData> playerCasualRecordDataList
    {
        get
        {
            return _m_lPlayerCasualRecordDataList;
        }
    }

    public List<WCGPlayerSeasonRankData> playerSeasonRankDataList
    {
        get
        {
            return _m_lPlayerSeasonRankDataList;
        }
    }

    public void onReceivePlayerCasualRecordData(List<ZALSALIO_CasualStatInfo> _dataList)
    {
        // Null or empty input keeps the current list, so an empty reply cannot wipe cached data.
        if (null == _dataList || _dataList.Count <= 0)
            return;

        _m_lPlayerCasualRecordDataList.Clear();
        for (int i = 0; i < _dataList.Count; ++i)
        {
            _m_lPlayerCasualRecordDataList.Add(new WCGPlayerCasualRecordData(_dataList[i]));
        }
    }

    public void onReceivePlayerRankRecordData(List<ZALSALIO_BattleStatInfo> _dataList)
    {
        if (null == _dataList || _dataList.Count <= 0)
            return;

        _m_lPlayerRankRecordDataList.Clear();
        for (int i = 0; i < _dataList.Count; ++i)
        {
            _m_lPlayerRankRecordDataList.Add(new WCGPlayerRankRecordData(_dataList[i]));
        }
    }

    public void onReceivePlayerSeasonRankData(List<ZALSALIO_SeasonRankInfo> _dataList)
    {
        if (null == _dataList || _dataList.Count <= 0)
            return;

        // Adding through _addSeasonRankData keeps the rebuilt list sorted by season id, skips
        // duplicates and holds at most four entries.
        _m_lPlayerSeasonRankDataList.Clear();
        for (int i = 0; i < _dataList.Count; ++i)
        {
            _addSeasonRankData(new WCGPlayerSeasonRankData(_dataList[i]));
        }
    }

    public void onPlayerRankRecordUpdate(ZALSALIO_BattleStatInfo _battleInfo)
    {
        // Stat types at or past the EBattleStastic member count are dropped before the cast below.
        if (_battleInfo.getStatType() >= ALCommon.getEnumCount(typeof(EBattleStastic)))
            return;
        int iIdx = _getRankRecordDataIdx((EBattleStastic)_battleInfo.getStatType());
        if (iIdx >= 0)
            _m_lPlayerRankRecordDataList.RemoveAt(iIdx);

        // The replacement is appended at the end, so after an update the list no longer follows
        // the order the server sent.
        _m_lPlayerRankRecordDataList.Add(new WCGPlayerRankRecordData(_battleInfo));
        if (playerRankRecordUpdateEvent != null)
        {
            playerRankRecordUpdateEvent();
        }
    }

    public void onPlaySeasonRankUpdate(ZALSALIO_SeasonRankInfo _rankInfo)
    {
        // Unlike the bulk path, the new entry is appended at the end instead of being inserted by
        // season id, and the cap of four is not applied.
        int iIdx = _getSeasonRankDataIdx(_rankInfo.getSeaonId());
        if (iIdx >= 0)
            _m_lPlayerSeasonRankDataList.RemoveAt(iIdx);

        _m_lPlayerSeasonRankDataList.Add(new WCGPlayerSeasonRankData(_rankInfo));
        if (playerSeasonRankUpdateEvent != null)
        {
            playerSeasonRankUpdateEvent();
        }
    }

    public void onPlayerCasualRecordUpdate(ZALSALIO_CasualStatInfo _data)
    {
        // Any existing entry for this casual id is removed before the new one is added, so each id
        // appears once.
        int iIdx = _getCasualRecordDataIdx(_data.getCasualId());
        if (iIdx >= 0)
            _m_lPlayerCasualRecordDataList.RemoveAt(iIdx);

        _m_lPlayerCasualRecordDataList.Add(new WCGPlayerCasualRecordData(_data));
        if (playerCasualRecordUpdateEvent != null)
        {
            playerCasualRecordUpdateEvent();
        }
    }

    public void reqPlayerSeasonRankData()
    {
        // Each req method builds one message and sends it with logging; the cached lists are not
        // touched here.
        var retMsg = WCGGSWriter_003_PlayerOp.make_028_ReqSeasonRankList();
        WCGGSClientListener.sendMsgByLog(retMsg);
    }

    public void reqPlayerRecordData()
    {
        var retMsg = WCGGSWriter_003_PlayerOp.make_027_ReqBattleStatList();
        WCGGSClientListener.sendMsgByLog(retMsg);
    }

    public void reqCasualRecordData()
    {
        var retMsg = WCGGSWriter_017_CasualOp.make_017_007_ReqCasualStatList();
        WCGGSClientListener.sendMsgByLog(retMsg);
    }

    /// <summary>
    /// Linear scan that skips null entries and returns the first record whose battle type matches,
    /// or null when that type has no record.
    /// </summary>
    public WCGPlayerRankRecordData getPlayerRankRecordData(EBattleStastic _rankType)
    {
        WCGPlayerRankRecordData rankData = null;
        for (int i = 0; i < _m_lPlayerRankRecordDataList.Count; ++i)
        {
            rankData = _m_lPlayerRankRecordDataList[i];
            if (rankData == null)
                continue;
            if (rankData.battleType == _rankType)
                return rankData;
        }
        return null;
    }

    /// <summary>
    /// Keeps the list ascending by season id by inserting before the first larger id. Example: ids
    /// [3,5,7] plus 4 give [3,4,5,7]; adding 8 then gives five entries, so the lowest, 3, is
    /// removed, leaving [4,5,7,8].
    /// </summary>
    private void _addSeasonRankData(WCGPlayerSeasonRankData _rankData)
    {
        if (_rankData == null)
            return;
        int insertIndex = _m_lPlayerSeasonRankDataList.Count;
        for (int i = 0; i < _m_lPlayerSeasonRankDataList.Count; ++i)
        {
            if (_rankData.seasonId < _m_lPlayerSeasonRankDataList[i].seasonId)
            {
                insertIndex = i;
                break;
            }
            else if (_rankData.seasonId == _m_lPlayerSeasonRankDataList[i].seasonId)
            {
                // A season id that is already present logs an error and the new entry is
                // discarded, so the first one received is kept.
                Debug.LogError("错误：服务端下发了重复的赛季ID");
                return;
            }
        }

        _m_lPlayerSeasonRankDataList.Insert(insertIndex, _rankData);
        // The list is ascending, so removing from the front drops the lowest season ids.
        while (_m_lPlayerSeasonRankDataList.Count > 4)
            _m_lPlayerSeasonRankDataList.RemoveAt(0);
    }

    private int _getSeasonRankDataIdx(int _seasonId)
    {
        for (int i = 0; i < _m_lPlayerSeasonRankDataList.Count; ++i)
        {
            if (_m_lPlayerSeasonRankDataList[i].seasonId == _seasonId)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Returns -1 when no entry has the type; callers treat that as nothing to remove.
    /// </summary>
    private int _getRankRecordDataIdx(EBattleStastic _type)
    {
        for (int i = 0; i < _m_lPlayerRankRecordDataList.Count; ++i)
        {
            if (_m_lPlayerRankRecordDataList[i] == null)
                continue;
            if (_m_lPlayerRankRecordDataList[i].battleType == _type)
                return i;
        }
        return -1;
    }

    private int _getCasualRecordDataIdx(long casualId)
    {
        for (int i = 0; i < _m_lPlayerCasualRecordDataList.Count; ++i)
        {
            if (_m_lPlayerCasualRecordDataList[i].casualId == casualId)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Declared with new, so it hides the base clear and runs only when called through this type;
    /// subscribers must register again afterwards.
    /// </summary>
    public new void clear()
    {
        this._m_lPlayerRankRecordDataList.Clear();
        this._m_lPlayerSeasonRankDataList.Clear();
        this._m_lPlayerCasualRecordDataList.Clear();
        playerRankRecordUpdateEvent = null;
        playerSeasonRankUpdateEvent = null;
        playerCasualRecordUpdateEvent = null;
    }
}

/// <summary>
/// Read-only snapshot of one season's rank info, copied from the server message at construction.
/// </summary>
public class WCGPlayerSeasonRankData
{
    private int _m_iSeasonId;
    private int _m_iRank;
    private int _m_iGrade;
    private int _m_iStar;
    private int _m_iLegendScore;

    public WCGPlayerSeasonRankData(ZALSALIO_SeasonRankInfo _info)
    {
        _m_iSeasonId = _info.getSeaonId();
        _m_iRank = _info.getRank();
        _m_iGrade = _info.getGrade();
        _m_iStar = _info.getStar();
        _m_iLegendScore = _info.getLegendScore();
    }

    public int seasonId
    {
        get
        {
            return _m_iSeasonId;
        }
    }

    public int rank
    {
        get
        {
            return _m_iRank;
        }
    }

    public int grade
    {
        get
        {
            return _m_iGrade;
        }
    }

    public int star
    {
        get
        {
            return _m_iStar;
        }
    }

    public int legendScore
    {
        get
        {
            return _m_iLegendScore;
        }
    }
}

/// <summary>
/// Read-only win, loss and draw counts for one ranked stat type; the raw stat type is cast to
/// EBattleStastic here without a range check.
/// </summary>
public class WCGPlayerRankRecordData
{
    private EBattleStastic _m_eBattleType;

    private int _m_iWinCount;

    private int _m_iLoseCount;

    private int _m_iDrawCount;

    public WCGPlayerRankRecordData(ZALSALIO_BattleStatInfo _info)
    {
        _m_eBattleType = (EBattleStastic)_info.getStatType();
        _m_iWinCount = _info.getWin();
        _m_iLoseCount = _info.getLose();
        _m_iDrawCount = _info.getDraw();
    }

    public EBattleStastic battleType
    {
        get
        {
            return this._m_eBattleType;
        }
    }

    public int winCount
    {
        get
        {
            return this._m_iWinCount;
        }
    }

    public int loseCount
    {
        get
        {
            return this._m_iLoseCount;
        }
    }

    public int drawCount
    {
        get
        {
            return this._m_iDrawCount;
        }
    }
}

/// <summary>
/// Read-only casual-mode stats for one casual id, copied at construction, including serialWin and
/// serialLose alongside the win, loss and draw totals.
/// </summary>
public class WCGPlayerCasualRecordData
{
    private long _m_lCasualId;

    private int _m_iWinCount;

    private int _m_iSerialWin;

    private int _m_iLoseCount;

    private int _m_iSerialLose;

    private int _m_iDrawCount;

    public WCGPlayerCasualRecordData(ZALSALIO_CasualStatInfo _info)
    {
        _m_lCasualId = _info.getCasualId();
        _m_iWinCount = _info.getWin();
        _m_iSerialWin = _info.getSerialWin();
        _m_iLoseCount = _info.getLose();
        _m_iSerialLose = _info.getSerialLose();
        _m_iDrawCount = _info.getDraw();
    }

    public long casualId
    {
        get
        {
            return this._m_lCasualId;
        }
    }

    public int winCount
    {
        get
        {
            return this._m_iWinCount;
        }
    }

    public int serialWin
    {
        get
        {
            return this._m_iSerialWin;
        }
    }

    public int loseCount
    {
        get
        {
            return this._m_iLoseCount;
        }
    }

    public int serialLose
    {
        get
        {
            return this._m_iSerialLose;
        }
    }

    public int drawCount
    {
        get
        {
            return this._m_iDrawCount;
        }
    }
}
