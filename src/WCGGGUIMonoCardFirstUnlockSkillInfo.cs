/*
 * Window holding a talent grid, an active-skill group with its image, text and button, and an
 * unlock animation, plus its static asset path and object name.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoCardFirstUnlockSkillInfo : _AALBasicUIWndMono
{
	public WCGGGUIMonoCardTalentGrid monoTalentGrid;
	public GameObject activeSkill;
	public Image imgActiveSkill;
	public Text txtActiveSkill;
	public GameObject btnActiveSkill;

	public Animation animUnlock;

	#region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_card_unlock_skill"; }
    }
	#endregion
}
