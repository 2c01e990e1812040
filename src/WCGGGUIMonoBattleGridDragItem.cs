/*
 * Defines the dragged hero icon's references and a table that maps each select mode to objects to
 * show and objects to hide. getStateUIShow looks up the entry for one mode so the caller can
 * toggle those two lists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GarvaFen;

[System.Serializable]
public class WCGGGUIMonoHeroDragItemStateUI {
	public SelectMode state;
	public List<GameObject> showList;
	public List<GameObject> hideList;
}
[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleGridHeroDragItem : _AALBasicUIWndMono {
	public Animation anim;
	public RawImage rImagIcon;
	public Image imagHeroIcon;
	public RawImage imageBuild;
	public GameObject skillGo;
	public Image imgSkill;
	public Image imgEnergyRate;
	public Image imgCDProgress;
	public GameObject btnUseSkill;
	public GameObject sfx_skillready_go;
	public RectTransform rectBloodBar;
	public RectTransform sldBloodBar;
	public RectTransform sldBlood_shield;
	public List<WCGGGUIMonoCommonBattleResItem> costResList; 
	public List<GameObject> scaleListWhenDrag;

	[Tooltip("界面状态和显示信息映射表,拖拽英雄的时候,倒影的默认正常显示,当英雄处于不在阳间的时候,需要显示灰色背景和死亡图标")]
	public List<WCGGGUIMonoHeroDragItemStateUI> stateShowList; 


	/// <summary>
	/// Returns the first non-null entry whose state equals the given mode, skipping null entries.
	/// It returns null when the list is null or nothing matches, so callers must handle null. If
	/// two entries share a mode, only the first one counts.
	/// </summary>
	public WCGGGUIMonoHeroDragItemStateUI getStateUIShow(SelectMode _mode) {
		if (stateShowList == null) {
			return null;
		}
		WCGGGUIMonoHeroDragItemStateUI tInfo = null;
		for (int i = 0; i < stateShowList.Count; ++i) {
			tInfo = stateShowList [i];
			if (tInfo == null) {
				continue;
			}
			if (tInfo.state == _mode) {
				return tInfo;
			}
		}

		return null;
	}
}
