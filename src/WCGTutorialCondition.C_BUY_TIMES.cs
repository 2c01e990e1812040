/*
 * Turns a colon-separated string into a purchase-count condition: shop type, goods id and a
 * min/max range of buy times. Fewer than four fields, an unknown shop name or a non-numeric id
 * logs the raw string. In those cases it returns null rather than a partly filled object.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionGoodsBuyTimes : _AWCGBasicTutorialCondition
{
  private EWCGShopType _m_eShopType;
  private long _m_lGoodsId;
  private WCGIntRange _m_rRangeTimes;

  public EWCGShopType shopType
  {
    get
    {
      return this._m_eShopType;
    }
  }

  public long goodsId
  {
    get
    {
      return this._m_lGoodsId;
    }
  }

  public WCGIntRange rangeTimes
  {
    get
    {
      return this._m_rRangeTimes;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.C_BUY_TIMES;
    }
  }

  public static WCGTutorialConditionGoodsBuyTimes readCond(string _str)
  {
    WCGTutorialConditionGoodsBuyTimes conditionGoodsBuyTimes = new WCGTutorialConditionGoodsBuyTimes();
    string[] strArray = _str.Split(':');
    if (strArray.Length < 4)
    {
      Debug.LogError((object) ("条件配置错误 - C_BUY_TIMES Str: " + _str));
      return (WCGTutorialConditionGoodsBuyTimes) null;
    }
    try
    {
      // Fields are read by position, so the order must be shop:goods:min:max. Anything after the
      // fourth field is ignored.
      conditionGoodsBuyTimes._m_eShopType = (EWCGShopType) System.Enum.Parse(typeof (EWCGShopType), strArray[0], true);
      conditionGoodsBuyTimes._m_lGoodsId = long.Parse(strArray[1]);
      conditionGoodsBuyTimes._m_rRangeTimes = new WCGIntRange(strArray[2], strArray[3]);
      return conditionGoodsBuyTimes;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - C_BUY_TIMES  Str: " + _str));
    }
    return (WCGTutorialConditionGoodsBuyTimes) null;
  }
}
