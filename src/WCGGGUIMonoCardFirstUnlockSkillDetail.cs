/*
 * Skill detail window: window rect, description, skill icon, skill name, condition text, a close
 * button, and a GameObject list named whenIsAcotrShow, plus its static asset path and object name.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
using System.Collections.Generic;

public class WCGGGUIMonoCardFirstUnlockSkillDetail : _AALBasicUIWndMono
{
	public RectTransform rectWindow;
	public Text txtDesc;
	public Image imgSkillIcon;
	public Text txtSkillName;
	public Text txtCondition;
	public GameObject btnClose;

	public List<GameObject> whenIsAcotrShow;
	#region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_card_unlock_skill_detail"; }
    }
	#endregion
}
