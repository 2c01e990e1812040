/*
 * One achievement tab: its EWCGAchieveType, point text, icon, two name texts, a select button and
 * toggle, and a red tip.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoAchievementLeftTabItem : _AALBasicUIWndMono
{
    public EWCGAchieveType type;
    public Text txtPoint;
    public Image icon;
    public Text nameBG;    
    public Text nameSelected;
    public GameObject btnSelect;
    public Toggle tgeSelect;
    public WCGGGUIMonoCommonRedTip monoRedTip;
}
