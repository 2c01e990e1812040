/*
 * Keeps the recharge goods built from the downloaded goods config, together with their purchase
 * limits from the server. init fills the list once. Limit replies update the matching goods, and
 * only the single-goods update raises onGoodsInfoUpdate. clearAll empties the list, drops
 * subscribers and lets init run again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LANRARIARechargeShopMgr : WCGSingleton<LANRARIARechargeShopMgr>
{
    public Action<LANRARIARechargeGoodsInfo> onGoodsInfoUpdate;
    List<LANRARIARechargeGoodsInfo> _m_lRechargeGoodsList;

    bool _m_bIsInit;

    public LANRARIARechargeShopMgr()
    {
        _m_lRechargeGoodsList = new List<LANRARIARechargeGoodsInfo>();
        _m_bIsInit = false;

        onGoodsInfoUpdate = null;

        tempGoodsList = new List<LANRARIARechargeGoodsInfo>();
    }

    public void clearAll()
    {
        _m_lRechargeGoodsList.Clear();
        _m_bIsInit = false;
        // Subscribers are dropped too, so any listener has to subscribe again after a clear.
        onGoodsInfoUpdate = null;

        tempGoodsList.Clear();
    }

    /// <summary>
    /// Runs once until clearAll and builds one entry per non-null config item, in config order.
    /// </summary>
    public void init()
    {
        if (_m_bIsInit) { return; }

        if (!_m_bIsInit)
        {
            if (!WCGSingleton<WCGPHPGoodsConfigMgr>.instance.isDownloadSuc) { }
        }

        _m_bIsInit = true;

        // Uses whatever goods config is loaded at this point. If it is empty, the list stays empty
        // until clearAll followed by another init.
        List<WCGPHPGameGoodsInfoConfig> cfgList = WCGSingleton<WCGPHPGoodsConfigMgr>.instance.goodsInfoCfgList;
        WCGPHPGameGoodsInfoConfig cfgItem = null;
        for (int i = 0; i < cfgList.Count; ++i )
        {
            cfgItem = cfgList[i];
            if (cfgItem == null) { continue; }

            _m_lRechargeGoodsList.Add(new LANRARIARechargeGoodsInfo(cfgItem)); 
        }
    }

    /// <summary>
    /// Buffer reused by every channel query.
    /// </summary>
    List<LANRARIARechargeGoodsInfo> tempGoodsList;
    /// <summary>
    /// Returns the shared buffer, not a copy: the next call clears and refills it, so callers that
    /// keep the result must copy it.
    /// </summary>
    public List<LANRARIARechargeGoodsInfo> getGoodsListBuyChannel( EWCGRechargeGoodsChannelType _channelType )
    {
        tempGoodsList.Clear();

        LANRARIARechargeGoodsInfo goodsInfoItem = null;
        for (int i = 0; i < _m_lRechargeGoodsList.Count; ++i )
        {
            goodsInfoItem = _m_lRechargeGoodsList[i];
            if (goodsInfoItem == null) { continue; }
            
            if ( goodsInfoItem.goodsInfoCfg.goodsChannel == _channelType )
            {
                tempGoodsList.Add(goodsInfoItem);
            }
        }

        return tempGoodsList;
    }

    public LANRARIARechargeGoodsInfo getRechargeGoodsInfo( long _goodsId )
    {
        LANRARIARechargeGoodsInfo goodsInfo = null;
        for (int i = 0; i < _m_lRechargeGoodsList.Count; ++i )
        {
            goodsInfo = _m_lRechargeGoodsList[i];
            // The first goods whose config game_goods_id matches wins; the result is null when
            // none does.
            if ( goodsInfo == null || goodsInfo.goodsInfoCfg.game_goods_id != _goodsId )
            {
                continue;
            }

            return goodsInfo;
        }

        return null;
    }

    public void onBuyCallBack(bool _isSuccess)
    {

    }
    #region Proto

    /// <summary>
    /// Batch limit reply: it applies the limit of each known goods and skips unknown IDs, without
    /// raising onGoodsInfoUpdate.
    /// </summary>
    public void onRetLimitedGoods(List<Common.ZALSALIO_RechargedLimitGood> _goodsList)
    {
        if(null == _goodsList)
        { return; }

        Common.ZALSALIO_RechargedLimitGood goodsItem = null;
        LANRARIARechargeGoodsInfo shopItem = null;
        for (int i = 0; i < _goodsList.Count;++i )
        {
            goodsItem = _goodsList[i];
            if (goodsItem == null) { continue; }

            shopItem = getRechargeGoodsInfo(goodsItem.getGoodId());
            if (shopItem == null) { continue; }

            shopItem.updateBuyLimitInfo(goodsItem);
        }
    }

    /// <summary>
    /// Single limit update; it raises onGoodsInfoUpdate only when the goods exists in the local
    /// list.
    /// </summary>
    public void onRetUpdateGoodsRechargeLimit( Common.ZALSALIO_RechargedLimitGood _goods )
    {
        if (_goods == null) { return; }

        LANRARIARechargeGoodsInfo goodsInfo = getRechargeGoodsInfo(_goods.getGoodId());
        if (goodsInfo == null) { return; }

        goodsInfo.updateBuyLimitInfo(_goods);

        if (onGoodsInfoUpdate != null)
        {
            onGoodsInfoUpdate(goodsInfo);
        }
    }
    #endregion

    #region request
    public void reqRechargeShopGoodsLimit()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_021_RechargeOp.make_001_ReqLimitedGoods());
    }

    public void reqQueryUnRechargedOrder()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_021_RechargeOp.make_002_ReqQueryUnRechargedOrder());
    }
    #endregion
}
