/*
 * Implements the PC SDK access interface for one PC channel. A lazily created instance holds the
 * login token that awake reads from the command line, the site and user IDs that
 * onPHPLoginCallBack parses, and a fixed config object. Every method that takes a callback invokes
 * it with SUC. Login packs either the config's udid or the token into JSON. Pay builds an
 * MD5-signed parameter set from the order data plus the stored IDs and sends it as an HTTP GET. So
 * awake must run before account login, and onPHPLoginCallBack must run before pay, or the token,
 * gameId and guid are null.
 */
using UnityEngine;
using System.Collections;
using System.Net;
using System.IO;
using System.Text;
using LitJson;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 当前PCSDK渠道      1、将大厅PC包放在 UnityGame/PCClient/hero_pc_unity 目录下并且把包名改成 hero_pc_unity.exe
///                   2、进入登录界面登录成功后 游戏客户端包名不要修改  并且游戏内支付方式要使用PCSDK渠道的支付方式 默认走SDK充值方式 因为是通过与服务器通信来下订单并且请求代付游戏方系统使用充值系统充值发货给玩家
/// 当前PCSDK渠道支持  1、大厅登录
/// </summary>
public class PCSDKInterface : WCGPCSDKGameAccessInterface {

    /// <summary>
    /// Created on first read of instance. The constructor is public, so other instances with their
    /// own state can also exist.
    /// </summary>
    private static PCSDKInterface _m_sInstance = null;

    /// <summary>
    /// Set only from the second command-line argument in awake. Stays null if the game was started
    /// without it.
    /// </summary>
    private string _m_sLoginToken;
    /// <summary>
    /// Filled from the "siteid" field of the decoded PHP player info, and later sent as gameId in
    /// pay.
    /// </summary>
    private string _m_sSiteId;
    /// <summary>
    /// Filled from the "userId" field of the decoded PHP player info. Used as guid in the pay
    /// signature and parameters.
    /// </summary>
    private string _m_sSDKUserId;
    private WCGPCSDKConfigObj _m_wSDKConfig;

    public PCSDKInterface() : base() {

        // Only the channel identifier comes from PCSDKConfigByShunWang. The other constructor
        // arguments are fixed here.
        _m_wSDKConfig = new WCGPCSDKConfigObj(false,
                                              false,
                                              null,
                                              false,
                                              false,
                                              PCSDKConfigByShunWang.SDKADFROM);
    }

    public static PCSDKInterface instance {
        get
        {
            if( _m_sInstance == null ){
                _m_sInstance = new PCSDKInterface();
            }
            return _m_sInstance;
        }
    }

    /// <summary>
    /// 初始化调用 (连接容器后) SDK需要立即使用的初始化逻辑可以写在这里
    /// </summary>
    public void awake() {

        // The runtime puts the executable path at index 0, so the login token is expected at index
        // 1.
        string[] temp_commandArgs = PCSDKPluginTools.instance.getCommandLineArgs();
        if (temp_commandArgs != null) {
            Debug.Log("dev-----pcsdkplugin- 顺网PC渠道登录器登录成功后会调起游戏客户端，并且传递命令行参数  exe名字  logintoken值 如下");
            if (temp_commandArgs.Length > 0) {
                Debug.Log("dev-----pcsdkplugin- exe名字: " + temp_commandArgs[0]);
            }
            if (temp_commandArgs.Length > 1) {
                _m_sLoginToken = temp_commandArgs[1];
                // Logs only whether a token was found, never the token itself.
                Debug.Log("dev-----pcsdkplugin- logintoken值: " + (string.IsNullOrEmpty(_m_sLoginToken) ? "空" : "已获取"));
            }
        }
    }

    /// <summary>
    /// SDK的初始化都可以写在这里  可以做多后期SDK初始化
    /// </summary>
    public void onStart() {
        Debug.Log("dev-----pcsdkplugin- 调用onStart");
    }

    public void initSDK( System.Action<EWCGPCSDKCallBackType,string> _callback ) {

        Debug.Log("dev-----pcsdkplugin- 调用initSDK");

        if (_callback != null) {
            // Reports success at once. No SDK work happens here.
            _callback(EWCGPCSDKCallBackType.SUC, null);
        }
        // Setting the parameter to null changes only this method's local copy, not the caller's
        // delegate.
        _callback = null;
    }

    public void updateSDK( System.Action<EWCGPCSDKCallBackType, string> _callback ) {

        Debug.Log("dev-----pcsdkplugin- 调用updateSDK");

        if (_callback != null) {
            _callback(EWCGPCSDKCallBackType.SUC,null);
        } 
        _callback = null;
    }

    public void getSDKConfig(System.Action<EWCGPCSDKCallBackType , WCGPCSDKConfigObj> _callback) {

        Debug.Log("dev-----pcsdkplugin- 调用getSDKConfig");

        if (_callback != null) {
            // Hands out the same config instance on every call, so callers share and see any
            // changes to it.
            _callback( EWCGPCSDKCallBackType.SUC, _m_wSDKConfig );
        }
        _callback = null;
    }

