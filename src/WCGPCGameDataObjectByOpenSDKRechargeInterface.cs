// PHP中心充值对账明细上报数据对象--适用于：OPPO、华为、搜狗、小米
public class WCGPCGameDataObjectByOpenSDKRechargeInterface
{
    /// <summary>
    /// All sixteen fields are set once in the constructor and read through getters without setters,
    /// so a built instance keeps the values it was given.
    /// </summary>
    string _m_sAdfrom1;             // 对账应用游戏基层运营商渠道Code
    string _m_sAdfrom2;             // 对账应用游戏渠道CODE
    string _m_sGameId;              // 游戏代号
    string _m_sCarrier;             // 玩家账号的基层运营商渠道Code
    string _m_sPlatformId;          // 三方支付平台代号
    string _m_sRechargeCallBackUrl; // 支付成功后回调地址
    string _m_sRechargeSignUrl;     // 支付时获取验签串接口
    /// <summary>
    /// The key is kept exactly as passed and exposed through rechargeSignKey; this class only
    /// stores it and computes nothing from it.
    /// </summary>
    string _m_sRechargeSignKey;     // 支付时使用的密钥key
    string _m_sAccountId;           // 充值对账明细玩家账号
    string _m_sPlayerId;            // 充值对账明细玩家角色ID
    string _m_sPlayerName;          // 充值对账明细玩家角色name
    /// <summary>
    /// Player level is the one numeric field; every other value, including the gem and silver
    /// amounts, is held as a string, so callers format numbers before passing them in.
    /// </summary>
    int    _m_iPlayerLevel;         // 充值对账明细玩家角色等级
    string _m_sServerId;            // 充值对账明细玩家游戏区服ID
    string _m_sServerName;          // 充值对账明细玩家游戏区服的名称
    string _m_sGameGemNum;          // 玩家支付后获得的钻石数量
    string _m_sGameSilverNum;       // 玩家支付后获得的银两数量

    /// <summary>
    /// Parameters map one-to-one onto fields in declaration order, with _callBackUrl and _signUrl
    /// feeding rechargeCallBackUrl and rechargeSignUrl. Nothing is validated, so null or empty
    /// arguments are stored and returned unchanged.
    /// </summary>
    public WCGPCGameDataObjectByOpenSDKRechargeInterface(string _adfrom1, string _adfrom2, string _gameId, string _carrier, string _platformId, string _callBackUrl, string _signUrl, string _signKey, string _accountId,
        string _playerId, string _playerName, int _playerLevel, string _serverId, string _serverName, string _gameGemNum, string _gameSilverNum)
    {
        _m_sAdfrom1             = _adfrom1;
        _m_sAdfrom2             = _adfrom2;
        _m_sGameId              = _gameId;
        _m_sCarrier             = _carrier;
        _m_sPlatformId          = _platformId;
        _m_sRechargeCallBackUrl = _callBackUrl;
        _m_sRechargeSignUrl     = _signUrl;   
        _m_sRechargeSignKey     = _signKey;
        _m_sAccountId           = _accountId;
        _m_sPlayerId            = _playerId;
        _m_sPlayerName          = _playerName;
        _m_iPlayerLevel         = _playerLevel;
        _m_sServerId            = _serverId;
        _m_sServerName          = _serverName;
        _m_sGameGemNum          = _gameGemNum;
        _m_sGameSilverNum       = _gameSilverNum;
    }

    public string adfrom1               { get { return _m_sAdfrom1;             } }
    public string adfrom2               { get { return _m_sAdfrom2;             } }
    public string gameId                { get { return _m_sGameId;              } }
    public string carrier               { get { return _m_sCarrier;             } }
    public string platformId            { get { return _m_sPlatformId;          } }           
    public string rechargeCallBackUrl   { get { return _m_sRechargeCallBackUrl; } }       
    public string rechargeSignUrl       { get { return _m_sRechargeSignUrl;     } }       
    public string rechargeSignKey       { get { return _m_sRechargeSignKey;     } }       
    public string accountId             { get { return _m_sAccountId;           } }             
    public string playerId              { get { return _m_sPlayerId;            } }             
    public string playerName            { get { return _m_sPlayerName;          } }             
    /// <summary>
    /// Returns the level as an int, unlike the string getters around it.
    /// </summary>
    public int    playerLevel           { get { return _m_iPlayerLevel;         } }             
    public string serverId              { get { return _m_sServerId;            } }
    public string serverName            { get { return _m_sServerName;          } }
    public string gameGemNum            { get { return _m_sGameGemNum;          } }
    public string gameSilverNum         { get { return _m_sGameSilverNum;      } }
}
