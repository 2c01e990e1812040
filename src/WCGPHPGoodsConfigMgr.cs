/*
 * Fetches the shop goods configuration from a PHP backend through the SDK bridge, parses the
 * two-table JSON reply into a list of goods entries, and then fills in store display prices from
 * the SDK one goods entry at a time. reqGameGoodsInfo builds the request from the login config
 * held by WCGPHPConfigMgr. The reply reaches onDownloadSucCallBack or onDownloadFailCallBack, and
 * the fail path schedules a retry until the attempt counter reaches its limit. _analysis rebuilds
 * the shared goods list, with help from _analysisGameGoodsInfoJsonData; the lookup methods and the
 * price chain then read and update that list. The file also holds a player variable value object
 * and a pooled cache of those objects.
 */
using GarvaFen;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏内管理PHP获取的商品信息
/// </summary>
public class WCGPHPGoodsConfigMgr : WCGSingleton<WCGPHPGoodsConfigMgr>
{
    /// <summary>
    /// 定义php后台的域名请求类型
    /// </summary>
    private const Int32 REQPHPURLTYPE = 402;
    /// <summary>
    /// 当请求报错时,重试下载的次数
    /// </summary>
    private const Int32 TRYDOWNLOADCOUNT = 3;
    /// <summary>
    /// 商品数据
    /// </summary>
    private List<WCGPHPGameGoodsInfoConfig> _m_lGameGoodsInfoList;
    /// <summary>
    /// 下载完成的回调
    /// </summary>
    private Action<Boolean> _m_dDownloadCallBack;
    /// <summary>
    /// Set to true as soon as a download reply is handled, before parsing, so it means a reply
    /// arrived, not that the goods list parsed correctly. clearAll sets it back to false.
    /// </summary>
    private Boolean _m_bIsDownloadSuc;
    /// <summary>
    /// 当报错时, 已经重试下载的次数 
    /// </summary>
    private Int32 _m_iTryDownloadIndex;
    /// <summary>
    /// Listener told about every display price passed to setShowPriceBySDK, keyed by game goods id.
    /// </summary>
    private Action<Int64, String> _m_dOnShowPriceChg;

    /// <summary>
    /// Starts with an empty goods list and a zeroed retry counter, so lookups before any download
    /// return null instead of throwing.
    /// </summary>
    public WCGPHPGoodsConfigMgr()
    {
        _m_lGameGoodsInfoList = new List<WCGPHPGameGoodsInfoConfig>();
        _m_bIsDownloadSuc = false;
        _m_iTryDownloadIndex = 0;
    }



    /// <summary>
    /// 商品数据
    /// </summary>
    public List<WCGPHPGameGoodsInfoConfig> goodsInfoCfgList
    {
        get
        {
            return _m_lGameGoodsInfoList;
        }
    }

    /// <summary>
    /// 下载php后台商品配置是否成功
    /// </summary>
    public Boolean isDownloadSuc
    {
        get
        {
            return _m_bIsDownloadSuc;
        }
    }

    /// <summary>
    /// 下载完成后的回调
    /// </summary>
    public Action<Boolean> downloadCallBack
    {
        get
        {
            return _m_dDownloadCallBack;
        }
    }

