/*
 * Defines shop goods rows and the price parser they use. A price string holds "itemId:count" pairs
 * split by ';'. getGoodsPriceList splits it and passes each non-empty piece to getGoodsPrice,
 * which builds one LANRARIAGoodsPriceInfoObj or returns null. The row keeps those prices in
 * price_list beside its amount, weight and display settings, and is keyed by id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 商店商品表
/// </summary>
	[Serializable]
	/// <summary>
	/// 商品价格结构
	/// </summary>
	public class LANRARIAGoodsPriceInfoObj
	{
	    /// <summary>
	    /// 物品表id
	    /// </summary>
		public long uniform_item_id;
	    /// <summary>
	    /// 数量
	    /// </summary>
	    public int num;

		/// <summary>
		/// Null or empty input returns null; otherwise the result is a list that may be empty. For
		/// example, "1:100;;2:5" gives two prices, and the blank middle piece never reaches
		/// getGoodsPrice.
		/// </summary>
		public static List<LANRARIAGoodsPriceInfoObj> getGoodsPriceList (string _priceStr)
	    {
			if (string.IsNullOrEmpty(_priceStr)) {
				return null;
			}

	        LANRARIAGoodsPriceInfoObj temp = null;
	        string[] tempAry = _priceStr.Split(';');
			List<LANRARIAGoodsPriceInfoObj> list = new List<LANRARIAGoodsPriceInfoObj>();

	        string priceInfoAry = string.Empty;

	        for (int i = 0; i < tempAry.Length; i++)
	        {
	            priceInfoAry = tempAry[i];

	            if (!priceInfoAry.Equals(string.Empty))
	            {
	                temp = getGoodsPrice(priceInfoAry);
	                if(temp != null)
	                    list.Add(temp);
	            }
	        }

	        return list;
	    }

	    public static LANRARIAGoodsPriceInfoObj getGoodsPrice(string _priceStr)
	    {
	        string strValue = string.Empty;
	        LANRARIAGoodsPriceInfoObj result = new LANRARIAGoodsPriceInfoObj();

	        strValue = _priceStr;
	        // An empty piece returns null without logging anything.
	        if (!strValue.Equals(string.Empty))
	        {
	            string[] strAry = strValue.Split(':');
				// A piece without exactly one ':' is logged and dropped as null, so "1:100:2" is
				// rejected. "1:x" passes this check and throws from int.Parse instead.
				if( strAry.Length == 2 )
				{
					result.uniform_item_id = long.Parse(strAry[0]);
					result.num = int.Parse(strAry[1]);
	            }
				else
				{
					Debug.LogError("解析商品表 商品价格信息错误,没有用 : 分隔 strValue=" + strValue);
					return null;
				}
	        }
	        else
	        {
	            return null;
	        }

	        return result;
	    }
	}

	[Serializable]
	public class LANRARIAShopGoodsRefObj : _IALBasicRefObj
	{	    
	    public long					 id;                             //商品Id
		public long					 uniform_item_id;                // 商品内容包含的物品表序列化
	    public string                name;                           // 商品名称
	    public string                goods_des;                      // 商品描述
	    public WCGGTextureIndex      goods_texture;                  // 商品背景图资源名称,在商店表中不能为空
	    public WCGGSpriteIndex   	 goods_icon;                     // 商品小图标资源名称
	    public List<LANRARIAGoodsPriceInfoObj> price_list;                     // 货币类型
	    public List<int>             amount;                         // 固定数量
	    public int                   buy_num;                        // 购买次数
	    public List<int>             amount_weight;                  // 随机数量和输着
	    public int                   lv_args;                        // 等级参数 points的数量
	    public bool                  is_amount_relation;             // 是否为数量关联商品
	    public EWCGGoodsStateType    goods_state;                    // 商品状态
	    public int                   show_amount;                    // 商品表显示数量
		public WCGCommonAssetPathInfo shop_item_prefab;
	
	
		public long _refId 
		{
			get
			{
				return id;
			}
		}
	}
	
	
	public class WCGSOShopGoodsRefSet : _TALSOBasicRefSet<LANRARIAShopGoodsRefObj>
	{
	    public static string assetPath {
	        get {
	            return "refdata/game_refdata.unity3d";
	        }
	    }
	    
	    public static string objName {
	        get {
	            return "shop_goods";
	        }
	    }
	}
