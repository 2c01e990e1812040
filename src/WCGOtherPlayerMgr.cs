/*
 * Caches info on other players, one entry per UID, built from the server's
 * ZALSALIO_001_006_Inter_PlayerInfo. addOtherPlayer drops any older entry with the same UID before
 * appending the new one. OtherPlayerInfo copies identity, params, guild, experience and
 * currencies, then builds the lineup, ranked, casual and season-rank data. The season-rank list
 * stays sorted by season ID and holds at most four entries. reqLookUpOtherPlayerInfo only sends
 * the request; the reply is expected to come back through addOtherPlayer.
 */
using System.Collections.Generic;
using ZALSALIO.p001_BasicOp;
using UnityEngine;

/// <summary>
/// 其他玩家管理器
/// </summary>
public class WCGOtherPlayerMgr : WCGSingleton<WCGOtherPlayerMgr>
{

    private List<OtherPlayerInfo> _m_lOtherPlayerList;

    public WCGOtherPlayerMgr()
    {
        this._m_lOtherPlayerList = new List<OtherPlayerInfo>();
    }

    private int otherPlayerCount
    {
        get { return this._m_lOtherPlayerList.Count; }
    }

    public OtherPlayerInfo addOtherPlayer(ZALSALIO_001_006_Inter_PlayerInfo _otherPlayerInfo)
    {
        if (_otherPlayerInfo == null)
        {
            return null;
        }
        // Adding the same UID again replaces the earlier entry and moves it to the end of the
        // list.
        this.removeOtherPlayer(_otherPlayerInfo.getUid());
        OtherPlayerInfo _player = new OtherPlayerInfo(_otherPlayerInfo);

        this._m_lOtherPlayerList.Add(_player);
        return _player;
    }

    public void removeOtherPlayer(long _uId)
    {
        OtherPlayerInfo _player = this.getOtherPlayer(_uId);
        if (_player != null)
        {
            this._m_lOtherPlayerList.Remove(_player);
        }
    }

    public void clear()
    {
        this._m_lOtherPlayerList.Clear();
    }

    /// <summary>
    /// 通过 id 获取指定玩家
    /// </summary>
    public OtherPlayerInfo getOtherPlayer(long _uid)
    {
        OtherPlayerInfo _player = null;
        // Linear search by UID that returns the first match; entries are read without a null
        // check.
        for (int i = 0; i < this._m_lOtherPlayerList.Count; i++)
        {
            _player = _m_lOtherPlayerList[i];
            if (_player.UID == _uid)
            {
                return _player;
            }
        }
        return null;
    }

    /// <summary>
    /// 通过下标获得玩家信息
    /// </summary>
    /// <param name="_index">下标</param>
    public OtherPlayerInfo getOtherPlayerByIndex(int _index)
    {
        if (_index < 0 || _index >= this._m_lOtherPlayerList.Count)
        {
            return null;
        }
        return _m_lOtherPlayerList[_index];
    }

    /// <summary>
    /// 请求查看其他玩家信息
    /// </summary>
    /// <param name="_uid">uid</param>
    /// <param name="_detailsType">详细信息类型</param>
    public void reqLookUpOtherPlayerInfo(long _uid, EWCGPlayerDetailsType _detailsType)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_001_BasicOp.make_006_ReqLookUpOtherPlayerInfo(_uid, _detailsType));
    }

}

public class OtherPlayerInfo : PlayerBaseInfo
{
    public static readonly int g_ResourceTypeCount = System.Enum.GetValues(typeof(EWCGCurrency)).Length;

    private long _m_lPlayerExp;
    private string _m_sGuildName;
    /// <summary>
    /// Has one slot per EWCGCurrency value, indexed by the currency type number.
    /// </summary>
    private List<long> _m_lResourceCountList = new List<long>(new long[g_ResourceTypeCount]);

    /// <summary>
    /// 阵容列表(简易版) PlayerTeamInfo 
    /// </summary>
    private List<WCGTeamInfoDataWithConfigID> _m_lTeamConfigList = new List<WCGTeamInfoDataWithConfigID>();


    /// <summary>
    /// 玩家排位赛战绩记录
    /// </summary>
    private List<WCGPlayerRankRecordData> _m_lPlayerRankRecordDataList = new List<WCGPlayerRankRecordData>();
    /// <summary>
    /// 玩家休闲赛战绩记录
    /// </summary>
    private List<WCGPlayerCasualRecordData> _m_lPlayerCasualRecordDataList = new List<WCGPlayerCasualRecordData>();
    /// <summary>
    /// 玩家赛季排名
    /// </summary>
    private List<WCGPlayerSeasonRankData> _m_lPlayerSeasonRankDataList = new List<WCGPlayerSeasonRankData>();

