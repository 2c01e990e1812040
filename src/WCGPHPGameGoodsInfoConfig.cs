/*
 * Adapts a server-sent recharge goods record, whose fields come from LANRARIAServerGoodsRefObj, to
 * the _IGoodsInfo interface that the shop displays. The display getters translate the name and
 * description keys and prefer the SDK-supplied price. confirmBuy gates a purchase behind the
 * recharge cooldown, runs the caller's action and then starts SDK payment, with the result routed
 * to LANRARIARechargeShopMgr.onBuyCallBack.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 商店里的商品，服务器下发的数据解析语句
/// 需要同时继续_IGoodsInfo接口和WCGServerGoodsRefObj的子类
/// </summary>
public class WCGPHPGameGoodsInfoConfig : LANRARIAServerGoodsRefObj , _IGoodsInfo {

    /// <summary>
    /// SDK需要用到的物品ID
    /// </summary>
    public string sdkGoodsId;

    /// <summary>
    /// 人民币价格
    /// </summary>
    public string rmbMoney;

    /// <summary>
    /// 美元价格
    /// </summary>
    public string usMoney;

    public int index;
    /// <summary>
    /// 对应活动的Id列表
    /// </summary>
    public List<string> activityIdList;

    /// <summary>
    /// sdk的货币单位和价格
    /// </summary>
    public string ShowPriceBySDK = null;


    /// <summary>
    /// 我们所定义的共同渠道，具备当前渠道
    /// </summary>
    public EWCGRechargeGoodsChannelType goodsChannel;

    #region 充值商品的购买控制
    public string getName()
    {
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage(goods_name);
    }

    public string getDesc()
    {
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage(goods_desc);
    }

    public WCGGTextureIndex getTexIcon()
    {
        return icon;
    }
        

    public WCGGSpriteIndex getSpriteIcon()
    {
        return null;
    }

    public WCGGSpriteIndex getQualityIcon()
    {
        return quality_icon;
    }

    public bool isHero()
    {
        return goods_style_type == EWCGShopGoodsStyle.HERO;
    }

    public string getShowNum()
    {
        return goods_num.ToString();
    }

    public int getCanbuyNum()
    {
        return 0;
    }

    public string getShowPrice()
    {

        // A non-empty SDK price, localized by the store, takes precedence; otherwise the server's
        // show_price is shown.
        if (!string.IsNullOrEmpty(ShowPriceBySDK))
        {
            return ShowPriceBySDK;
        }

        return show_price;
    }

    public void confirmBuy(Action _action)
    {
        // While the cooldown is active the tap is ignored and the caller's action does not run.
        if (WCGSingleton<LANRARIARechargeCDMgr>.instance.isStillRechargeCD())
        {
            return;
        }

        // The cooldown starts before the action and the SDK call, so repeated taps during a
        // purchase are rejected.
        WCGSingleton<LANRARIARechargeCDMgr>.instance.startRechargeCD();
        
        if (null != _action)
        {
            _action();
        }      

        // The prices, gem count and game goods id are passed as strings, with sdkGoodsId
        // identifying the item to the SDK.
        WCGSingleton<WCGSDKAPIPayMgr>.instance.buy(rmbMoney, usMoney, gem_count.ToString(),
                        game_goods_id.ToString(), goods_name, sdkGoodsId, string.Empty,
                        WCGSingleton<LANRARIARechargeShopMgr>.instance.onBuyCallBack);

    }

    public EWCGQuality getQuality()
    {
        return quality;
    }
    #endregion 充值商品的购买控制
}
