/*
 * Holds references for a hero slot in the battle grid: build preview, operation and revive
 * progress, blood bar, skill energy and cooldown, revive-now controls and gray lists.
 * WCGGGUIMonoHeroStateUI pairs a hero state with a gray flag, and getStateInfo finds the pair for
 * a given state.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

[Serializable]
public class WCGGGUIMonoHeroStateUI{
	public EWCGHeroState state;
	public bool isGray; // 整体图标背景是否需要灰色
}

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleGridHeroItem : WCGGGUIMonoBattleGridItem {
	public RawImage imageBuild;
	public RectTransform opProcess;
	public RectTransform reliveProcess;
	public List<GameObject> cancelShowListForPve;

	public List<WCGGGUIMonoHeroStateUI> stateInfoList;
	public GameObject btnCancelBuilding;
	public GameObject btnReliveNow;
	public GameObject btnView;
	public RectTransform rectBloodBar;
	public RectTransform sldBloodBar;
	public RectTransform sldBlood_shield;
	public GameObject skillGo;
	public Image imgSkill;
	public Image imgEnergyRate;
	public Image imgCDProgress;
	public GameObject btnUseSkill;
	public Text txtUnlockTip;
	public Text reliveTime;
	public Text txtTime;
	public Text ReliveNowtxtTime;
	public Image reliveNowProcessSld;
	public GameObject humancost;
	public WCGGGUIMonoCommonBattleResItem monoHumanCost;
	public GameObject sfx_skillready_go;
	public List<MaskableGraphic> heroGrayImgList;
	public Image imagHeroIcon; // 真实图标
	public List<GameObject> canReliveNowShowList; //英雄死亡,可原地复活的时候需要显示的元素
	public List<GameObject> canNotReliveNowShowList; // 英雄死亡,不能原地原生的情况下需要显示的元素
	public GameObject quickBtn;


	/// <summary>
	/// Linear search that returns the first entry whose state matches, or null. stateInfoList and
	/// each of its entries must be non-null, because neither is checked before access.
	/// </summary>
	public WCGGGUIMonoHeroStateUI getStateInfo(EWCGHeroState _state) {
		for (int i = 0; i < stateInfoList.Count; ++i) {
			if (stateInfoList [i].state == _state) {
				return stateInfoList [i];
			}
		}
		return null;
	}

}
