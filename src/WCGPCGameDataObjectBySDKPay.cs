// PHP中心充值对账明细上报数据对象--适用于谷歌
public class WCGPCGameDataObjectBySDKPay
{
    /// <summary>
    /// Twenty-five fields, each assigned once in the constructor and read back unchanged through
    /// its own getter, so an instance is a fixed snapshot of one purchase report.
    /// </summary>
    string  _m_sAdfrom1;                    // 对账应用游戏基层运营商渠道Code
    string  _m_sAdfrom2;                    // 对账应用游戏渠道CODE
    string  _m_sGameId;                     // 游戏代号
    string  _m_sCarrier;                    // 玩家账号的基层运营商渠道Code
    string  _m_sPlatformId;                 // 三方支付平台代号
    string  _m_sRechargeCallBackUrl;        // 支付成功后回调地址
    string  _m_sRechargeSignUrl;            // 支付时获取验签串接口
    string  _m_sRechargeSignKey;            // 支付时使用的密钥key
    string  _m_sAccountId;                  // 充值对账明细玩家账号
    string  _m_sPlayerId;                   // 充值对账明细玩家角色ID
    string  _m_sPlayerName;                 // 充值对账明细玩家角色name
    /// <summary>
    /// This field is an int and playerLevel returns it as an int; it is the only field here that is
    /// not held as a string.
    /// </summary>
    int     _m_sPlayerLevel;                // 充值对账明细玩家角色等级
    /// <summary>
    /// The money amounts, the currency code and the item count are all kept as text and never
    /// parsed, so whatever format the caller builds is the format the getters return.
    /// </summary>
    string  _m_sRMBMoney;                   // 请输入玩家实际支付的人民币金额，单位是元 
    string  _m_sUSMoney;                    // 请输入玩家实际支付的美金金额，单位是元 
    string  _m_sCurrency;                   // 玩家实际支付所用的货币代号 
    string  _m_sServerId;                   // 充值对账明细玩家游戏区服ID
    string  _m_sServerName;                 // 充值对账明细玩家游戏区服的名称
    string  _m_sNum;                        // 购买的商品数量
    /// <summary>
    /// Three product identifiers are kept apart: the game's own item id, the item's display name,
    /// and the payment platform's product id in _m_sSDKProductId; each has its own getter.
    /// </summary>
    string  _m_sGameProductId;              // 游戏发放的商品ID --- 请输入游戏发放商品的全局唯一性ID
    string  _m_sGameProductName;            // 游戏发放的道具名称-- 请输入具体的游戏发放商品的名称
    string  _m_sSDKProductId;               // 请输入玩家使用支付平台的时候的对应产品ID
    string  _m_sGameOrderID;                // 请求游戏平台发放内购购买凭据的时候游戏服务器返回的玩家订单ID
    string  _m_sGameGemNum;                 // 玩家支付后获得的钻石数量
    string  _m_sGameSilverNum;              // 玩家支付后获得的银两数量
    string  _m_wGameExtInfo;                // 请输入游戏方根据需要传递的信息

    /// <summary>
    /// Takes twenty-five arguments in field order and copies each one across without checks.
    /// Because most of them are strings with similar meanings, swapping two neighbours such as
    /// _rmbMoney and _usMoney still compiles, and the mistake shows up only in what the getters
    /// return.
    /// </summary>
    public WCGPCGameDataObjectBySDKPay(string _adfrom1, string _adfrom2, string _gameId, string _carrier, string _platformId, string _callBackUrl, string _signUrl, string _signKey, string _accountId,
     string _playerId, string _playerName, int _playerLevel, string _rmbMoney, string _usMoney, string _currency, string _serverId, string _serverName, string _num, string _gameProductId, 
     string _gameProductName, string _sdkProductId, string _gameOrderId, string _gameGemNum, string _gameSilverNum, string _gameExtInfo)
    {
        _m_sAdfrom1                 = _adfrom1;
        _m_sAdfrom2                 = _adfrom2;
        _m_sGameId                  = _gameId;
        _m_sCarrier                 = _carrier;
        _m_sPlatformId              = _platformId;
        _m_sRechargeCallBackUrl     = _callBackUrl;
        _m_sRechargeSignUrl         = _signUrl;   
        _m_sRechargeSignKey         = _signKey;
        _m_sAccountId               = _accountId;
        _m_sPlayerId                = _playerId;
        _m_sPlayerName              = _playerName;
        _m_sPlayerLevel             = _playerLevel;
        _m_sRMBMoney                = _rmbMoney;
        _m_sUSMoney                 = _usMoney;
        _m_sCurrency                = _currency;
        _m_sServerId                = _serverId;
        _m_sServerName              = _serverName;
        _m_sNum                     = _num;
        _m_sGameProductId           = _gameProductId;
        _m_sGameProductName         = _gameProductName;
        _m_sSDKProductId            = _sdkProductId;
        _m_sGameOrderID             = _gameOrderId;
        _m_sGameGemNum              = _gameGemNum;
        _m_sGameSilverNum           = _gameSilverNum;

        // The extension info is assigned after the other fields but, like them, is stored
        // unchanged; gameExtInfo returns it.
        _m_wGameExtInfo             = _gameExtInfo;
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
    /// playerLevel is the only getter returning an int; every other getter returns the stored
    /// string.
    /// </summary>
    public int    playerLevel           { get { return _m_sPlayerLevel;         } }             
    public string rmbMoney              { get { return _m_sRMBMoney;            } }                
    public string usMoney               { get { return _m_sUSMoney;             } }                 
    public string currency              { get { return _m_sCurrency;            } }                
    public string serverId              { get { return _m_sServerId;            } }
    public string serverName            { get { return _m_sServerName;          } }
    public string num                   { get { return _m_sNum;                 } }
    public string gameProductId         { get { return _m_sGameProductId;       } }
    public string gameProductName       { get { return _m_sGameProductName;     } }
    public string sdkProductId          { get { return _m_sSDKProductId;        } }
    public string gameOrderId           { get { return _m_sGameOrderID;         } }
    public string gameGemNum            { get { return _m_sGameGemNum;          } }
    public string gameSilverNum         { get { return _m_sGameSilverNum;       } }
    public string gameExtInfo           { get { return _m_wGameExtInfo;         } }
}
