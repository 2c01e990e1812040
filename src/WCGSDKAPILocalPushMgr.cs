/*
 * Builds the set of local notifications the game should schedule and hands them out on request.
 * loadWCGLocalPushRef reads the local push config table and sorts each pushable row into a
 * fixed-time list or a per-content-type map. GetAllNeedPushObjs first asks the owning game systems
 * to fill in each object's current data through FillPushObj. It then filters the objects by expiry
 * and by the player's push-setting bit mask. That mask lives in the player's PUSH_SETTING
 * parameter: reading it is local, while changing it only sends a request to the game server.
 */
using System.Collections.Generic;

/// <summary>
/// WCG SDK接口封装 本地推送管理器
/// </summary>
public class WCGSDKAPILocalPushMgr : WCGSingleton<WCGSDKAPILocalPushMgr> {
    // 需要推送的固定本地推送对象
    List<WCGLocalPushObj> _m_listFixedPushObj = null;
    // 需要推送的动态本地推送对象
    Dictionary<EWCGLocalPushContentType, WCGLocalPushObj> _m_mapPushTypeToObj = null;

    /// <summary>
    /// The fixed list holds FIXED-time entries, unique by id; the map holds DYNAMIC-time entries
    /// keyed by content type.
    /// </summary>
    public WCGSDKAPILocalPushMgr() {
        _m_listFixedPushObj = new List<WCGLocalPushObj>();
        _m_mapPushTypeToObj = new Dictionary<EWCGLocalPushContentType, WCGLocalPushObj>();
    }

    /// <summary>
    /// Must run after the config table in WCGRefCoreMgr is loaded, since both containers are
    /// rebuilt from it.
    /// </summary>
    public void Init() {
        // 加载本地推送配置
        loadWCGLocalPushRef();
    }

    /// <summary>
    /// Relies on WCGSDKAPILocalPushMono.instance having already been set by that component's Awake.
    /// </summary>
    public void clear() {
        // 清理本地推送
        WCGSDKAPILocalPushMono.instance.CleanAllNotification();
    }