    /// <summary>
    /// Unlike downloadCallBack, this listener is public to set, and clearAll leaves it in place.
    /// </summary>
    public Action<Int64, String> onShowPriceChg
    {
        get
        {
            return _m_dOnShowPriceChg;
        }
        set
        {
            _m_dOnShowPriceChg = value;
        }
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    public void clearAll()
    {
        // The list is only emptied, not replaced, so callers holding goodsInfoCfgList keep the
        // same list instance.
        if (null != _m_lGameGoodsInfoList)
        {
            _m_lGameGoodsInfoList.Clear();
        }

        _m_bIsDownloadSuc = false;
        // Resetting the counter gives the next reqGameGoodsInfo call a full set of retry attempts;
        // the download callback and the price listener are kept.
        _m_iTryDownloadIndex = 0;
    }

    #region 请求商品配置信息

    /// <summary>
    /// 请求php上的配置数据
    /// </summary>
    public void reqGameGoodsInfo(Action<Boolean> _onDownloadCallBack)
    {
        // The counter counts attempts in the current download cycle. With TRYDOWNLOADCOUNT at 3,
        // calls one to three each send a request. A fourth call, normally coming from the retry
        // path, finds 3 >= 3, resets the counter and reports false without sending anything.
        if (_m_iTryDownloadIndex >= TRYDOWNLOADCOUNT)
        {
            _m_iTryDownloadIndex = 0;
            if (null != _onDownloadCallBack)
            {
                _onDownloadCallBack(false);
            }
            return;
        }

        _m_iTryDownloadIndex += 1;
        // Stored so that the success, fail and retry paths can all reach the caller, since they
        // run later and take no callback argument.
        _m_dDownloadCallBack = _onDownloadCallBack;

        // When no PHP URL is configured, the counter is reset and the callback is invoked with
        // true, the same as for a successful download, while the goods list stays as it was.
        if (null == WCGSingleton<WCGPHPConfigMgr>.instance.getPHPURLForLogin())
        {
            Debug.Log("PHPURL没有配置,无法请求下载商品数据");
            _m_iTryDownloadIndex = 0;
            if (null != _m_dDownloadCallBack)
            {
                _m_dDownloadCallBack(true);
            }
            return;
        }

        // The goods request reads its game, platform and channel ids from the PHP login config, so
        // that config must have downloaded first. If it has not, the callback is still invoked
        // with true and nothing is requested.
        if (!WCGSingleton<WCGPHPConfigMgr>.instance.isDownloadSuc)
        {
            Debug.LogError("PHP配置没有下载成功,无法请求下载商品数据");
            _m_iTryDownloadIndex = 0;
            if (null != _m_dDownloadCallBack)
            {
                _m_dDownloadCallBack(true);
            }
            return;
        }

        // gameId is held as a string and parsed here, while platformId is already numeric.
        int gameid = Int32.Parse(WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.gameId);
        int platformid = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId;
        string channelid = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.channel;
        // Starts as "android", so any device type other than the three checked below is sent as
        // android.
        string platform = "android";
        if (WCGSingleton<WCGSDKDataMgr>.instance.deviceOSTye == EWCGDeviceOSType.Android)
        {
            platform = "android";
        }
        else if (WCGSingleton<WCGSDKDataMgr>.instance.deviceOSTye == EWCGDeviceOSType.IOS)
        {
            platform = "ios";
        }
        else if(WCGSingleton<WCGSDKDataMgr>.instance.deviceOSTye == EWCGDeviceOSType.PC)
        {
            platform = "standalone";
        }

        Debug.Log("请求PHP后台商品数据，参数： url="+
            WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.userSignUrl+
            " gameid="+ gameid + " platform="+ platformid+ " channel="
            + channelid + " systemType=" + platform);

        // Concatenates the base URL, a fixed path and the request type. For a base URL B the
        // result is B + "/Source/index/type/402".
        string _url = string.Format("{0}{1}{2}",
            WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.userSignUrl,
            "/Source/index/type/",
            REQPHPURLTYPE);

        // The two numbers match the 001_012 in the request and reply type names. makeData packs
        // the URL, request type and ids into the request sent through the SDK bridge.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,
            12,
            new WCGSDK2GC_001_012_RetGameGoods(),
             WCGGC2SDK_001_012_ReqGameGoods.makeData(_url, REQPHPURLTYPE, gameid, platformid, channelid, platform));
    }

    /// <summary>
    /// 下载成功后的回调函数
    /// </summary>
    public void onDownloadSucCallBack(String _retString)
    {
        // The flag is set before parsing, so isDownloadSuc reads true even when _analysis then
        // fails.
        _m_bIsDownloadSuc = true;
        // On either outcome the counter is reset. A parse failure is reported once as false and
        // never retried, unlike a transport failure.
        bool isSuc = _analysis(_retString);
        if (isSuc)
        {
            _m_iTryDownloadIndex = 0;
            if (null != _m_dDownloadCallBack)
            {
                _m_dDownloadCallBack(true);
            }
        }
        else
        {
            _m_iTryDownloadIndex = 0;
            if (null != _m_dDownloadCallBack)
            {
                _m_dDownloadCallBack(false);
            }
        }
    }

