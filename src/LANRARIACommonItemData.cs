/*
 * Parses item lists written as "id:count" pairs joined by semicolons into LANRARIACommonItemData
 * objects. getItemDataList splits the whole string and passes each non-empty piece to read,
 * keeping only the pieces that parse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

	[Serializable]
	/// <summary>
	/// 通用的数据格式 单件物品信息结构
	/// </summary>
	public class LANRARIACommonItemData
	{
		public long uniform_id;
		public int num;

		/// <summary>
		/// Null or empty input gives null, while an input made only of blank or rejected pieces
		/// gives an empty list. For example, "1001:5;;2002:1" gives two items, and the blank middle
		/// piece is skipped before read is called.
		/// </summary>
		public static List<LANRARIACommonItemData> getItemDataList (string _str)
		{
			if (string.IsNullOrEmpty (_str)) {
				return null;
			}

			LANRARIACommonItemData cur = null;
			string[] strAry = _str.Split (';');
			List<LANRARIACommonItemData> returnList = new List<LANRARIACommonItemData> ();
			for (int i = 0; i < strAry.Length; i++) {
				if(string.IsNullOrEmpty (strAry [i])) {
					continue;
				}
				cur = read (strAry [i]);
				if (cur != null) {
					returnList.Add (cur);
				}
			}
			return returnList;
		}

		public static LANRARIACommonItemData read (string _str)
		{
			LANRARIACommonItemData result = new LANRARIACommonItemData ();
			if (!string.IsNullOrEmpty (_str)) {
				string[] tempAry = _str.Split (':');
				// Exactly two parts are required, so "7:1:2" is logged and yields null, which
				// getItemDataList drops. Non-numeric parts such as "7:x" pass this check and throw
				// from Parse instead.
				if (tempAry.Length == 2) {
					result.uniform_id = long.Parse (tempAry [0]);
					result.num = int.Parse (tempAry [1]);
					return result;
				} else {
					Debug.LogError ("数据解析失败， " + _str);
					return null;
				}
			}
			return null;
		}
	}
