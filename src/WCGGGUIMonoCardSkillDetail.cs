/*
 * Skill detail window references: window rect, description, icon, name, condition, close button,
 * object lists for the card case and the hero case, and width and height rects.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardSkillDetail : _AALBasicUIWndMono {
	public RectTransform rectWindow;

	public Text txtDesc;

	public Image imgSkillIcon;

	public Text txtSkillName;

	public Text txtCondition;

	public GameObject btnClose;

	public List<GameObject> whenIsCardShow;

	public List<GameObject> whenIsHeroShow;

	public RectTransform wightRect;
	public RectTransform hightRect;

	public static string assetPath { get { return "gui/game_gui.unity3d"; } }
	public static string objName { get { return "win_cardskill_detail"; } }
}