    /// <summary>
    /// 下载报错时的回调
    /// </summary>
    public void onDownloadFailCallBack()
    {
        // Schedules another reqGameGoodsInfo call with the stored callback, with a delay of 1.0
        // passed to the task manager. Each retry goes through the attempt limit check, so after
        // three failed attempts the caller gets false.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask( () =>{ reqGameGoodsInfo(_m_dDownloadCallBack); }),1.0f);
    }

    #endregion

    /// <summary>
    /// 根据商品sdk id，获取商品信息
    /// </summary>
    public WCGPHPGameGoodsInfoConfig getGoodsInfo(String _sdkGoodsId)
    {
        // List.Find returns the first entry whose sdkGoodsId matches, or null when none does. If
        // two entries share an id, only the earlier one is found.
        return _m_lGameGoodsInfoList.Find( (WCGPHPGameGoodsInfoConfig item) => { return item.sdkGoodsId == _sdkGoodsId; });
    }

    /// <summary>
    /// 根据商品游戏id获取商品信息
    /// </summary>
    public WCGPHPGameGoodsInfoConfig getGoodsInfo(Int64 _goodsId)
    {
        
        // Matches on game_goods_id, which comes from the GameGoodID field inside the second-table
        // entry.
        return _m_lGameGoodsInfoList.Find((WCGPHPGameGoodsInfoConfig item) => { return item.game_goods_id == _goodsId; });
    }

    /// <summary>
    /// 设置商品实际展示价格
    /// </summary>
    public void setShowPriceBySDK(Int64 _goodsId, String _sdkShowPrice)
    {
        // A null or empty price is ignored entirely, so neither the entry nor the listener is
        // touched.
        if (String.IsNullOrEmpty(_sdkShowPrice))
        {
            return;
        }
        WCGPHPGameGoodsInfoConfig config = getGoodsInfo(_goodsId);
        if (null != config)
        {
            // The listener below is notified even when no entry has this goods id, so a listener
            // may get prices for goods missing from the list.
            config.ShowPriceBySDK = _sdkShowPrice;
        }

        if (null != _m_dOnShowPriceChg)
        {
            _m_dOnShowPriceChg(_goodsId, _sdkShowPrice);
        }
    }

