/*
 * Client-side state of one shop type: the goods list, the refresh countdown and the flash-icon
 * flag. Server replies arrive through the ret methods, and requests go out through the sendReq
 * methods. Each change is announced through the three Action fields. A frame task made in the
 * constructor watches the countdown; once it runs out, the task stops ticking and asks for fresh
 * shop info, and the reply restarts the countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LANRARIACommonShopMgr : _IShopProtoDeal
{
    /// <summary>
    /// Reset to null by the constructor. Raised with this manager's shop type whenever the
    /// countdown or the flash flag changes.
    /// </summary>
    public Action<EWCGShopType> onShopInfoChg; 
    public Action<List<LANRARIAShopGoodsInfo>> onShopGoodsListChanged;
    public Action<LANRARIAShopGoodsInfo> onShopGoodsInfoUpdate;

    EWCGShopType _m_eShopType;
    List<LANRARIAShopGoodsInfo> _m_lShopGoodsList;

    bool _m_bIsHaveFlashIcon;
    long _m_lCountdownTime;    // 倒计时时间， 如果0为无倒计时时间

    WCGMonoTaskFrameCall _m_ftFrameTask = null;

    /// <summary>
    /// Until the first refreshShopInfo both this flag and the countdown hold their defaults (false
    /// and 0), so the first tick finds no time left and requests shop info.
    /// </summary>
    bool _m_bIsStopTickCountDownTime;
    /// <summary>
    /// Seconds left on the countdown. It starts as the raw server value and is recomputed on each
    /// tick.
    /// </summary>
    long _m_lLeftRemainTime;
	
	public LANRARIACommonShopMgr( EWCGShopType _shopType )
    {
        _m_lShopGoodsList = new List<LANRARIAShopGoodsInfo>();
        _m_eShopType = _shopType;

        onShopInfoChg = null;
        onShopGoodsListChanged = null;
        onShopGoodsInfoUpdate = null;

        _initUpdateTask();
    }

    public List<LANRARIAShopGoodsInfo> shopGoodsList{ get{ return _m_lShopGoodsList; } }

    public long CountdownTime{ get{ return _m_lCountdownTime; } }
    public bool IsHaveFlashIcon{ get{ return _m_bIsHaveFlashIcon; } }

    /// <summary>
    /// Empties the goods list and clears the countdown and flag without raising any event; the
    /// tick's stop flag is left as it was.
    /// </summary>
    public void clearAll()
    {
        if (_m_lShopGoodsList != null)
        {
            _m_lShopGoodsList.Clear();
        }
        _m_lCountdownTime = 0;
        _m_bIsHaveFlashIcon = false;
    }

    protected void refreshShopInfo(long _countdownTime, bool _isHaveFlashIcon)
    {
        // Stored as an absolute point on the realtimeSinceStartup clock, in whole units. For
        // example, 300 received at 12.7 gives 300 + 12 = 312; 0 (no countdown) stays 0.
        _m_lCountdownTime = _countdownTime == 0 ? 0 : _countdownTime + (long)Time.realtimeSinceStartup;
        _m_bIsHaveFlashIcon = _isHaveFlashIcon;

        _m_lLeftRemainTime = _countdownTime;
        // Restarts the per-frame tick that was stopped when the previous countdown expired,
        // unless the server reports no countdown (0).
        _m_bIsStopTickCountDownTime = (_countdownTime == 0);

        if (onShopInfoChg != null)
        {
            onShopInfoChg(_m_eShopType);
        }
    }

    /// <summary>
    /// Icon-only update: it raises onShopInfoChg only when the flag actually changes and leaves the
    /// countdown alone.
    /// </summary>
    protected void refreshShopInfo(bool _isHaveFlashIcon)
    {
        if (_m_bIsHaveFlashIcon == _isHaveFlashIcon) { return; }

        _m_bIsHaveFlashIcon = _isHaveFlashIcon;
        if (onShopInfoChg != null)
        {
            onShopInfoChg(_m_eShopType);
        }
    }

    /// <summary>
    /// Replaces the whole list, skipping null server entries, and hands subscribers the live list
    /// object rather than a copy.
    /// </summary>
    protected void refreshShopGoodsList(List<Common.ZALSALIO_PlayerGoodsInfo> _goodsList)
    {
        if (_m_lShopGoodsList != null)
        {
            _m_lShopGoodsList.Clear();
        }

        LANRARIAShopGoodsInfo _goodsInfo = null;
        Common.ZALSALIO_PlayerGoodsInfo _proGoodsInfo = null;
        for (int i = 0; i < _goodsList.Count; ++i )
        {
            _proGoodsInfo = _goodsList[i];
            if (_proGoodsInfo == null) { continue; }

            _goodsInfo = new LANRARIAShopGoodsInfo(_proGoodsInfo);
            _m_lShopGoodsList.Add(_goodsInfo);
        }

        if (onShopGoodsListChanged != null)
        {
            onShopGoodsListChanged(_m_lShopGoodsList);
        }
    }

    /// <summary>
    /// Returns the first goods with this sId, or null when there is none.
    /// </summary>
    public LANRARIAShopGoodsInfo getShopGoosInfoBySid( long _sid )
    {
        return _m_lShopGoodsList.Find(info => info.sId == _sid);
    }

    public LANRARIAShopGoodsInfo getShopGoodsInfoByCardId( long _cardId )
    {
        LANRARIAShopGoodsInfo _goodsInfo = null;
        for (int i = 0; i < _m_lShopGoodsList.Count;++i )
        {
            _goodsInfo = _m_lShopGoodsList[i];
            if (_goodsInfo == null) { continue; }
            // Only card-chip goods count, matched on sub_id; the first match wins.
            if (_goodsInfo.uniformRefObj.type == EWCGItemType.CARD_CHIP && _goodsInfo.uniformRefObj.sub_id == _cardId)
            {
                return _goodsInfo;
            }
        }

        return null;
    }

    public LANRARIAShopGoodsInfo getShopGoodsInfoByGoodsId(long _goodsId)
    {
        // Entries without a goods ref object are skipped rather than matched.
        return _m_lShopGoodsList.Find(info => info.goodsRefObj != null && info.goodsRefObj.id == _goodsId);
    }

    /// <summary>
    /// Drops any earlier frame task before making a new one, so one manager never runs two ticks.
    /// </summary>
    private void _initUpdateTask()
    {
        _discardUpdateTask();

        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onUpdate);
    }

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }

        _m_ftFrameTask = null;
    }

    private void _onUpdate()
    {
        if (_m_bIsStopTickCountDownTime) { return; }

        // Example: a countdown of 312 at time 305.9 gives 312 - 305 = 7 seconds left. At time
        // 312.0 the result is 0 and the request goes out.
        _m_lLeftRemainTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;
        if (_m_lLeftRemainTime <= 0)
        {
            _m_bIsStopTickCountDownTime = true;
            // The flag set just above keeps later frames from sending again until refreshShopInfo
            // clears it, so each expiry sends one request.
            sendReqShopInfo();
            return;
        }
    }

    /// <summary>
    /// 收到商店信息的返回
    /// </summary>
    public void retShopInfo(EWCGShopType _shopType, long _countdownTime, bool _isHaveFlashIcon, List<Common.ZALSALIO_PlayerGoodsInfo> _goodsList)
    {
        // Replies tagged with another shop type are ignored.
        if (_shopType != _m_eShopType) { return; }
        refreshShopInfo(_countdownTime, _isHaveFlashIcon);
        // A null goods list updates only the countdown and flag and keeps the current goods.
        if (_goodsList != null)
        {
            refreshShopGoodsList(_goodsList);
        }
    }

    public void retUpdateGoodsInfo(Common.ZALSALIO_PlayerGoodsInfo _goodsInfo)
    {
        // Goods not in the current list are ignored, and no event fires for them.
        LANRARIAShopGoodsInfo _shopGoodsInfo = getShopGoosInfoBySid(_goodsInfo.getSId());
        if (_shopGoodsInfo == null) { return; }

        _shopGoodsInfo.refreshData(_goodsInfo);

        if (onShopGoodsInfoUpdate != null)
        {
            onShopGoodsInfoUpdate(_shopGoodsInfo);
        }
    }

    public void retShopRefreshIconChged(EWCGShopType _shopType, bool _isHaveFlashIcon)
    {
        if (_shopType != _m_eShopType) { return; }
        refreshShopInfo(_isHaveFlashIcon);
    }

    public void sendReqShopInfo()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_005_ShopOp.make_005_001_ReqShopInfo(_m_eShopType, false));
    }

    public void sendReqShopGoodsListInfo()
    {
        // Same request as sendReqShopInfo, but with the flag set to true instead of false.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_005_ShopOp.make_005_001_ReqShopInfo(_m_eShopType, true));
    }

    public void sendReqBuyGoods(long _sid, int _buyNum)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_005_ShopOp.make_005_002_ReqBuyGoods(_m_eShopType, _sid, _buyNum));
    }

    public void sendReqBuyServerGoods(long _sid)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_005_ShopOp.make_005_003_ReqBuyServerGoods(_m_eShopType, _sid));
    }
}
