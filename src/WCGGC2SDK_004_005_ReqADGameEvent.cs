/*
 * Packs a game event report for the ad SDK from values the caller hands in, rather than reading
 * player state itself. The only outside check is WCGSDKDataMgr.isUseSDK: when the SDK is not in
 * use, makeData returns null and builds nothing, so callers must treat null as a skipped report.
 * Everything else is copied as given, nulls included, with two conversions: the event enum becomes
 * an int and the achieved level becomes a string.
 */
using UnityEngine;

/// <summary>
/// 向AD-SDK上报游戏事件类.
/// </summary>
public class WCGGC2SDK_004_005_ReqADGameEvent
{
    #region Data member.
    /// <summary>
    /// Integer value of the EWCGGameEventIndex member passed to makeData.
    /// </summary>
    int _m_iEventIndex;

    string _m_sAccountId;
    string _m_sServerId;
    string _m_sServerName;
    string _m_sPlayerId;
    string _m_sPlayerName;
    string _m_sPlayerLevel;
    string _m_sPartName;
    string _m_sVipLevel;
    string _m_sGem;
    string _m_sSilver;
    string _m_sCreateRoleTime;
    string _m_sAchievedLevel;

    string _m_sSdkProductId;
    string _m_sRMBMoney;
    string _m_sUSMoney;

    string _m_sExtInfo;//额外数据.
    #endregion

    #region Property.
    public int eventIndex { get { return _m_iEventIndex; } }

    public string accountId { get { return _m_sAccountId; } }
    public string serverId { get { return _m_sServerId; } }
    public string serverName { get { return _m_sServerName; } }
    public string playerId { get { return _m_sPlayerId; } }
    public string playerName { get { return _m_sPlayerName; } }
    public string playerLevel { get { return _m_sPlayerLevel; } }
    public string partName { get { return _m_sPartName; } }
    public string vipLevel { get { return _m_sVipLevel; } }
    public string gem { get { return _m_sGem; } }
    public string silver { get { return _m_sSilver; } }
    public string createRoleTime { get { return _m_sCreateRoleTime; } }
    public string achievedLevel { get { return _m_sAchievedLevel; } }

    public string sdkProductId { get { return _m_sSdkProductId; } }
    public string rmbMoney { get { return _m_sRMBMoney; } }
    public string usMoney { get { return _m_sUSMoney; } }

    public string extInfo { get { return _m_sExtInfo; } }
    #endregion

    #region Construct function.
    #endregion
    


    /// <summary>
    /// 制作“向AD-SDK上报游戏事件类”的数据类对象.
    /// </summary>
    /// <returns>返回制作成功的对象，否则返回NULL.</returns>
    /// <param name="_gameEventIndex">游戏事件索引.</param>
    /// <param name="_extInfo">额外数据.</param>
    public static WCGGC2SDK_004_005_ReqADGameEvent makeData(
        EWCGGameEventIndex _gameEventIndex,

        string _accountId,
        string _serverId,
        string _serverName,
        string _playerId,
        string _playerName,
        string _playerLevel,
        string _partName,
        string _vipLevel,
        string _gem,
        string _silver,
        string _createRoleTime,
        long _achievedLevel,

        string _SdkProductId,
        string _rmbMoney, 
        string _usMoney,

        string _extInfo
        )
    {
        // This check runs before allocation, so no object exists when the SDK is off.
        if (WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK() == false)
        {
            return null;
        }

        WCGGC2SDK_004_005_ReqADGameEvent _thisObj = new WCGGC2SDK_004_005_ReqADGameEvent();
        // The enum is cast to its underlying int, so the report carries the member's number, not
        // its name.
        _thisObj._m_iEventIndex = (int)_gameEventIndex;

        _thisObj._m_sAccountId = _accountId;
        _thisObj._m_sServerId = _serverId;
        _thisObj._m_sServerName = _serverName;
        _thisObj._m_sPlayerId = _playerId;
        _thisObj._m_sPlayerName = _playerName;
        _thisObj._m_sPlayerLevel = _playerLevel;
        _thisObj._m_sPartName = _partName;
        _thisObj._m_sVipLevel = _vipLevel;
        _thisObj._m_sGem = _gem;
        _thisObj._m_sSilver = _silver;
        _thisObj._m_sCreateRoleTime = _createRoleTime;
        // Adding string.Empty turns the long into its decimal text, so 35 becomes "35". A long can
        // never be null, so unlike the string fields this one is never null.
        _thisObj._m_sAchievedLevel = _achievedLevel + string.Empty;

        _thisObj._m_sSdkProductId = _SdkProductId;
        _thisObj._m_sRMBMoney = _rmbMoney;
        _thisObj._m_sUSMoney = _usMoney;

        // The extra info is stored as passed; null or empty is not replaced.
        _thisObj._m_sExtInfo = _extInfo;
        return _thisObj;
    }
}