    /// <summary>
    /// Cursor into the goods list for the price chain. It is shared across calls and only goes back
    /// to 0 when the chain passes the end of the list.
    /// </summary>
    private Int32 __m_iGetPriceIdx;
    /// <summary>
    /// 请求显示价格
    /// </summary>
    public void reqSDKShowPrice()
    {
        // End of the chain: the cursor is rewound and the per-run price cache is dropped, so the
        // next reqSDKShowPrice call starts a new pass from the first entry.
        if (null == _m_lGameGoodsInfoList || _m_lGameGoodsInfoList.Count <= __m_iGetPriceIdx)
        {
            //如果所有的价格请求完毕
            __m_iGetPriceIdx = 0;
            if (null != __m_dTempSDKShowPriceDic)
            {
                __m_dTempSDKShowPriceDic.Clear();
                __m_dTempSDKShowPriceDic = null;
            }
            return;
        }
        String sdkGoodsId = _m_lGameGoodsInfoList[__m_iGetPriceIdx].sdkGoodsId;

        // A null cache means this is the first step of a pass, so a fresh cache is created.
        // Otherwise, a goods id already priced earlier in the pass is filled from the cache and
        // the chain moves on without asking the SDK again.
        if (null != __m_dTempSDKShowPriceDic)
        {
            //判断是否已经获取到过
            if (__m_dTempSDKShowPriceDic.ContainsKey(sdkGoodsId))
            {
                _m_lGameGoodsInfoList[__m_iGetPriceIdx].ShowPriceBySDK = __m_dTempSDKShowPriceDic[sdkGoodsId];
                ++__m_iGetPriceIdx;
                reqSDKShowPrice();
                return;
            }
        }
        else
        {
            __m_dTempSDKShowPriceDic = new Dictionary<String, String>();
        }

        // One SDK request is in flight at a time. The callback writes the price, records it and
        // calls reqSDKShowPrice again for the next index, so the list is walked in order across
        // frames.
        ALMonoTaskMgr.instance.addNextFrameTask(new WCGGGUIMonoTaskReqSDKShowPrice(sdkGoodsId,
            (Boolean _isSuc, String _sdkShowPrice) =>
            {
                if (_isSuc)
                {
                    // Only successful replies update the entry, but the cache stores the reply
                    // either way. A later duplicate sdk id therefore gets that stored value, even
                    // when the request failed.
                    _m_lGameGoodsInfoList[__m_iGetPriceIdx].ShowPriceBySDK = _sdkShowPrice;
                }
                __m_dTempSDKShowPriceDic.Add(sdkGoodsId, _sdkShowPrice);
                ++__m_iGetPriceIdx;
                reqSDKShowPrice();
            }));
    }
    /// <summary>
    /// Map from sdk goods id to the price received during the current pass. It exists only while a
    /// pass is running.
    /// </summary>
    private Dictionary<String, String> __m_dTempSDKShowPriceDic;
    /// <summary>
    /// 请求显示价格mono任务
    /// </summary>
    public class WCGGGUIMonoTaskReqSDKShowPrice : _IALBaseMonoTask
    {
        /// <summary>
        /// Receives the SDK result. The constructor calls the callback argument directly.
        /// </summary>
        private Action<Boolean, String> _m_dOnDone;

        /// <summary>
        /// Set when the SDK reply arrives, or at once when the inputs are unusable. deal stops
        /// rescheduling after that.
        /// </summary>
        private Boolean _m_bIsDone;
        public WCGGGUIMonoTaskReqSDKShowPrice(String _sdkGoodsId, Action<Boolean, String> _callback)
        {
            // An empty id or a null callback marks the task done with no request sent, so no
            // callback ever runs for it.
            if (String.IsNullOrEmpty(_sdkGoodsId) || null == _callback)
            {
                _m_bIsDone = true;
                return;
            }
            _m_bIsDone = false;
            WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.reqSDKShowPrice(_sdkGoodsId, (Boolean isSuc, String sdkPrice) =>
            {
                _callback(isSuc, sdkPrice);
                _m_bIsDone = true;
            });
        }
        /// <summary>
        /// Each time the task runs before the reply arrives, it queues itself again for the next
        /// frame. This polling ends when the reply flips _m_bIsDone.
        /// </summary>
        public void deal()
        {
            if (_m_bIsDone)
            {
                return;
            }
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }

