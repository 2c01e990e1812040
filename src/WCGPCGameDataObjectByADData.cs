// PHP中心回传玩家广告入口数据对象
public class WCGPCGameDataObjectByADData
{
    /// <summary>
    /// Every field is assigned only in the constructor and read through a getter with no setter, so
    /// an instance keeps the values it was built with.
    /// </summary>
    EWCGGameEventIndex  _m_iEventIndex;     // 事件类型
    string              _m_sAccountId;      // 平台生成的玩家账号ID
    string              _m_sServerId;       // 选中的服务器ID
    string              _m_sServerName;     // 选中的服务器名称
    string              _m_sPlayerId;       // 平台生成的玩家角色ID
    string              _m_sPlayerName;     // 角色名称
    string              _m_sPlayerLevel;    // 角色等级
    string              _m_sPartName;       // 所属公会名称
    string              _m_sVipLevel;       // VIP等级
    string              _m_sGem;            // 剩余钻石
    string              _m_sSilver;         // 剩余银两
    string              _m_sCreateRoleTime; // 角色创建时间
    /// <summary>
    /// Holds the text form of the numeric _achievedLevel argument, not a value the caller passes in
    /// as a string.
    /// </summary>
    string              _m_sAchievedLevel;  // 角色
    string              _m_sSdkProductId;   // 请输入玩家使用支付平台的时候的对应产品ID
    string              _m_sRMBMoney;       // 请输入游戏内其它付费点人民币金额, 单位是元
    string              _m_sUSMoney;        // 请输入游戏内其它付费点美金金额，单位是元
    string              _m_sExtInfo;        // 扩展数据

    /// <summary>
    /// Copies each argument into its field in parameter order without any check, so null or empty
    /// strings pass straight through to the getters. The achieved level is the one argument that
    /// arrives as a number and is stored as text.
    /// </summary>
    public            WCGPCGameDataObjectByADData(EWCGGameEventIndex _gameEventIndex, string _accountId, string _serverId, string _serverName, string _playerId, string _playerName, string _playerLevel, string _partName, string _vipLevel, string _gem, string _silver, string _createRoleTime, long _achievedLevel, string _SdkProductId, string _rmbMoney, string _usMoney, string _extInfo)
    {
        _m_iEventIndex      = _gameEventIndex;
        _m_sAccountId       = _accountId;
        _m_sServerId        = _serverId;
        _m_sServerName      = _serverName;
        _m_sPlayerId        = _playerId;
        _m_sPlayerName      = _playerName;
        _m_sPlayerLevel     = _playerLevel;
        _m_sPartName        = _partName;
        _m_sVipLevel        = _vipLevel;
        _m_sGem             = _gem;
        _m_sSilver          = _silver;
        _m_sCreateRoleTime  = _createRoleTime;
        // Concatenating the long with string.Empty yields its decimal text, so 15 becomes "15" and
        // -1 becomes "-1"; achievedLevel therefore returns a string even though the caller
        // supplies a number.
        _m_sAchievedLevel   = _achievedLevel + string.Empty;
        _m_sSdkProductId    = _SdkProductId;
        _m_sRMBMoney        = _rmbMoney;
        _m_sUSMoney         = _usMoney;
        _m_sExtInfo         = _extInfo;
    }

    /// <summary>
    /// The getters return the stored values directly; eventIndex is the only one that does not
    /// return a string.
    /// </summary>
    public EWCGGameEventIndex   eventIndex      { get { return _m_iEventIndex;      } }
    public string               accountId       { get { return _m_sAccountId;       } }
    public string               serverId        { get { return _m_sServerId;        } }
    public string               serverName      { get { return _m_sServerName;      } }
    public string               playerId        { get { return _m_sPlayerId;        } }
    public string               playerName      { get { return _m_sPlayerName;      } }
    public string               playerLevel     { get { return _m_sPlayerLevel;     } }
    public string               partName        { get { return _m_sPartName;        } }
    public string               vipLevel        { get { return _m_sVipLevel;        } }
    public string               gem             { get { return _m_sGem; } }
    public string               silver          { get { return _m_sSilver; } }
    public string               createRoleTime  { get { return _m_sCreateRoleTime; } }
    public string               achievedLevel   { get { return _m_sAchievedLevel; } }
    public string               sdkProductId    { get { return _m_sSdkProductId; } }
    public string               rmbMoney        { get { return _m_sRMBMoney; } }
    public string               usMoney         { get { return _m_sUSMoney; } }
    public string               extInfo         { get { return _m_sExtInfo; } }
}
