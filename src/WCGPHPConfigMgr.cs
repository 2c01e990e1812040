/*
 * Downloads the PHP backend config over the SDK bridge, parses it, and then serves connection,
 * resource, ad and id values from it, falling back to platInfo values. getPHPURLForLogin picks the
 * current entry of platInfo.phpUrlForLoginList, skipping entries shorter than six characters.
 * reqDownloadPHPUrlForLoginConfig sends up to four requests to that entry, then moves to the next
 * one, and shows a quit-only dialog when none is left. setPHPUrlForLoginConfig parses the reply,
 * sets isDownloadSuc and chains into the goods request and then the game-function config download,
 * which receives the caller's callback. The getters check either that a PHP URL exists or that the
 * download succeeded before using parsed values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;

/// <summary>
/// Holder filled by analysisPHPUrlForLoginConfig; a field missing from the reply keeps its earlier
/// value, while the four resource lists and the two platform lists are rebuilt on every parse that
/// gets past the status check.
/// </summary>
public class WCGPHPUrlForLoginConfig
{
    #region 原始的URL
    //登录服务器地址内外网IP和端口
    public string serverConnectIpForIpv4;//IPV4登录服务器地址
    public string serverConnectPortForIpv4;//IPV4登录服务器地端口
    public string serverConnectIpForIpv6;//IPV6登录服务器地址
    public string serverConnectPortForIpv6;//IPV6登录服务器地端口

    //原始Url：存储 加密的 原始的 C# 使用的URL
    public List<string> gamePlatResRawUrlList;//平台资源RAW地址
    /// <summary>
    /// Entry i joins the i-th rawUrl base with gameUrlPath; gamePlatResRawUrlList[i] uses the same
    /// base with platUrlPath.
    /// </summary>
    public List<string> gameResRawUrlList;//游戏资源RAW地址
    #endregion

    #region 加载CDN的地址
    //cdn地址：加载CDN的地址 url=cdnurl+/+ProjectSetting中定义的资源路径
    public List<string> gamePlatResCDNUrlList;//平台资源CDN地址
    /// <summary>
    /// Entry i pairs with gamePlatResCDNUrlList[i], as both come from the same cdnUrl base; the
    /// getters below read only index 0.
    /// </summary>
    public List<string> gameResCDNUrlList;//游戏资源CDN地址
    #endregion

    //判断游戏版本信息
    public bool isForcedUpdateClient;//客户端版本升级 是否强制升级（true 强制升级 false 不强制升级）
    public bool isPromptUpdateClient;//客户端是否提示升级
    public string newClientVersion;//客户端最新的版本
    public string newClientUpdateUrl;//客户端更新的URL
    //充值登录服务器相关URL
    public int platformId;//平台ID
    public string userSignUrl;//登录运营服务器地址
    public string rechargeSignUrl;//充值运营服务器地址

    public string customerServiceURL;//在线客服地址
    public string customerServiceEmail;//客服邮箱号

    /// <summary>
    /// Kept as text here; the pre-game notice request parses it into an integer.
    /// </summary>
    public string gameId;//游戏ID
    public string carrier;//运营商ID
    public string channel;//渠道ID
    public List<EWCGAppLoginPlatformType> loginPlatTypeList;//登陆平台类型
    public List<EWCGAppPayPlatformType> payPlatTypeList;//支付平台类型
    public string serverId;//游戏服务器ID
    /// <summary>
    /// Set by casting the integer server_status value, so it can hold numbers that are not named
    /// members.
    /// </summary>
    public EWCGServerState serverState;//游戏服务器状态

    /// <summary>
    /// 是否打开PHP广告（默认打开 在启动游戏只下载了PPHP配置 还没有下载游戏功能配置之前）
    /// </summary>
    public bool isOpenPHPAD;

	/// <summary>
	/// 是否打开PHP广告（默认不打开 在启动游戏只下载了PPHP配置 还下载游戏功能配置之后）
	/// </summary>
	public bool isOpenPHPADByVersion;
}
public class WCGPHPConfigMgr : WCGSingleton<WCGPHPConfigMgr>
{
    /// <summary>
    /// Made in the constructor and only recreated if null, so each parse writes into the same
    /// instance that phpUrlForLoginConfig hands out.
    /// </summary>
    private WCGPHPUrlForLoginConfig _m_wPHPUrlForLoginConfig;
    /// <summary>
    /// Stored so retries and the goods-then-function download chain reach the caller's callback.
    /// </summary>
    private Action _m_dDownloadPHPUrlForLoginSuc;
    /// <summary>
    /// Cleared at the start of every request and set only after a parse succeeds; several getters
    /// switch to defaults while it is false.
    /// </summary>
    private bool _m_bIsDownloadSuc;
    /// <summary>
    /// Requests sent to the current URL since the last reset.
    /// </summary>
    private int _m_iTryDownloadIndex;
    /// <summary>
    /// Position in phpUrlForLoginList; it only grows, so a skipped or abandoned entry is never
    /// tried again.
    /// </summary>
    private int _m_iPHPURLForLoginIndex;
    public WCGPHPConfigMgr()
    {
        _m_iPHPURLForLoginIndex = 0;//使用默认PHPURL
        _m_iTryDownloadIndex = 0;
        _m_bIsDownloadSuc = false;
        _m_wPHPUrlForLoginConfig = new WCGPHPUrlForLoginConfig();
    }
    public WCGPHPUrlForLoginConfig phpUrlForLoginConfig
    {
        get
        {
            return _m_wPHPUrlForLoginConfig;
        }
    }
    public bool isDownloadSuc
    {
        get
        {
            return _m_bIsDownloadSuc;
        }
    }
    /// <summary>
    /// 获取PHP的登录URL
    /// </summary>
    /// <returns></returns>
    public string getPHPURLForLogin()
    {
        //没有配置PHPURL url长度小于6个字符串（该URL没有意义）
        if (WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpUrlForLoginList==null|| WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpUrlForLoginList.Count==0)
        {
            // A missing or empty list means no PHP backend, and callers then use platInfo values
            // instead.
            return null;
        }
        if (_m_iPHPURLForLoginIndex >= WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpUrlForLoginList.Count)
        {
            // Reached when every entry has been skipped or abandoned.
            return null;
        }
        // Example: with entries of lengths 3 and 20 and index 0, the first is too short, the index
        // becomes 1, the loop returns the second, and later calls find it directly at index 1.
        // When no usable entry remains the loop leaves the index at the list count.
        string url= WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpUrlForLoginList[_m_iPHPURLForLoginIndex];
        if (url==null|| url.Length<6)
        {
            _m_iPHPURLForLoginIndex++;
            for (int i = _m_iPHPURLForLoginIndex; i < WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpUrlForLoginList.Count; i++, _m_iPHPURLForLoginIndex++)
            {
                url = WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpUrlForLoginList[_m_iPHPURLForLoginIndex];
                if (url == null || url.Length<6)
                {
                    continue;
                }
                else
                {
                    return url;
                }
            }
        }
        else
        {
            return url;
        }
        // Reached only when the loop ran out of entries.
        return null;
    }
    /// <summary>
    /// 请求PHP后台配置
    /// </summary>
    public void reqDownloadPHPUrlForLoginConfig(Action _onDownSucCallBack)
    {
        // Cleared first, so a retry or a switch of URL leaves getters on their defaults until a
        // new parse succeeds.
        _m_bIsDownloadSuc = false;
        _m_dDownloadPHPUrlForLoginSuc = _onDownSucCallBack;
        //没有配置PHP的URL直接进入游戏
        if (getPHPURLForLogin() ==null)
        {
            // With no usable URL the callback runs at once and the game continues on platInfo
            // values.
            if (_m_dDownloadPHPUrlForLoginSuc != null)
            {
                _m_dDownloadPHPUrlForLoginSuc();
            }
            return;
        }
        else if (_m_iTryDownloadIndex > 3)
        {
            //如果PHP默认URL 尝试访问了_m_iTryDownloadIndex 次没有下载成功则使用PPP的配置平台《PHP1~PHPN》
            if (_m_iPHPURLForLoginIndex+1>= WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpUrlForLoginList.Count)
            {
                // No later entry exists, so only the quit dialog is shown and the callback never
                // runs.
                Debug.LogError("PHP配置尝试下载：" + _m_iTryDownloadIndex + "次失败,请检查PHP配置下载地址和网络后重新启动游戏尝试！");
                WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*phpconfigdownloadfail"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"),
                    delegate ()
                    {
                        //断开网络重启
                        Application.Quit();
                    }
                );
			}
            else
            {
                //使用备用URL
                _m_iPHPURLForLoginIndex++;
                //重新访问（达到重新读取URL的目的）
                _m_iTryDownloadIndex = 0;
                // The recursive call reads the new entry; if it and all later entries are shorter
                // than six characters, getPHPURLForLogin returns null and the callback runs at
                // once without a config.
                reqDownloadPHPUrlForLoginConfig(_onDownSucCallBack);
            }
        }
        else
        {
            // Counts 1 to 4 go out as sends; the fifth call takes the switch branch above.
            _m_iTryDownloadIndex++;
            //发送C#与 android 交换信息
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1, 5,
                new WCGSDK2GC_001_005_RetDownloadPHPUrlForLogin(), WCGGC2SDK_001_005_ReqDownloadPHPUrlForLogin.makeData(
                    getPHPURLForLogin(), WCGSingleton<WCGSDKDataMgr>.instance.clientVersion));
        }
    }
    /// <summary>
    /// Reuses the stored callback and keeps the counter, so repeated retries move toward the switch
    /// to the next URL.
    /// </summary>
    public void retryDownloadPHPUrlForLoginConfig()
    {
        reqDownloadPHPUrlForLoginConfig(_m_dDownloadPHPUrlForLoginSuc);
    }
    /// <summary>
    /// 设置PHP配置
    /// </summary>
    public void setPHPUrlForLoginConfig(string _phpUrlForLoginConfig)
    {
        //单词重新访问次数清零
        _m_iTryDownloadIndex = 0;

        // On success the caller's callback is not run here; it is handed on through the goods
        // callback to the game-function config download.
        if (analysisPHPUrlForLoginConfig(_phpUrlForLoginConfig))
        {
            _m_bIsDownloadSuc = true;
            //好了  你的版本信息匹配成功  下载PHP商品信息  下载成功后 下载PHP游戏功能配置
            WCGSingleton<WCGPHPGoodsConfigMgr>.instance.reqGameGoodsInfo(_onDownloadPHPGameGoodsInfoCallBack);
        }
        else
        {
            // A failed parse ends in a quit-only dialog and the callback never runs.
            Debug.LogError("下载PHP配置失败,解析失败 _phpUrlForLoginConfig=" + _phpUrlForLoginConfig);
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*sever_still_close"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"),
                delegate ()
                {
                    //断开网络重启
                    Application.Quit();
                }
            );
        }
    }
    /// <summary>
    /// Only a successful goods download moves on to the game-function config, passing the stored
    /// callback along.
    /// </summary>
    private void _onDownloadPHPGameGoodsInfoCallBack(bool _isSuc)
    {
        if (_isSuc)
        {
            WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.reqDownloadPHPGameFunctionConfig(_m_dDownloadPHPUrlForLoginSuc);
        }
        else
        {
            Debug.LogError("下载PHP游戏商品数据失败,解析失败 ");
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*sever_still_close"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"),
                delegate ()
                {
                    //断开网络重启
                    Application.Quit();
                }
            );
        }
    }
    /// <summary>
    /// 获取连接的服务器IP地址
    /// </summary>
    /// <returns></returns>
    public string getConnectServerIp()
    {
        // The test is only that a PHP URL is configured, not isDownloadSuc, so before a successful
        // parse this returns the field's current value, null on a fresh config.
        string serverIp = WCGSingleton<WCGGame>.instance.mainCamera.platInfo.connectIp;
        //使用PHP的配置
        if (getPHPURLForLogin() != null)
        {
            //IPV4 
            serverIp = _m_wPHPUrlForLoginConfig.serverConnectIpForIpv4;
        }
        return serverIp;
    }
    /// <summary>
    /// 获取连接服务器的端口
    /// </summary>
    /// <returns></returns>
    public int getConnectServerPort()
    {
        int serverPort = WCGSingleton<WCGGame>.instance.mainCamera.platInfo.port;
        //使用PHP的配置
        int phpPort;
        // Falls back to the platInfo port when no PHP URL exists or the text is not an integer;
        // for example "8080" gives 8080, while null keeps the fallback.
        if (getPHPURLForLogin() != null && int.TryParse(_m_wPHPUrlForLoginConfig.serverConnectPortForIpv4, out phpPort))
        {
            //IPV4 
            serverPort = phpPort;
        }
        return serverPort;
    }
    /// <summary>
    /// 获取游戏平台资源URL
    /// </summary>
    /// <returns></returns>
    public string getGamePlatResUrl()
    {
        string serverPlatResUrl = WCGSingleton<WCGGame>.instance.mainCamera.platInfo.platResURL;

        //使用PHP的配置
        if (getPHPURLForLogin() != null&&
            _m_wPHPUrlForLoginConfig.gamePlatResCDNUrlList!= null&& _m_wPHPUrlForLoginConfig.gamePlatResCDNUrlList.Count>0)
        {
            // Only the first CDN base is used; an empty list keeps the platInfo value.
            serverPlatResUrl = _m_wPHPUrlForLoginConfig.gamePlatResCDNUrlList[0];
        }
        return serverPlatResUrl;
    }
    /// <summary>
    /// 获取游戏资源URL
    /// </summary>
    /// <returns></returns>
    public string getGameResUrl()
    {
        string serverGameResUrl = WCGSingleton<WCGGame>.instance.mainCamera.platInfo.gameResURL;
        //使用PHP的配置
        if (getPHPURLForLogin() != null &&
            _m_wPHPUrlForLoginConfig.gameResCDNUrlList != null && _m_wPHPUrlForLoginConfig.gameResCDNUrlList.Count > 0)
        {
            // Same rule as above, for game resources.
            serverGameResUrl = _m_wPHPUrlForLoginConfig.gameResCDNUrlList[0];
        }
        return serverGameResUrl;
    }
	/// <summary>
	/// 获取PHPAD地址
	/// </summary>
	/// <returns></returns>
	public string getPHPADUrl()
    {
		//请求广告
		string _L_sPhpADUrl=string.Empty;
        // After a successful parse the ad page hangs off userSignUrl; otherwise off the platInfo
        // default; with neither, the result is an empty string.
        if (_m_bIsDownloadSuc)
            _L_sPhpADUrl =string.Format("{0}/Wguide/index", _m_wPHPUrlForLoginConfig.userSignUrl);//加载广告页面
        else if (!string.IsNullOrEmpty(WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpADDefaultURL))
        {
            _L_sPhpADUrl = string.Format("{0}/Wguide/index", WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpADDefaultURL);
        }
		return _L_sPhpADUrl;
	}

	/// <summary>
	/// 获取服务器ID
	/// </summary>
	/// <returns></returns>
	public string getServerID()
    {
        // Returns the text "0" until a parse succeeds.
        if (_m_bIsDownloadSuc)
            return _m_wPHPUrlForLoginConfig.serverId;
        return "0";
    }
	/// <summary>
	/// 获取平台ID
	/// </summary>
	/// <returns></returns>
	public int getPlatformId()
    {
        // Returns 0 until a parse succeeds.
        if (_m_bIsDownloadSuc)
            return _m_wPHPUrlForLoginConfig.platformId;
        return 0;
    }
    /// <summary>
    /// 获取是否打开PHP广告
    /// </summary>
    /// <returns></returns>
    public bool getIsOpenPHPAD()
    {
        // Before a successful parse the ad counts as open.
        if (_m_bIsDownloadSuc)
            return _m_wPHPUrlForLoginConfig.isOpenPHPAD;
        return true;
    }
    /// <summary>
    /// 获取是否打开PHP广告
    /// </summary>
    /// <returns></returns>
    public bool getIsOpenPHPADByVersion()
    {
        // Before a successful parse this flag counts as closed.
        if (_m_bIsDownloadSuc)
            return _m_wPHPUrlForLoginConfig.isOpenPHPADByVersion;
        return false;
    }
    /// <summary>
    /// 解析PHP配置
    /// </summary>
    /// <param name="_phpUrlForLoginConfig"></param>
    /// <returns></returns>
    private bool analysisPHPUrlForLoginConfig(string _phpUrlForLoginConfig)
    {
        // Returns false for null text without touching the stored config.
        if (_phpUrlForLoginConfig==null)
        {
            Debug.LogError("解析PHP配置错误，phpUrlForLoginConfig == null");
            return false;
        }
        // JsonMapper.ToObject throws on malformed text; that exception is caught here and fails
        // the parse.
        JsonData jsonData;
        // Stays false unless a status key is present, non-null and true.
        bool _hasSetPHPConfig = false;
        try
        {
            jsonData = JsonMapper.ToObject(_phpUrlForLoginConfig);
            if (jsonData == null)
            {
                Debug.LogError("PHP配置配置解析失败  jsonData == null phpUrlForLoginConfig=" + _phpUrlForLoginConfig);
                return false;
            }
            if (jsonData.Keys.Contains("status") )
            {
                if (jsonData["status"] != null)
                {
                    // A status that is not a JSON boolean makes this cast throw, and the catch
                    // below turns that into a failed parse.
                    _hasSetPHPConfig = (bool)jsonData["status"];
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("PHP配置配置解析失败 ex：" + ex.ToString());
            return false;
        }
        //PHP后台没有找到对应版本的PHP信息
        if (_hasSetPHPConfig == false)
        {
            Debug.LogError("PHP配置有问题 后台没有找到该客户端版本的配置");
            return false;
        }
        string _gameUrlPath=string.Empty;
        string _gamePlatUrlPath = string.Empty;
        string _pathCDN = string.Empty;
        string _pathRaw = string.Empty;
        string loginPlatTypeListString = string.Empty;
        string payPlatTypeListString = string.Empty;

        // Recreated only if null, so fields missing from this reply keep their earlier values.
        if (_m_wPHPUrlForLoginConfig == null)
        {
            _m_wPHPUrlForLoginConfig = new WCGPHPUrlForLoginConfig();
        }
        // An exception part-way through leaves the fields assigned so far changed and returns
        // false, so the config can mix old and new values.
        try{
            #region 提取版本信息
            // Each optional field follows the same pattern: when present it is written, when
            // missing it is only logged and parsing goes on.
            if (jsonData.Keys.Contains("newestVersion")&&jsonData["newestVersion"]!=null)
            {
                _m_wPHPUrlForLoginConfig.newClientVersion = jsonData["newestVersion"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 newestVersion 字段");
            }
            if (jsonData.Keys.Contains("forceUpdate") && jsonData["forceUpdate"] != null)
            {
                _m_wPHPUrlForLoginConfig.isForcedUpdateClient =(bool)jsonData["forceUpdate"];
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 forceUpdate 字段");
            }
            if (jsonData.Keys.Contains("updateUrl") && jsonData["updateUrl"] != null)
            {
                _m_wPHPUrlForLoginConfig.newClientUpdateUrl = jsonData["updateUrl"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 updateUrl 字段");
            }
            if (jsonData.Keys.Contains("ifshowUpdate") && jsonData["ifshowUpdate"] != null)
            {
                _m_wPHPUrlForLoginConfig.isPromptUpdateClient =(bool)jsonData["ifshowUpdate"];
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 ifshowUpdate 字段");
            }
            #endregion
            if (jsonData.Keys.Contains("platform") && jsonData["platform"] != null)
            {
                // Text that is not an integer throws here and fails the whole parse.
                _m_wPHPUrlForLoginConfig.platformId = int.Parse(jsonData["platform"].ToString());
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 platform 字段");
            }
            if (jsonData.Keys.Contains("platUrlPath") && jsonData["platUrlPath"] != null)
            {
                _gamePlatUrlPath = jsonData["platUrlPath"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 platUrlPath 字段");
            }
            if (jsonData.Keys.Contains("gameUrlPath") && jsonData["gameUrlPath"] != null)
            {
                _gameUrlPath = jsonData["gameUrlPath"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 gameUrlPath 字段");
            }
            if (jsonData.Keys.Contains("ip4") && jsonData["ip4"] != null)
            {
                _m_wPHPUrlForLoginConfig.serverConnectIpForIpv4 = jsonData["ip4"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 ip4 字段");
            }
            if (jsonData.Keys.Contains("ip6") && jsonData["ip6"] != null)
            {
                _m_wPHPUrlForLoginConfig.serverConnectIpForIpv6 = jsonData["ip6"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 ip6 字段");
            }
            if (jsonData.Keys.Contains("serverPort") && jsonData["serverPort"] != null)
            {
                // One serverPort value fills both the IPv4 and the IPv6 port.
                _m_wPHPUrlForLoginConfig.serverConnectPortForIpv4 = jsonData["serverPort"].ToString();
                _m_wPHPUrlForLoginConfig.serverConnectPortForIpv6 = jsonData["serverPort"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 serverPort 字段");
            }
            if (jsonData.Keys.Contains("purchaseUrl") && jsonData["purchaseUrl"] != null)
            {
                //充值URL
                _m_wPHPUrlForLoginConfig.rechargeSignUrl = jsonData["purchaseUrl"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 purchaseUrl 字段");
            }
            if (jsonData.Keys.Contains("loginUrl") && jsonData["loginUrl"] != null)
            {
                //登录URL
                _m_wPHPUrlForLoginConfig.userSignUrl = jsonData["loginUrl"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 newestVersion 字段");
            }
            if (jsonData.Keys.Contains("cdnUrl") && jsonData["cdnUrl"] != null)
            {
                _pathCDN = jsonData["cdnUrl"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 cdnUrl 字段");
            }
            if (jsonData.Keys.Contains("rawUrl") && jsonData["rawUrl"] != null)
            {
                _pathRaw = jsonData["rawUrl"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 rawUrl 字段");
            }

            if (jsonData.Keys.Contains("custUrl") && jsonData["custUrl"] != null)
            {
                _m_wPHPUrlForLoginConfig.customerServiceURL = jsonData["custUrl"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 custUrl 字段");
            }
            if (jsonData.Keys.Contains("custEmail") && jsonData["custEmail"] != null)
            {
                _m_wPHPUrlForLoginConfig.customerServiceEmail = jsonData["custEmail"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 custEmail 字段");
            }
            if (jsonData.Keys.Contains("gameid") && jsonData["gameid"] != null)
            {
                _m_wPHPUrlForLoginConfig.gameId = jsonData["gameid"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 gameid 字段");
            }
            if (jsonData.Keys.Contains("carrier") && jsonData["carrier"] != null)
            {
                _m_wPHPUrlForLoginConfig.carrier =jsonData["carrier"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 carrier 字段");
            }
            if (jsonData.Keys.Contains("channel") && jsonData["channel"] != null)
            {
                _m_wPHPUrlForLoginConfig.channel = jsonData["channel"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 channel 字段");
            }
            if (jsonData.Keys.Contains("aosP") && jsonData["aosP"] != null)
            {
                loginPlatTypeListString = jsonData["aosP"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 aosP 字段");
            }
            if (jsonData.Keys.Contains("aosZ") && jsonData["aosZ"] != null)
            {
                payPlatTypeListString = jsonData["aosZ"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 aosZ 字段");
            }
            if (jsonData.Keys.Contains("serverId") && jsonData["serverId"] != null)
            {
                _m_wPHPUrlForLoginConfig.serverId = jsonData["serverId"].ToString();
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 serverId 字段");
            }
            if (jsonData.Keys.Contains("ifpushnew") && jsonData["ifpushnew"] != null)
            {
                _m_wPHPUrlForLoginConfig.isOpenPHPAD =(bool)jsonData["ifpushnew"];
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 ifpush 字段");
            }
            if (jsonData.Keys.Contains("ifpushbyversion") && jsonData["ifpushbyversion"] != null)
            {
                _m_wPHPUrlForLoginConfig.isOpenPHPADByVersion = (bool)jsonData["ifpushbyversion"];
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 ifpushbyversion 字段");
            }
			if (jsonData.Keys.Contains("server_status") && jsonData["server_status"] != null)
            {
                // The text is parsed as an integer before the enum cast; non-integer text fails
                // the parse.
                _m_wPHPUrlForLoginConfig.serverState = (EWCGServerState)int.Parse(jsonData["server_status"].ToString());
            }
            else
            {
                Debug.LogError("PHP配置有问题 没有配置 server_status 字段");
            }

            #region 资源路径配置分为原路径（Raw）和CDN地址 
            string url = string.Empty;
            #region PHPCDN配置
            // New lists are made on every parse, so entries from an earlier reply never remain.
            _m_wPHPUrlForLoginConfig.gamePlatResCDNUrlList = new List<string>();
            _m_wPHPUrlForLoginConfig.gameResCDNUrlList = new List<string>();

            // Bases are separated by "||", and empty pieces are dropped: "A||B||" gives A and B,
            // so each list gets A/platUrlPath or A/gameUrlPath and then B's pair. A missing cdnUrl
            // leaves both lists empty, and the getters fall back to platInfo.
            string[] arrayCdn=  _pathCDN.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < arrayCdn.Length; i++)
            {
                //cdn配置
                url = string.Format("{0}/{1}", arrayCdn[i], _gamePlatUrlPath);
                _m_wPHPUrlForLoginConfig.gamePlatResCDNUrlList.Add(url);

                url = string.Format("{0}/{1}", arrayCdn[i], _gameUrlPath);
                _m_wPHPUrlForLoginConfig.gameResCDNUrlList.Add(url);
            }
            #endregion

            #region PHP原始URL配置
            _m_wPHPUrlForLoginConfig.gamePlatResRawUrlList = new List<string>();
            _m_wPHPUrlForLoginConfig.gameResRawUrlList = new List<string>();
            // Built like the CDN lists, from the rawUrl bases.
            string[] arrayRaw = _pathRaw.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < arrayRaw.Length; i++)
            {
                //Raw排列
                url = string.Format("{0}/{1}", arrayRaw[i], _gamePlatUrlPath);
                _m_wPHPUrlForLoginConfig.gamePlatResRawUrlList.Add(url);

                url = string.Format("{0}/{1}", arrayRaw[i], _gameUrlPath);
                _m_wPHPUrlForLoginConfig.gameResRawUrlList.Add(url);
            }
            #endregion
            #endregion 

            #region 登录平台

            EWCGAppLoginPlatformType _s_sCurrLoginPlatform = EWCGAppLoginPlatformType.NONE;
            //平台信息
            _m_wPHPUrlForLoginConfig.loginPlatTypeList = new List<EWCGAppLoginPlatformType>();
            string[] _s_sArrayLoginPlatform = loginPlatTypeListString.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _s_sArrayLoginPlatform.Length; i++)
            {
                // Names are matched ignoring case; an unknown name throws and fails the whole
                // parse, while entries that parse to NONE are dropped.
                _s_sCurrLoginPlatform = (EWCGAppLoginPlatformType)System.Enum.Parse(typeof(EWCGAppLoginPlatformType), _s_sArrayLoginPlatform[i], true);
                if (_s_sCurrLoginPlatform != EWCGAppLoginPlatformType.NONE)
                {
                    _m_wPHPUrlForLoginConfig.loginPlatTypeList.Add(_s_sCurrLoginPlatform);
                }
            }
            #endregion 

            #region 支付平台
            EWCGAppPayPlatformType _s_sCurrPayPlatform = EWCGAppPayPlatformType.NONE;
            //本地充值服务器URL
            _m_wPHPUrlForLoginConfig.payPlatTypeList = new List<EWCGAppPayPlatformType>();
            string[] _s_sArrayPayPlatform = payPlatTypeListString.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _s_sArrayPayPlatform.Length; i++)
            {
                // Same rules as the login list, applied to the pay platform names.
                _s_sCurrPayPlatform =(EWCGAppPayPlatformType)System.Enum.Parse(typeof(EWCGAppPayPlatformType), _s_sArrayPayPlatform[i], true);
                if (_s_sCurrPayPlatform != EWCGAppPayPlatformType.NONE)
                {
                    _m_wPHPUrlForLoginConfig.payPlatTypeList.Add(_s_sCurrPayPlatform);
                }
            }
            #endregion
            // Reached only when every step above ran without an exception.
            return true;
        }
        catch (Exception ex)
        {
            Debug.LogError("解析PHP后台版本信息异常 ex："+ex.ToString());
            return false;
        }
    }
}