    /// <summary>
    /// 解析从php获取的数据
    /// </summary>
    private Boolean _analysis(String _retString)
    {
        // Returns false for empty text, a null parse result, or a top level that does not have
        // exactly two entries. In all three cases the existing goods list is left untouched.
        if (String.IsNullOrEmpty(_retString))
        {
            return false;
        }
        LitJson.JsonData express = LitJson.JsonMapper.ToObject(_retString);
        if (null == express)
        {
            return false;
        }
        // The reply must hold exactly two tables. The first is the rows linking sdk ids to game
        // ids and prices; the second holds details keyed by game goods id.
        if (2 != express.Count)
        {
            return false;
        }

        //0表示表1, 1表示表2
        LitJson.JsonData tb1 = express[0];
        //具体的商品信息
        LitJson.JsonData tb2 = express[1];

        WCGPHPGameGoodsInfoConfig tempGoods = null;
        LitJson.JsonData sdkGoodsInfo = null;
        String tempSdkGoodsId = null;
        String tempSDKGameGoodsId = null;
        String tempRmbMoney = null;
        String tempUsMoney = null;
        String showGoodsName = null;
        String goodsActivityId = null;
        if (null == _m_lGameGoodsInfoList)
        {
            _m_lGameGoodsInfoList = new List<WCGPHPGameGoodsInfoConfig>();
        }
        // The list is cleared before the rows are walked. If a row fails partway through, the list
        // keeps only the entries added before it, and the method returns false.
        _m_lGameGoodsInfoList.Clear();
        for (Int32 tb1Index = 0; tb1Index < tb1.Count; ++tb1Index)
        {
            sdkGoodsInfo = tb1[tb1Index];
            tempSdkGoodsId = null;
            tempSDKGameGoodsId = null;
            tempRmbMoney = null;
            tempUsMoney = null;
            showGoodsName = null;
            goodsActivityId = null;
            if (null == sdkGoodsInfo)
            {
                // Null rows are skipped without failing the parse.
                continue;
            }
            //取出平台商品id,游戏商品id,rmb充值金额,美元充值金额
            if (sdkGoodsInfo.Keys.Count > 0)
            {
                // A missing key only logs. A missing required field then results in a null or
                // empty value, which the check further down rejects.
                if (sdkGoodsInfo.Keys.Contains("AppGoodID"))
                {
                    tempSdkGoodsId = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(sdkGoodsInfo["AppGoodID"], String.Empty,
                        (String error) =>
                        {
                            Debug.LogError("解析 PHP后台SDK商品配置信息失败（第二张表） AppGoodID -error:" + error);
                        });
                }
                else
                {
                    Debug.LogError("PHP后台SDK商品配置信息失败（第二张表） AppGoodID 没有配置");
                }

                if (sdkGoodsInfo.Keys.Contains("GameGoodID"))
                {
                    tempSDKGameGoodsId = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(sdkGoodsInfo["GameGoodID"], String.Empty,
                        (String error) =>
                        {
                            Debug.LogError("解析PHP后台SDK商品配置信息失败（第二张表） GameGoodID  -error:" + error);
                        });
                }
                else
                {
                    Debug.LogError("PHP后台SDK商品配置信息失败（第二张表） GameGoodID 没有配置");
                }

                if (sdkGoodsInfo.Keys.Contains("RechargePrice"))
                {
                    tempRmbMoney = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(sdkGoodsInfo["RechargePrice"], String.Empty,
                        (String error) =>
                        {
                            Debug.LogError("解析PHP后台SDK商品配置信息失败（第二张表） RechargePrice  -error:" + error);
                        });
                }
                else
                {
                    Debug.LogError("PHP后台SDK商品配置信息失败（第二张表） RechargePrice 没有配置");
                }

                if (sdkGoodsInfo.Keys.Contains("RechargeUSPrice"))
                {
                    tempUsMoney = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(sdkGoodsInfo["RechargeUSPrice"], String.Empty, 
                        (String error) =>
                        {
                            Debug.LogError("解析PHP后台SDK商品配置信息失败（第二张表） RechargeUSPrice  -error:" + error);
                        });
                }
                else
                {
                    Debug.LogError("PHP后台SDK商品配置信息失败（第二张表） RechargeUSPrice 没有配置");
                }

                // showGoodsName and goodsActivityId are optional. Without them, the name falls
                // back to the second table and the activity list starts empty.
                if (sdkGoodsInfo.Keys.Contains("showGoodsName"))
                {
                    showGoodsName = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(sdkGoodsInfo["showGoodsName"], String.Empty, 
                        (String error)=>
                        {
                            Debug.LogError("解析PHP后台SDK商品配置信息失败（第二张表） showGoodsName   -error:" + error);
                        });
                }
                else
                {
                    Debug.LogError("PHP后台SDK商品配置信息失败（第二张表） showGoodsName 没有配置");
                }

                if (sdkGoodsInfo.Keys.Contains("goodsActivityId"))
                {
                    goodsActivityId = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(sdkGoodsInfo["goodsActivityId"], String.Empty,
                        (String error) =>
                        {
                            Debug.LogError("解析PHP后台SDK商品配置信息失败（第二张表） goodsActivityId   -error:" + error);
                        });
                }
                else
                {
                    Debug.LogError("PHP后台SDK商品配置信息失败（第二张表） goodsActivityId 没有配置");
                }


                // The sdk id, the game id and both prices are required. If any one is empty, the
                // whole parse fails, not just this row.
                if (String.IsNullOrEmpty(tempSdkGoodsId) || String.IsNullOrEmpty(tempSDKGameGoodsId) || String.IsNullOrEmpty(tempRmbMoney) || String.IsNullOrEmpty(tempUsMoney))
                {
                    Debug.LogError("PHP后台SDK商品配置信息失败（第二张表） string.IsNullOrEmpty(sdkGoodsId) || string.IsNullOrEmpty(gameGoodsId) || string.IsNullOrEmpty(rmbMoney) || string.IsNullOrEmpty(usMoney)");
                    return false;
                }

                //再取商品每个游戏商品信息
                if (tb2.Keys.Contains(tempSDKGameGoodsId) && null != tb2[tempSDKGameGoodsId])
                {
                    tempGoods = _analysisGameGoodsInfoJsonData(tb2[tempSDKGameGoodsId],
                        tempSdkGoodsId, Int64.Parse(tempSDKGameGoodsId), tempRmbMoney, tempUsMoney, showGoodsName, goodsActivityId);
                    if (null != tempGoods)
                    {
                        _m_lGameGoodsInfoList.Add(tempGoods);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    Debug.LogError("解析PHP后台配置的商品信息错误,没有找到 GameGoodID=" + tempSDKGameGoodsId + " 的商品信息数据");
                    return false;
                }
            }
            else
            {
                // A row that is an object with no keys at all also fails the whole parse.
                Debug.LogError("解析PHP后台配置的商品信息错误,没有找到 AppGoodID 或 GameGoodID 字段,php返回的数据:" + _retString);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 解析商品信息
    /// </summary>
    private WCGPHPGameGoodsInfoConfig _analysisGameGoodsInfoJsonData(LitJson.JsonData _gameGoodsInfoJsonData, String _sdkGoodsId, Int64 _gameGoodsId, 
    String _rmbMoney, String _usMoney, String _showGoodsName, String _goodsActivityId)
    {
        // Returns null when the entry or sdk id is missing, or when any exception is thrown while
        // building. _analysis treats either result as a failed parse.
        if (null == _gameGoodsInfoJsonData || String.IsNullOrEmpty(_sdkGoodsId))
        {
            Debug.LogError("解析PHP后台配置的商品信息错误,null == _gameGoodsInfoJsonData || string.IsNullOrEmpty(_sdkGoodsId) ");
            return null;
        }

        try
        {
            WCGPHPGameGoodsInfoConfig info = new WCGPHPGameGoodsInfoConfig();
            info.sdkGoodsId = _sdkGoodsId;
            info.rmbMoney = _rmbMoney;
            info.usMoney = _usMoney;

            // The display name from the first table takes priority. GamesName below is used only
            // when this one is empty.
            info.goods_name = _showGoodsName;

            //商品活动ID
            info.activityIdList = new List<String>();
            if (!String.IsNullOrEmpty(_goodsActivityId))
            {
                // Split on ';' and added as they are, including repeats. The activityId field
                // below adds only ids not already present. Example: "a;b" here plus "b;c" below
                // gives a, b, c.
                String[] splits = _goodsActivityId.Split(';');
                info.activityIdList.AddRange(splits);
            }

            //排序字段
            if (_gameGoodsInfoJsonData.Keys.Contains("Sort"))
            {
                // Each numeric field falls back to 0 when its value cannot be read, and the
                // getter's error callback logs the problem. The build goes on instead of failing.
                info.index = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getInt(_gameGoodsInfoJsonData["Sort"], 0, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  Sort   -error:" + error);
                });
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 Sort");
            }

            //商品id
            if (_gameGoodsInfoJsonData.Keys.Contains("GameGoodID"))
            {
                // game_goods_id is read from this entry's own GameGoodID field.
                // getGoodsInfo(Int64) matches on this value.
                info.game_goods_id = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getLong(_gameGoodsInfoJsonData["GameGoodID"], 0, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  GameGoodID   -error:" + error);
                });
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 GameGoodID");
            }

            //名称 , 判断上面的名称是否为空, 如果空, 则从php上的商品名称中赋值
            if (String.IsNullOrEmpty(info.goods_name) && _gameGoodsInfoJsonData.Keys.Contains("GamesName"))
            {
                // GamesName holds a language id, not text. The visible name is its translation
                // through WCGTextTranslate.
                String langID = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(_gameGoodsInfoJsonData["GamesName"], null, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  GamesName   -error:" + error);
                });
                if (!String.IsNullOrEmpty(langID))
                {
                    info.goods_name = WCGSingleton<WCGTextTranslate>.instance.getLanguage(langID);
                }
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 GamesName");
            }

            //icon图片索引
            if (_gameGoodsInfoJsonData.Keys.Contains("icon"))
            {
                String iconFileName = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(_gameGoodsInfoJsonData["icon"], null, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  icon   -error:" + error);
                });
                if (!String.IsNullOrEmpty(iconFileName))
                {
                    // The icon field is a file name handed to readIndex. The icon stays unset when
                    // the field is empty.
                    info.icon = new WCGGTextureIndex();
                    info.icon.readIndex(iconFileName, String.Empty);
                }
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 icon");
            }

            //商品描述
            if (_gameGoodsInfoJsonData.Keys.Contains("des"))
            {
                String desLangId = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(_gameGoodsInfoJsonData["des"], null, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  des   -error:" + error);
                });
                if (!String.IsNullOrEmpty(desLangId))
                {
                    info.goods_desc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(desLangId);
                }
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 des");
            }

            //商品样式
            if (_gameGoodsInfoJsonData.Keys.Contains("goodsStyleId"))
            {
                // The int is cast straight to the enum with no range check, so a value outside the
                // enum's defined values is kept as it is.
                info.goods_style_type = (EWCGShopGoodsStyle)WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getInt(_gameGoodsInfoJsonData["goodsStyleId"], 0, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  goodsStyleId   -error:" + error);
                });
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 goodsStyleId");
            }

