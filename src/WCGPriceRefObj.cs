/*
 * Defines price rows keyed by index, giving the coin price and the gem price of a chip. Its set
 * class exposes the shared bundle path and the "price" object name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGPriceRefObj : _IALBasicRefObj
{
    public long index;
    public int buy_chip_by_coin;            //-- 购买棋子金币价格
    public int buy_chip_by_gem;             //-- 购买棋子钻石价格

    #region _IALBasicRefObj implementation

    public long _refId
    {
        get
        {
            return index;
        }
    }
    #endregion

}
public class WCGSOPriceRefSet : _TALSOBasicRefSet<WCGPriceRefObj>
{
    #region _IALSOBasicRefSet implementation
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "price";
        }
    }
    #endregion
}