    public void exitGame(System.Action<EWCGPCSDKCallBackType,string> _callback) {

        Debug.Log("dev-----pcsdkplugin- 调用exitGame");

        if (_callback != null) {
            _callback( EWCGPCSDKCallBackType.SUC , null );
        }
        _callback = null;
    }

    public void login( EWCGAppLoginPlatformType _loginType, bool _isAutoLogin,
        System.Action<EWCGPCSDKCallBackType, EWCGPHPLoginOperationType, string, string ,bool > _callback ) {

        Debug.Log("dev-----pcsdkplugin- 调用login");

        // Guest login identifies the player by the config's udid. Every other login type sends the
        // command-line token.
        if (_loginType == EWCGAppLoginPlatformType.GUEST) {
            //游客模式 为了保证玩家支付订单数据是存放在中心站中 所以此模式下只用设备号自动登录也可以实现写入到中心站玩家数据中但是是游客类型账户信息
            IDictionary<string, string> temp_playerInfo = new Dictionary<string, string>();
            temp_playerInfo.Add("UID", _m_wSDKConfig.udid);
            // Serializes to a one-key object, for example udid "abc" gives {"UID":"abc"}.
            string temp_playerInfoJson = JsonMapper.ToJson(temp_playerInfo);
            if (_callback != null) {
                // In guest mode the app-ID argument is an empty string and the final flag is true.
                // Account mode passes "10672" and false.
                _callback( EWCGPCSDKCallBackType.SUC , EWCGPHPLoginOperationType.LOGIN, string.Empty , temp_playerInfoJson , true );
            }
            _callback = null;
        }
        else {
            //账号模式 正常登录验证 并且会返回游戏服务器APPID（可能是别人给你的顺网PC游戏客户端包分配好的类似于渠道号） 以及账号信息

            IDictionary<string, string> temp_loginData = new Dictionary<string, string>();
            // The token is null here if awake found fewer than two command-line arguments.
            temp_loginData.Add("token" , _m_sLoginToken);
            string temp_loginDataJson = JsonMapper.ToJson(temp_loginData);
            if (_callback != null) {
                _callback( EWCGPCSDKCallBackType.SUC , EWCGPHPLoginOperationType.LOGIN, PCSDKConfigByShunWang.APPID.ToString() , temp_loginDataJson , false );
            } 
            _callback = null;
        }
    }

    public void onPHPLoginCallBack( EWCGAppLoginPlatformType _loginType , EWCGPHPLoginVerifyCallBackType _callbackType , PHPLoginCallBackData _phpLogindata ) {
        // Player info is parsed only for a successful verify with data. Any other result leaves
        // the stored IDs unchanged.
        if( _callbackType == EWCGPHPLoginVerifyCallBackType.LOGIN_SUC && _phpLogindata != null ) {
            // 玩家信息需要解析后获得
            string playerInfoJson = WCGPHPAccessToolByURLCode.decode( _phpLogindata.player_info );

            if( string.IsNullOrEmpty( playerInfoJson ) ) {
                return;
            }

            Debug.Log("dev-----pcsdkplugin- onPHPLoginCallBack playerInfo:" + playerInfoJson);

            JsonData playerInfoJsonData = JsonMapper.ToObject(playerInfoJson);

            if( playerInfoJsonData == null ) {
                return;
            }

            // 站点ID
            if (playerInfoJsonData.Keys.Contains( "siteid" ) &&
                playerInfoJsonData["siteid"] != null ) {
                _m_sSiteId = playerInfoJsonData["siteid"].ToString();//游戏渠道对应siteId 目前游戏客户端中包含的应用id比如 110672 等  $this->getSiteId()
            }
            // SDK用户ID
            if (playerInfoJsonData.Keys.Contains( "userId" ) &&
                playerInfoJsonData["userId"] != null) {
                _m_sSDKUserId = playerInfoJsonData["userId"].ToString();//用户渠道userId
            }
        }
    }

    public void clickUserCenterBtn( int _clickIndex , System.Action<EWCGPCSDKCallBackType,string> _callback ) {

        Debug.Log("dev-----pcsdkplugin- 调用clickUserCenterBtn");

        if (_callback != null) {
            _callback(EWCGPCSDKCallBackType.SUC,null);
        }
        _callback = null;
    }

    // 服务器自行获取订单号V4

    public void getGameOrderIdBySDKExtData( WCGPHPGameDataObjectByOrderIdPostData _gameData , 
        System.Action<EWCGPCSDKCallBackType , string , WCGPHPGetGameOrderIdBySDKExtData> _callback ) {

        Debug.Log("dev-----pcsdkplugin- 调用getGameOrderIdBySDKExtData");

        if (_callback != null) {
            // The string argument is the APPID text "10672", and the ext data object is null.
            _callback(EWCGPCSDKCallBackType.SUC,PCSDKConfigByShunWang.APPID.ToString(),null);
        } 
        _callback = null;
    }
    // 锁定充值按钮    顺网PC渠道代付功能 返回SUC后 进行下一步充值  打开充值界面