            //标签样式
            if (_gameGoodsInfoJsonData.Keys.Contains("shopTagStyleId"))
            { 
                info.shop_tag_style_id = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getInt(_gameGoodsInfoJsonData["shopTagStyleId"], 0, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  shopTagStyleId   -error:" + error);
                });
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 shopTagStyleId");
            }

            //商品状态
            if (_gameGoodsInfoJsonData.Keys.Contains("goodsStateType"))
            {
                info.goods_state_type = (EWCGGoodsStateType)WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getInt(_gameGoodsInfoJsonData["goodsStateType"], 0, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  goodsStateType   -error:" + error);
                });
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 goodsStateType");
            }

            //原价
            if (_gameGoodsInfoJsonData.Keys.Contains("showPrice"))
            {
                info.show_price = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(_gameGoodsInfoJsonData["showPrice"], String.Empty, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  showPrice   -error:" + error);
                });
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 showPrice");
            }

            //折扣
            if (_gameGoodsInfoJsonData.Keys.Contains("rechargePricePercent"))
            {
                info.recharge_price_percent = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(_gameGoodsInfoJsonData["rechargePricePercent"], String.Empty, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  rechargePricePercent   -error:" + error);
                });
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 rechargePricePercent");
            }

            //钻石数量
            if (_gameGoodsInfoJsonData.Keys.Contains("gemCount"))
            {
                info.gem_count = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getInt(_gameGoodsInfoJsonData["gemCount"], 0, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  gemCount   -error:" + error);
                });
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 gemCount");
            }

            //奖励列表
            if (_gameGoodsInfoJsonData.Keys.Contains("rewardList"))
            {
                String itemList = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(_gameGoodsInfoJsonData["rewardList"], null, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  rewardList   -error:" + error);
                });
                if (!String.IsNullOrEmpty(itemList))
                {
                    // The reward string is handed to getItemDataList for parsing. An empty string
                    // leaves reward_list unset.
                    info.reward_list = LANRARIACommonItemData.getItemDataList(itemList);
                }
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 rewardList");
            }

            //活动列表
            if (_gameGoodsInfoJsonData.Keys.Contains("activityId"))
            {
                String acitivityList = WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getString(_gameGoodsInfoJsonData["activityId"], null, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  activityId   -error:" + error);
                });
                if (!String.IsNullOrEmpty(acitivityList))
                {
                    String[] activityIds = acitivityList.Split(';');
                    for (Int32 activityIdx = 0; activityIdx < activityIds.Length; ++activityIdx)
                    {
                        if (!info.activityIdList.Contains(activityIds[activityIdx]))
                        {
                            info.activityIdList.Add(activityIds[activityIdx]);
                        }
                    }
                }
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 activityId");
            }

            //充值购买方式
            if (_gameGoodsInfoJsonData.Keys.Contains("goodsChannel"))
            {
                // Same unchecked int-to-enum cast as the style and state fields.
                info.goodsChannel = (EWCGRechargeGoodsChannelType)WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>.instance.getInt(_gameGoodsInfoJsonData["goodsChannel"], 0, (String error) =>
                {
                    Debug.LogError("解析PHP后台配置的游戏商品信息错误,  goodsChannel   -error:" + error);
                });
            }
            else
            {
                Debug.LogError("解析PHP后台配置的游戏商品信息错误,没有找到该字段 goodsChannel");
            }

            return info;
        }
        catch (Exception ex)
        {
            Debug.LogError("解析后台商品配置异常 ex：" + ex.ToString());
            return null;
        }
    }
}

