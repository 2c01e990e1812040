using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Mono base actor item.
/// 展示相关基类
/// 兵笼
/// 展示各项属性，消耗等相关内容
/// </summary>
public class WCGGGUIMonoBaseActorItem : _TALUGUIMonoGridItem {
	/// <summary>
	/// Base display fields for a troop card item: name, frame, quality, icon, costs and lair level.
	/// </summary>
	public Text actorName; 			// 兵种名
	public Image imgBg; 			// 兵种框
	public Image imgQuality; 		// 兵种品质
	public RawImage imgArms; 		// 兵种Icon
	public List<WCGGGUIMonoCommonBattleResItem> costResList;
	public GameObject humancost;
	public Text     txtHumancost;		// 消耗商店数值
	public Image imgHomeLv; // 老巢等级图标
	public GameObject homeLvGo; // 老巢等级图标根对象,用来设置显示和隐藏的
	public Animation wndAnim;
	public float show_anim_time;
}