    public void pay( WCGPCGameDataObjectBySDKPay _gamePayData , System.Action<EWCGPCSDKCallBackType, string> _callback ) {

        Debug.Log("dev-----pcsdkplugin- 调用pay");

        string param_disburseName = _gamePayData.gameProductName; //名称
        string param_fee = _gamePayData.rmbMoney;    //金额
        string param_guid = _m_sSDKUserId;
        // Local time formatted as a 14-digit string down to the second. The same value goes into
        // the signature and the time parameter, so they match.
        string param_time = System.DateTime.Now.ToString("yyyyMMddHHmmss");    //当前时间戳 

        string param_tranNoOut = _gamePayData.gameOrderId;//订单号  assignGameOrderId
        string param_urlNotify = _gamePayData.rechargeCallBackUrl;//充值完成后服务器通知URL
        // Both the notify and return URLs come from the same rechargeCallBackUrl.
        string param_urlReturn = _gamePayData.rechargeCallBackUrl;//充值完成后返回URL

        // Signs seven fields in a fixed order, each followed by "|". For example, name "A", fee
        // "6", guid "u", time "t", order "o" and URL "r" hash "A|6|u|t|o|r|r|". Reordering the
        // fields or changing the separator changes the signature.
        string mysign = WCGPHPAccessToolByMD5.getMD5(param_disburseName + "|" +
            param_fee + "|" + param_guid + "|" + 
            param_time + "|" + param_tranNoOut + "|" + 
            param_urlNotify + "|" + param_urlReturn + "|");

        IDictionary<string, string> dicParams = new Dictionary<string, string>(); //充值参数 必须参数

        // gameId is the site ID from the login callback, not APPID.
        dicParams.Add("gameId", _m_sSiteId);//应用ID 需要动态读取由服务器自己设计后一并下发【
        dicParams.Add("time", param_time);//充值时间 员工同步
        dicParams.Add("guid", param_guid);//渠道传来的用户id
        dicParams.Add("tranNoOut", param_tranNoOut);//str 订单号 //str 生成随机的
        dicParams.Add("fee" , param_fee);//显示的价格  有此参数是为了在如果玩家操作支付的时候去改参数时候可以定义算法判断
        dicParams.Add("disburseName", param_disburseName);//支付的时候提示的信息	//示例为饿虎传奇3 后期可以由服务器下发
        dicParams.Add("urlNotify", param_urlNotify);//从该URL返回支付结果充值成功或失败后：成功移除订单 失败保留订单
        dicParams.Add("urlReturn", param_urlReturn);//充值完成时候调起的   通知游戏服务器  我们支付已经完成  由服务器向SDK方发起支付结果查询
        // Dictionary.Add throws on a duplicate key, so each parameter name must be added once.
        dicParams.Add("sign" , mysign);

        Debug.Log("dev-----pcsdkplugin- 充值接口 parameters：" + dicParams.ToString() );

        Debug.Log("dev-----pcsdkplugin- 充值接口 url：" + PCSDKConfigByShunWang.SDKPAYURL);

        // A synchronous request: this call blocks the calling thread until the response arrives.
        HttpWebResponse WebResp = WCGSingleton<WCGPHPAccessToolByHttpGet>.instance.CreateGetHttpResponse(PCSDKConfigByShunWang.SDKPAYURL, dicParams, true);
        
        Stream dataStream = WebResp.GetResponseStream();
        StreamReader reader = new StreamReader(dataStream,Encoding.UTF8);

        // The response body is only logged. It does not affect the result passed to the callback.
        string phpResult = reader.ReadToEnd();

        Debug.Log("dev-----pcsdkplugin- 充值接口HttpGet回调：" + phpResult);

        // The reader is closed before the stream it wraps.
        reader.Close();
        dataStream.Close();

        if (_callback != null) {
            // Reports SUC whatever the pay endpoint returned.
            _callback(EWCGPCSDKCallBackType.SUC,null);
        }
        _callback = null;
    }

    //获取订单号V2
    public void openSDKRechargeInterface( WCGPCGameDataObjectByOpenSDKRechargeInterface _gameData , 
        System.Action<EWCGPCSDKCallBackType, string> _callback ) {

        Debug.Log("dev-----pcsdkplugin- 调用openSDKRechargeInterface");

        if (_callback != null) {
            // Reports success without opening any recharge interface.
            _callback(EWCGPCSDKCallBackType.SUC, null);
        }
        _callback = null;
    }

    public void gameEvent(WCGPCGameDataObjectByADData _gameADData, System.Action<EWCGPCSDKCallBackType, string> _callback) {

        Debug.Log("dev-----pcsdkplugin- 调用gameEvent");

        if (_callback != null) {
            // The event data is ignored, and only success is reported.
            _callback(EWCGPCSDKCallBackType.SUC,null);
        }
        _callback = null;
    }
}
