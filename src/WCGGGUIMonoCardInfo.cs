/*
 * Main card info window references, with three serializable tables: objects to enable and graphics
 * to gray for each card state, a resource view for each currency, and background objects for each
 * tab. getTabBgList and getCardItemStateInfo are linear lookups into the tab table and the state
 * table.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;

[Serializable]
public class WCGGGUIMonoCardInfoItemStateInfo {
	public EWCGCradItemState state;
	public List<GameObject> enableGo; // 控制对象是否显示
	public List<MaskableGraphic> grayList; // 控制对象是否灰度显示
}

[Serializable]
public class WCGGGUIMonoResData {
	public EWCGCurrency resType;
	public WCGGGUIMonoCommonBattleResItem monoResItem;
}

[Serializable]
public class WCGGGUIMonoTabBg {
	public WCGUICardDetailTabEnum tabType;
	public List<GameObject> bgList;
}

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardInfo : _AALBasicUIWndMono {
	public GameObject btnClose;

	// Actor 表现相关//
	public Transform actorBodyPos; 
	public int actor_body_order_in_layer;

	public Text txtName;

	public List<WCGGGUIMonoCardInfoTabItem> monoTabList;
	public List<WCGGGUIMonoTabBg> monoTabBgGoList;

	public WCGGGUIMonoCardBaseInfo monoCardBaseInfo;

	public RectTransform rectChipProgress;
	public Slider sldChipProgress;
	public Text txtChipProgress;

	public GameObject btnUpgradeCard;
	public GameObject btnMaxLevel;
	public WCGGGUIMonoCommonPlayerResGrid monoUpgradeCostGrid;

	public List<WCGGGUIMonoCardInfoItemStateInfo> cardStateInfoList;

	public List<Graphic> qualityColorControlList; // qua图片/文字/星星 等品质色彩UI
	public List<WCGGGUIMonoResData> monoResDataList;

	public GameObject btnLeft;
	public GameObject btnRight;
	public RawImage cardInfoBg;
	public WCGGGUIMonoCardSkin monoCardSkin;

	public RectTransform txtAddiTionDescRoot;
	public WCGCommonAssetPathInfo asset_path_info;
	public Text descText;
	public GameObject descRoot;
	public GameObject showGOforNotDefaultSkin;

	/// <summary>
	/// Returns the bgList of the first non-null entry with the given tab type. It returns null when
	/// the table is null or no entry matches, so callers must handle null.
	/// </summary>
	public List<GameObject> getTabBgList(WCGUICardDetailTabEnum _tabType) {
		if (monoTabBgGoList == null) {
			return null;
		}
		WCGGGUIMonoTabBg tTabBg = null;
		for (int i = 0; i < monoTabBgGoList.Count; ++i) {
			tTabBg = monoTabBgGoList [i];
			if (tTabBg == null) {
				continue;
			}
			if (tTabBg.tabType == _tabType) {
				return tTabBg.bgList;
			}
		}
		return null;
	}

	/// <summary>
	/// Skips null entries and returns the first entry whose state matches, or null.
	/// cardStateInfoList itself must be non-null, because Count is read without a check.
	/// </summary>
	public WCGGGUIMonoCardInfoItemStateInfo getCardItemStateInfo(EWCGCradItemState _state) {

		for (int i = 0; i < cardStateInfoList.Count; ++i) {
			if (cardStateInfoList[i] == null) {
				continue ;
			}
			if (cardStateInfoList[i].state == _state) {
				return cardStateInfoList[i];
			}
		}
		return null;
	}

	public static string assetPath { get { return "gui/game_gui.unity3d"; } }
	public static string objName { get { return "win_card_info"; } }
}
