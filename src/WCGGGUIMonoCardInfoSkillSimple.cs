/*
 * Has the same field set as WCGGGUIMonoCardInfoSkill, with its own fixed assetPath and objName
 * strings.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardInfoSkillSimple : _AALBasicUIWndMono {
	public WCGGGUIMonoCardTalentGrid monoTalentGrid;
	// 主动技能 -- 兵种独有
	public GameObject activeSkill;
	public Image imgActiveSkill; 
	public Text txtActiveSkill;
	public GameObject btnActiveSkill; // 主动技能展示


	public static string assetPath { get { return "gui/game_gui.unity3d"; } }
	public static string objName { get { return "win_card_info_skill_simple"; } }
}