    /// <summary>
    /// 加载本地推送配置
    /// </summary>
    public void loadWCGLocalPushRef() {
        if (null == _m_listFixedPushObj) {
            _m_listFixedPushObj = new List<WCGLocalPushObj>();
        }
        // Both containers are emptied first, so calling this again rebuilds them from the table
        // instead of appending to them.
        _m_listFixedPushObj.Clear();

        if (null == _m_mapPushTypeToObj) {
            _m_mapPushTypeToObj = new Dictionary<EWCGLocalPushContentType, WCGLocalPushObj>();
        }
        _m_mapPushTypeToObj.Clear();

        WCGLocalPushRefObj _wcgLocalPushRefObj = null;
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.localPushMap.refList.Count; i++) {
            _wcgLocalPushRefObj = WCGSingleton<WCGRefCoreMgr>.instance.localPushMap.refList[i];
            if (null == _wcgLocalPushRefObj) {
                continue;
            }
            if (!_wcgLocalPushRefObj.isPush) {
                continue;
            }
            // Rows timed by the server are not handled here, and the branch below drops any row
            // whose time type is neither FIXED nor DYNAMIC.
            if (EWCGLocalPushTimeType.SERVER == _wcgLocalPushRefObj.timeType) {
                continue;
            }

            // 对象需要推送
            WCGLocalPushObj _wcgLocalPushObj = new WCGLocalPushObj(_wcgLocalPushRefObj);
            if (EWCGLocalPushTimeType.FIXED == _wcgLocalPushObj.timeType) {
                _addFixedPushObj(_wcgLocalPushObj);
            }
            else if (EWCGLocalPushTimeType.DYNAMIC == _wcgLocalPushObj.timeType) {
                _addDynamicPushObj(_wcgLocalPushObj);
            }
        }
    }

    private void _addFixedPushObj(WCGLocalPushObj _obj) {
        if (null == _obj) {
            return;
        }

        if (null == _m_listFixedPushObj) {
            _m_listFixedPushObj = new List<WCGLocalPushObj>();
        }

        for (int i = 0; i < _m_listFixedPushObj.Count; ++i) {
            if (null == _m_listFixedPushObj[i]) {
                continue;
            }
            // A duplicate id is ignored without notice, so the first row with a given id wins.
            if (_m_listFixedPushObj[i].id == _obj.id) {
                return;
            }
        }
        _m_listFixedPushObj.Add(_obj);
    }

    private void _addDynamicPushObj(WCGLocalPushObj _obj) {
        if (null == _obj) {
            return;
        }

        if (null == _m_mapPushTypeToObj) {
            _m_mapPushTypeToObj = new Dictionary<EWCGLocalPushContentType, WCGLocalPushObj>();
        }

        // Keyed by content type, not id: when two DYNAMIC rows share a type, only the later one is
        // kept.
        if (_m_mapPushTypeToObj.ContainsKey(_obj.contentType)) {
            _m_mapPushTypeToObj[_obj.contentType] = _obj;
        }
        else {
            _m_mapPushTypeToObj.Add(_obj.contentType, _obj);
        }
    }

    /// <summary>
    /// Runs before every collection so each object's time and content reflect the current game
    /// state; dynamic entries are filled first, then fixed ones.
    /// </summary>
    private void _refreshPushObjs() {
        if (null != _m_mapPushTypeToObj) {
            foreach (KeyValuePair<EWCGLocalPushContentType, WCGLocalPushObj> _data in _m_mapPushTypeToObj) {
                FillPushObj(_data.Value);
            }
        }

        if (null != _m_listFixedPushObj) {
            WCGLocalPushObj _wcgLocalPushObj = null;
            for (int i = 0; i < _m_listFixedPushObj.Count; ++i) {
                _wcgLocalPushObj = _m_listFixedPushObj[i];
                FillPushObj(_wcgLocalPushObj);
            }
        }
    }
    
    /// <summary>
    /// Dispatches on content type to the game system that owns that data and lets it write into the
    /// object; content types without a case, such as ALL, are left unchanged.
    /// </summary>
    private void FillPushObj(WCGLocalPushObj _obj) {
        if (null == _obj) {
            return;
        }

        switch (_obj.contentType) {
            case EWCGLocalPushContentType.ACTIVITY_OPEN: {
                    WCGSingleton<WCGActivityMgr>.instance.FillPushDataByActivityOpen(_obj);
                }
                break;
            case EWCGLocalPushContentType.ACTIVITY_OVER: {
                    WCGSingleton<WCGActivityMgr>.instance.FillPushDataByActivityOver(_obj);
                }
                break;
            case EWCGLocalPushContentType.SUMMON_WAIT_OPEN: {
                    WCGSingleton<SummonStoneMgr>.instance.FillPushDataByWaitOpen(_obj);
                }
                break;
            case EWCGLocalPushContentType.SUMMON_WAIT_UNLCOK: {
                    WCGSingleton<SummonStoneMgr>.instance.FillPushDataByWaitUnlock(_obj);
                }
                break;
            case EWCGLocalPushContentType.SEASON_OVER: {
                    WCGSingleton<WCGSeasonMgr>.instance.FillPushDataBySeasonOver(_obj);
                }
                break;
            case EWCGLocalPushContentType.SEASON_NEW: {
                    WCGSingleton<WCGSeasonMgr>.instance.FillPushDataBySeasonNew(_obj);
                }
                break;
            case EWCGLocalPushContentType.DAILY_SHOP_REFRESH: {
                    LANRARIADailyShopMgr.instance.FillPushDataByDailyShopRefresh(_obj);
                }
                break;
            case EWCGLocalPushContentType.GUILD_DONATE: {
                    WCGSingleton<WCGGuildMgr>.instance.FillPushDataByGuildDonate(_obj);
                }
                break;
            case EWCGLocalPushContentType.DAILY_TASK: {
                    WCGSingleton<WCGTaskMgr>.instance.FillPushDataByDailyTask(_obj);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The ALL bit works as a master switch: when it is off, an empty list is returned and no
    /// object is refreshed.
    /// </summary>
    public List<WCGLocalPushObj> GetAllNeedPushObjs() {
        if (!GetPushSettingByContentType(EWCGLocalPushContentType.ALL)) {
            return new List<WCGLocalPushObj>();
        }
        _refreshPushObjs();

        List<WCGLocalPushObj> _needPushList = new List<WCGLocalPushObj>();
        // Local wall-clock time, compared against each object's nextPushTime.
        System.DateTime _curTime = System.DateTime.Now;

        // 固定推送的类型
        if (null != _m_listFixedPushObj) {
            // Walks backward, so fixed entries come out in reverse config order, ahead of all
            // dynamic entries.
            for (int i = _m_listFixedPushObj.Count - 1; i >= 0; --i) {
                if (null == _m_listFixedPushObj[i]) {
                    continue;
                }
                // A time that has already passed drops the entry only if it does not repeat;
                // repeating entries are kept even with past times.
                if (_m_listFixedPushObj[i].nextPushTime < _curTime && !_m_listFixedPushObj[i].isRepeat) {
                    continue;
                }
                if (!GetPushSettingByContentType(_m_listFixedPushObj[i].contentType)) {
                    continue;
                }
                _needPushList.Add(_m_listFixedPushObj[i]);
            }
        }
        // 动态推送的类型
        if (null != _m_mapPushTypeToObj) {
            foreach (WCGLocalPushObj _obj in _m_mapPushTypeToObj.Values) {
                if (null == _obj) {
                    continue;
                }
                if (_obj.nextPushTime < _curTime && !_obj.isRepeat) {
                    continue;
                }
                if (!GetPushSettingByContentType(_obj.contentType)) {
                    continue;
                }
                _needPushList.Add(_obj);
            }
        }

        return _needPushList;
    }
    
    /// <summary>
    /// Tests bit number (int)_type of the stored mask. Example: a mask of 5 (binary 101) and a type
    /// value of 2 give 1&lt;&lt;2 = 4 and 4 &amp; 5 = 4, so the push is on; a type value of 1 gives
    /// 2 &amp; 5 = 0, so it is off.
    /// </summary>
    public bool GetPushSettingByContentType(EWCGLocalPushContentType _type) {
        long _iPushSetting = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.PUSH_SETTING];
        return 0 != ((1 << (int)_type) & _iPushSetting);
    }

    /// <summary>
    /// Computes the new mask and sends it to the server; nothing here writes the player's
    /// parameter, so GetPushSettingByContentType keeps reading the old mask until that parameter is
    /// updated elsewhere.
    /// </summary>
    public void SetPushSettingByContentType(EWCGLocalPushContentType _type, bool _value) {
        long _iPushSetting = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.PUSH_SETTING];
        long _iTargetSetting = 0;
        if (_value) {
            // Example: a mask of 5 and a type value of 3 give 8 | 5 = 13; clearing type value 0
            // from 5 gives ~1 & 5 = 4.
            _iTargetSetting = ((1L << (int)_type) | _iPushSetting);
        }
        else {
            _iTargetSetting = ((~(1L << (int)_type)) & _iPushSetting);
        }

        // No request is sent when the bit already has the wanted value.
        if (_iTargetSetting != _iPushSetting) {
            // 玩家设置发生变化，发送协议
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_001_BasicOp.make_008_ReqSetParam(13, _iTargetSetting));
        }
    }
}
