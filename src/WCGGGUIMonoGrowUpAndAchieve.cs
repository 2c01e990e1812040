/*
 * Window fields for the combined growth and achievement view: fixed asset path and object name, a
 * return button, a top tab list, one red tip for each side, and an unlock item for the achievement
 * side.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;


public class WCGGGUIMonoGrowUpAndAchieve : _AALBasicUIWndMono
{
    static public string assetPath { get { return "gui/game_gui.unity3d"; } }
    static public string objName { get { return "win_grow_up_and_achieve"; } }
    public GameObject btnReturn;    
    public List<WCGGGUIMonoAchievementTopTabItem> topTabMonoList;
    public WCGGGUIMonoCommonRedTip monoGrowUpRedTip;
    public WCGGGUIMonoCommonRedTip monoAchieveRedTip;
    public WCGGGUIMonoBaseUnlockFuncItem monoUnlockForAchieve;
}