    public OtherPlayerInfo(ZALSALIO_001_006_Inter_PlayerInfo _player)
    {
        // The base-class fields are set directly, and setPlayerParam also resolves the head icon
        // and the icon background.
        this._m_lUid = _player.getUid();
        this._m_sPlayerName = _player.getPlayerName();
        this.setPlayerParam(_player.getPlayerParams());
        this._m_sGuildName = _player.getGuildName();
        this._initTeamConfig(_player.getLineups());
        this._initRecord(_player);
        this._m_lPlayerExp = _player.getExp();

        // Every currency slot is reset to zero first, so a currency the server leaves out reads as
        // 0.
        for (int i = 0; i < g_ResourceTypeCount; ++i)
        {
            this._m_lResourceCountList[i] = 0;
        }
        Common.ZALSALIO_Currency _res = null;
        for (int i = 0; i < _player.getCurrencys().Count; i++)
        {
            _res = _player.getCurrencys()[i];

            if (_res == null)
            {
                continue;
            }

            // Currency types at or beyond the enum count have no slot and are skipped.
            if (_res.getType() >= this._m_lResourceCountList.Count)
            {
                continue;
            }

            this._m_lResourceCountList[_res.getType()] = _res.getValue();
        }
    }

    public long playerExp { get { return _m_lPlayerExp; } }
    public string guildName { get { return _m_sGuildName; } }
    public List<WCGPlayerRankRecordData> playerRankRecordDataList { get { return _m_lPlayerRankRecordDataList; } }
    public List<WCGPlayerCasualRecordData> playerCasualRecordDataList { get { return _m_lPlayerCasualRecordDataList; } }
    public List<WCGPlayerSeasonRankData> playerSeasonRankDataList { get { return _m_lPlayerSeasonRankDataList; } }

    /// <summary>
    /// 获取资源值
    /// </summary>
    public long getResourceValue(EWCGCurrency _type)
    {
        // The enum value is used as an index, so it must lie within 0 to g_ResourceTypeCount-1.
        return this._m_lResourceCountList[(int)_type];
    }

    public override void setPlayerParam(List<Common.ZALSALIO_PlayerParam> currencyList)
    {
        // Without a parameter dictionary nothing is cleared or resolved, and the head and
        // background keep their old values.
        if (this._m_dPlayerParam == null)
        {
            return;
        }
        this._m_dPlayerParam.Clear();
        if (currencyList != null && this._m_dPlayerParam != null)
        {
            Common.ZALSALIO_PlayerParam _res = null;
            for (int i = 0; i < currencyList.Count; i++)
            {
                _res = currencyList[i];

                if (_res == null)
                {
                    continue;
                }
                this._m_dPlayerParam.Add(_res.getParamIndex(), _res.getValue());
            }
        }

        // Parameter key 2 selects the head icon reference from playerIconMap, and key 14 below
        // selects the icon background from WCGIconBgkMgr. A key the server leaves out keeps the
        // old value.
        int _curHead = 2;
        if (this._m_dPlayerParam.ContainsKey(_curHead))
        {
            this._m_tCurHead = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(this._m_dPlayerParam[2]);
        }
        int _curBubble = 14;
        if (this._m_dPlayerParam.ContainsKey(_curBubble))
        {
            _m_cCurIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(this._m_dPlayerParam[14], false);
        }
    }
    #region 初始化阵容