/// <summary>
/// 玩家变量对象
/// </summary>
public class WCGPlayerVariableVarObj
{
    /// <summary>
    /// 玩家属性类型
    /// </summary>
    public EWCGPlayerVariableVarType type;
    /// <summary>
    /// 玩家属性类型,对于的值
    /// </summary>
    public Int64 value;
	/// <summary>
	/// Plain value holder reused through WCGPlayerVariableObjCache, so the fields are reset on
	/// reuse instead of the object being rebuilt.
	/// </summary>
	public WCGPlayerVariableVarObj()
    {
    }

    public void setInfo(EWCGPlayerVariableVarType _type, Int64 _value)
    {
        type = _type;
        value = _value;
    }

    /// <summary>
    /// Copies both fields from another object. A null source leaves this object unchanged.
    /// </summary>
    public void setInfo(WCGPlayerVariableVarObj _obj)
    {
        if (null == _obj)
        {
            return;
        }
        type = _obj.type;
        value = _obj.value;
    }

    /// <summary>
    /// Brings the object back to NONE with value 0. The cache calls this both when an item is
    /// discarded and when it is reset.
    /// </summary>
    public void reset()
    {
        type = EWCGPlayerVariableVarType.NONE;
        value = 0;
    }
}

/// <summary>
/// 玩家属性缓存系统
/// </summary>
public class WCGPlayerVariableObjCache : _AALUnsafeCacheController<WCGPlayerVariableVarObj, WCGPlayerVariableVarObj>
{
    /// <summary>
    /// Passes 32 and 128 to the base cache controller, then initialises it with a blank template
    /// object.
    /// </summary>
    public WCGPlayerVariableObjCache()
		: base(32, 128)
	{
		init(new WCGPlayerVariableVarObj());
	}

	/// <summary>
	/// The template is ignored; every new item is a fresh object with default fields.
	/// </summary>
	protected override WCGPlayerVariableVarObj _createItem(WCGPlayerVariableVarObj _template)
	{
		return new WCGPlayerVariableVarObj();
	}

	protected override string _warningTxt
	{
		// Name the base controller can use in its warning messages.
		get { return "WCGPlayerVariableObj"; }
	}

	protected override void _discardItem(WCGPlayerVariableVarObj _item)
	{
		_item.reset();
	}

	/// <summary>
	/// No extra setup is needed for this item type.
	/// </summary>
	protected override void _onInit(WCGPlayerVariableVarObj _template)
	{
	}

	protected override void _resetItem(WCGPlayerVariableVarObj _item)
	{
		_item.reset();
	}

}
