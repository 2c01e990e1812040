/*
 * Describes each shop by type: its title, unlock level, resource version and a list of tabs. Each
 * tab holds fixed goods ids and random entries made of an id and a count. The row key is the shop
 * type's integer value, the same key form the shop grid rows use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 商店表
/// </summary>
	[Serializable]
    /// <summary>
    /// 商店固定物品列表
    /// </summary>
    public class LANRARIAShopRandomInfoObj
    {
        public long id;
        public int count;
    }

    [Serializable]
    /// <summary>
    /// 商店tab的信息
    /// </summary>
    public class LANRARIAShopTabInfoObj
    {
        public int tabId;
        public string tabName;

        public List<long> fixed_goods_list;
        public List<LANRARIAShopRandomInfoObj> random_list;
		// 无法被UI显示的物品id - 该商品抽箱子后无法显示UI。但会由服务器进行发货。

		public bool cannot_show;
    }

	[Serializable]
	public class LANRARIAShopRefObj : _IALBasicRefObj
	{
		public EWCGShopType               shop_type;              // 商店类型
		public string               shop_name;              // 商店标题
		public int					unlock_level;	//解锁等级
		public long					res_version;	//资源版本

		public List<LANRARIAShopTabInfoObj>    tabInfoList;            // tab按钮状态列表

		public long _refId 
		{
			get
			{
				return (int)shop_type;
			}
		}
	}
	
	public class WCGSOShopRefSet : _TALSOBasicRefSet<LANRARIAShopRefObj>
	{
	    public static string assetPath {
	        get {
	            return "refdata/game_refdata.unity3d";
	        }
	    }
	    
	    public static string objName {
	        get {
	            return "shop";
	        }
	    }
	}
