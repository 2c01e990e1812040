/*
 * Lists, for each random shop id, a shop store id and its weight, one row per pair, in the
 * "shop_random" object.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 商店随机表
/// </summary>
    [Serializable]
	public class LANRARIAShopRandomRefObj : _IALBasicRefObj
	{
        /// <summary>
        /// 随机商店id
        /// </summary>
        public long id;
        /// <summary>
        /// 商店中对应的商品id
        /// </summary>
        public long shop_store_id;
        /// <summary>
        /// 对应商品的权重
        /// </summary>
        public int shop_store_weights;

        public long _refId
        {
            get
            {
                // Joins the two ids as decimal text and parses the result, so id 12 and
                // shop_store_id 345 give the key 12345. long.Parse throws if the joined digits
                // exceed the long range.
                return long.Parse(id + "" + shop_store_id);
            }
        }
	}
	
	public class WCGSOShopRandomRefSet : _TALSOBasicRefSet<LANRARIAShopRandomRefObj>
	{
	    public static string assetPath {
	        get {
	            return "refdata/game_refdata.unity3d";
	        }
	    }
	    
	    public static string objName {
	        get {
	            return "shop_random";
	        }
	    }
	}
