/*
 * Parses shop grid unlock thresholds, written as "minLevel:gridNum" pairs split by ';'. Two such
 * lists, one for player level and one for guild level, are attached to a row keyed by shop type.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

	[System.Serializable]
	public class LANRARIAShopGridUnlockNum
	{
		public int min_level;
		public int grid_num;

		public static List<LANRARIAShopGridUnlockNum> readList(string _str)
		{
			List<LANRARIAShopGridUnlockNum> result = new List<LANRARIAShopGridUnlockNum>();

			// Null or empty input gives an empty list rather than null.
			if(string.IsNullOrEmpty(_str))
			{
				return result;
			}

			string[] strAry = _str.Split(';');

			for(int i = 0; i < strAry.Length; i ++ )
			{
				string[] valueAry = strAry[i].Split(':');
				// Pieces with fewer than two parts are skipped, and any extra parts are ignored. A
				// piece whose numbers fail to parse is dropped by the catch below, so
				// "1:3;x:4;10:5" yields two entries.
				if(valueAry.Length < 2)
				{
					continue;
				}

				try
				{
					LANRARIAShopGridUnlockNum info = new LANRARIAShopGridUnlockNum();
					info.min_level = int.Parse(valueAry[0]);
					info.grid_num = int.Parse(valueAry[1]);

					result.Add(info);
				}
				catch(System.Exception)
				{
				
				}
			}

			return result;
		}
	}

	[System.Serializable]
	public class LANRARIAShopGridRefObj : _IALBasicRefObj
	{
		public EWCGShopType shop_type;
		public List<LANRARIAShopGridUnlockNum> unlock_player_lv_grid; // 玩家解锁栏位
		public List<LANRARIAShopGridUnlockNum> unlock_guild_lv_grid; // 工会解锁栏位

		public long _refId {
			get {
				return (int)shop_type;
			}
		}
	}

	
	public class WCGSOShopGridRefSet : _TALSOBasicRefSet<LANRARIAShopGridRefObj>
	{
	    public static string assetPath {
	        get {
	            return "refdata/game_refdata.unity3d";
	        }
	    }
	    
	    public static string objName {
	        get {
	            return "shop_grid";
	        }
	    }
	}
