/*
 * Lists the goods in each shop with a weight per goods id, one row per shop and goods pair, in the
 * "shop_store" object.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 商店表
/// </summary>
    [Serializable]
    public class LANRARIAShopStoreRefObj : _IALBasicRefObj
    {
        /// <summary>
        /// 商店id
        /// </summary>
        public long id;
        /// <summary>
        /// 商品id
        /// </summary>
        public long goods_id;
        /// <summary>
        /// 商品权重
        /// </summary>
        public int goods_weights;

        public long _refId
        {
            get
            {
                // The key is the decimal text of id followed by goods_id, parsed back to a long;
                // shop 3 with goods 1007 gives 31007.
                return long.Parse(id + "" + goods_id);
            }
        }
    }

	public class WCGSOShopStoreRefSet : _TALSOBasicRefSet<LANRARIAShopStoreRefObj>
	{
	    public static string assetPath {
	        get {
	            return "refdata/game_refdata.unity3d";
	        }
	    }
	    
	    public static string objName {
	        get {
	            return "shop_store";
	        }
	    }
	}
