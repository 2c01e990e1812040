/*
 * Holds the shop goods reference ID whose purchase a tutorial step confirms, parsed as a single
 * long. The effect type it reports is CONFIRM_BUY_GOODS.
 */
using UnityEngine;
using System;

/// <summary>
///  引导确认购买商品
/// </summary>
public class WCGTutorialEffectTutorialConfirmBuyGoods : _AWCGTutorialEffectInfo
{
    private long _m_lShopGoodsRefId;

    protected WCGTutorialEffectTutorialConfirmBuyGoods()
    {

    }

    public long shopGoodsRefId
    {
        get
        {
            return _m_lShopGoodsRefId;
        }
    }

	public override EWCGTutorialEffectType effectType 
	{
		get 
		{
            return EWCGTutorialEffectType.CONFIRM_BUY_GOODS;
		}
	}
	
	public static new WCGTutorialEffectTutorialConfirmBuyGoods readVariable(string _str)
	{
        // Null or empty input returns null.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - CONFIRM_BUY_GOODS example: enum:shopgoodsRefId， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectTutorialConfirmBuyGoods stInfo = new WCGTutorialEffectTutorialConfirmBuyGoods();

        try
        {
            // The string must be a single long. On failure the error is logged and null is
            // returned, so callers never get an object holding an unparsed zero ID.
            stInfo._m_lShopGoodsRefId = long.Parse(_str);
            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - CONFIRM_BUY_GOODS example: enum:shopgoodsRefId， Error Str: " + _str);
        } 
        
        return null;
	}
}
