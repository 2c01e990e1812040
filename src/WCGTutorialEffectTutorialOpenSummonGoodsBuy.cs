/*
 * Parses an OPEN_SUMMON_GOODS_BUY tutorial effect whose whole argument string is one shop goods
 * id, read back through shopGoodsRefId.
 */
using System;
using UnityEngine;

public class WCGTutorialEffectTutorialOpenSummonGoodsBuy : _AWCGTutorialEffectInfo
{
	private long _m_lShopGoodsRefId;

	protected WCGTutorialEffectTutorialOpenSummonGoodsBuy()
	{
	}

	public long shopGoodsRefId
	{
		get
		{
			return this._m_lShopGoodsRefId;
		}
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.OPEN_SUMMON_GOODS_BUY;
		}
	}

	public static WCGTutorialEffectTutorialOpenSummonGoodsBuy readVariable(string _str)
	{
		// A missing argument is logged and returns null, which makes
		// WCGTutorialEffectSerializeInfo.effectInfo throw.
		if (string.IsNullOrEmpty(_str))
		{
			Debug.LogError("效果配置错误 - OPEN_SUMMON_GOODS_BUY example: enum:shopgoodsRefId， Error Str: " + _str);
			return null;
		}
		WCGTutorialEffectTutorialOpenSummonGoodsBuy wCGTutorialEffectTutorialOpenSummonGoodsBuy = new WCGTutorialEffectTutorialOpenSummonGoodsBuy();
		// "305" gives id 305, while "305:1" fails long.Parse, is logged and returns null.
		try
		{
			wCGTutorialEffectTutorialOpenSummonGoodsBuy._m_lShopGoodsRefId = long.Parse(_str);
			return wCGTutorialEffectTutorialOpenSummonGoodsBuy;
		}
		catch (Exception)
		{
			Debug.LogError("效果配置错误 - OPEN_SUMMON_GOODS_BUY example: enum:shopgoodsRefId， Error Str: " + _str);
		}
		return null;
	}
}