    private void _initTeamConfig(List<Common.ZALSALIO_PlayerCommonLineup> _dataList)
    {
        if (_dataList == null)
        {
            return;
        }
        _m_lTeamConfigList.Clear();
        WCGTeamConfigRefObj _ref = null;
        // One lineup entry is built for each team config reference, and each one receives the
        // whole server lineup list.
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.teamConfigList.Count; i++)
        {
            _ref = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigList[i];

            if (_ref == null)
            {
                continue;
            }

            _m_lTeamConfigList.Add(new WCGTeamInfoDataWithConfigID(_ref.id, _dataList));
        }
    }

    #endregion

    #region 初始化 战绩记录
    /// <summary>
    /// 初始化战绩
    /// </summary>
    private void _initRecord(ZALSALIO_001_006_Inter_PlayerInfo _playerInfo)
    {
        if (_playerInfo == null)
        {
            return;
        }
        this._initCasualRecord(_playerInfo.getCasualStatList());
        this._initRankRecord(_playerInfo.getStatList());
        this._initSeasonInfo(_playerInfo.getRankList());
    }
    private void _initCasualRecord(List<Common.ZALSALIO_CasualStatInfo> _dataList)
    {
        // A null or empty list leaves the current records as they are instead of clearing them.
        if (_dataList == null || _dataList.Count <= 0)
        {
            return;
        }
        _m_lPlayerCasualRecordDataList.Clear();
        for (int i = 0; i < _dataList.Count; ++i)
        {
            _m_lPlayerCasualRecordDataList.Add(new WCGPlayerCasualRecordData(_dataList[i]));
        }
    }

    private void _initRankRecord(List<Common.ZALSALIO_BattleStatInfo> _dataList)
    {
        if (_dataList == null || _dataList.Count <= 0)
        {
            return;
        }
        _m_lPlayerRankRecordDataList.Clear();
        for (int i = 0; i < _dataList.Count; ++i)
        {
            _m_lPlayerRankRecordDataList.Add(new WCGPlayerRankRecordData(_dataList[i]));
        }
    }
    #endregion

    #region  赛季信息
    public void _initSeasonInfo(List<Common.ZALSALIO_SeasonRankInfo> _dataList)
    {
        if (_dataList == null || _dataList.Count <= 0)
        {
            return;
        }
        this._m_lPlayerSeasonRankDataList.Clear();
        for (int i = 0; i < _dataList.Count; ++i)
        {
            this._addSeasonRankData(new WCGPlayerSeasonRankData(_dataList[i]));
        }
    }

    /// <summary>
    /// Keeps the list in ascending seasonId order and ignores a seasonId already present. The
    /// oldest seasons are dropped past four entries. With 3, 5, 7 and 8 held, adding 6 gives 3, 5,
    /// 6, 7, 8 and then 5, 6, 7, 8. Adding 2 to that list inserts it at the front and then removes
    /// it at once.
    /// </summary>
    private void _addSeasonRankData(WCGPlayerSeasonRankData _rankData)
    {
        if (_rankData == null)
        {
            return;
        }

        int _newIndex = this._m_lPlayerSeasonRankDataList.Count;
        //检测是否有重复添加
        for (int i = 0; i < this._m_lPlayerSeasonRankDataList.Count; i++)
        {
            if (_rankData.seasonId < this._m_lPlayerSeasonRankDataList[i].seasonId)
            {
                //新插入
                _newIndex = i;
                break;
            }
            else if (_rankData.seasonId == this._m_lPlayerSeasonRankDataList[i].seasonId)
            {
                //已经添加过
                return;
            }
        }

        this._m_lPlayerSeasonRankDataList.Insert(_newIndex, _rankData);

        while (this._m_lPlayerSeasonRankDataList.Count > 4)
        {
            this._m_lPlayerSeasonRankDataList.RemoveAt(0);
        }
    }
    #endregion

    /// <summary>
    /// 获取玩家排位信息
    /// </summary>
    public WCGPlayerRankRecordData getPlayerRankRecordData(EBattleStastic _rankType)
    {
        WCGPlayerRankRecordData _stastic = null;
        for (int i = 0; i < this._m_lPlayerRankRecordDataList.Count; i++)
        {
            _stastic = this._m_lPlayerRankRecordDataList[i];
            if (_stastic == null)
            {
                continue;
            }
            if (_stastic.battleType == _rankType)
            {
                return _stastic;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取阵容详细信息
    /// </summary>
    /// <param name="_teamConfigID">配置ID</param>
    public LANRARIABattleTeamInfo getTeamInfo(long _teamConfigID, long _raceId)
    {
        // Finds the entry for the config ID and passes the race ID to it; an unknown config ID
        // gives null.
        if (this._m_lTeamConfigList != null)
        {
            WCGTeamInfoDataWithConfigID _config = null;
            for (int i = 0; i < this._m_lTeamConfigList.Count; i++)
            {
                _config = this._m_lTeamConfigList[i];
                if (_config.TeamConfigID == _teamConfigID)
                {
                    return _config.getBattleInfo(_raceId);
                }
            }
        }
        return null;
    }

}
