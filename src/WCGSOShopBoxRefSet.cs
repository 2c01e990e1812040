/*
 * Maps a shop box id to the asset path info of its box. The set class points at the "shop_box"
 * object in the game_refdata bundle.
 */
using System;
using UnityEngine;
using GarvaFen;
/// <summary>
/// 商店抽箱子表格
/// </summary>
	[Serializable]
	public class LANRARIAShopBoxRefObj : _IALBasicRefObj
	{
		public long id;
		public WCGCommonAssetPathInfo box_asset_path;

		public long _refId
		{
			get
			{
				return id;
			}
		}
		
	}
	
	public class WCGSOShopBoxRefSet : _TALSOBasicRefSet<LANRARIAShopBoxRefObj>
	{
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
	            return "shop_box";
	        }
	    }
	}
