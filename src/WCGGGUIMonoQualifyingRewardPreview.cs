/*
 * Reward preview window showing the current step and the next step side by side, each with a
 * title, a reward name and an item grid. The static properties give the bundle path and object
 * name used to load it.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoQualifyingRewardPreview : _AALBasicUIWndMono
{
  
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }
    
    public static string objName
    {
        get
        {
            return "win_reward_preview";
        }
    }
    public GameObject btnClose;
    public GameObject goNowStep;
    public GameObject goNextStep;
    public Text nowStepTitle;
    public Text nowStepRewardName;
    public WCGGGUIMonoCommonItemGrid nowStepRewardItemGrid;
    public Text nextStepTitle;
    public Text nextStepRewardName;
    public WCGGGUIMonoCommonItemGrid nextStepRewardItemGrid;
}
