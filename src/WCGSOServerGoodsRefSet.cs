using System.Collections.Generic;
using GarvaFen;

	/// <summary>
	/// 服务器商店表
	/// </summary>
	[System.Serializable]
	public class LANRARIAServerGoodsRefObj : _IALBasicRefObj {
		/// <summary>
		/// 服务器商品表id
		/// </summary>
		public long               server_goods_id;
		/// <summary>
		/// 商品表id
		/// </summary>
		public long               game_goods_id;
		/// <summary>
		/// 礼包_商品内所有的物品强
		/// </summary>
		public List<LANRARIACommonItemData>             reward_list;
		/// <summary>
		/// 商品_CNY人民币价值
		/// </summary>
		public string              show_price;
		/// <summary>
		/// 礼包_充值点数
		/// </summary>
		public string              recharge_price;
		/// <summary>
		/// 礼包_赠送点数比例
		/// </summary>
		public string              recharge_price_percent;
		/// <summary>
		/// 礼包_赠送钻石数量
		/// </summary>
		public int              	gem_count;
		/// <summary>
		/// 图标
		/// </summary>
		public WCGGTextureIndex             icon;
		/// <summary>
		/// 品质
		/// </summary>
		public WCGGSpriteIndex             quality_icon;
		/// <summary>
		/// 商品名称或礼包名称
		/// </summary>
		public string              goods_name;
		/// <summary>
		/// 礼包 - 描述
		/// </summary>
		public string              goods_desc;
		/// <summary>
		/// 商品是否为礼包
		/// </summary>
		public EWCGShopGoodsStyle              goods_style_type;
		/// <summary>
		/// 商品数量
		/// </summary>
		public int              goods_num;
		/// <summary>
		/// 商店样式的表号
		/// </summary>
		public int              shop_tag_style_id;
		/// <summary>
		/// 商品状态序列化
		/// </summary>
		public EWCGGoodsStateType               goods_state_type;
		/// <summary>
		/// 品质
		/// </summary>
		public EWCGQuality              quality;

		public long _refId 
		{
			get
			{
				// The server goods id is the lookup key, not the game goods id.
				return server_goods_id;
			}
		}
	}

	public class WCGSOServerGoodsRefSet : _TALSOBasicRefSet<LANRARIAServerGoodsRefObj> {

		/// <summary>
		/// Server goods, shop box, shop goods and the other game tables share one bundle and are
		/// told apart by object name.
		/// </summary>
		public static string assetPath {
			get {
				return "refdata/game_refdata.unity3d";
			}
		}

		public static string objName {
			get {
				return "server_goods";
			}
		}
	}
