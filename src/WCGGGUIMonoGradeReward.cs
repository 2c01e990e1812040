/*
 * Grade-reward window that holds a close button and a grid of grade-reward rows, with static
 * properties returning a constant bundle path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoGradeReward : _AALBasicUIWndMono {
    public GameObject btnClose;

    #region 排行显示
    public WCGGGUIMonoGradeRewardItemGrid monoGrid;
    #endregion

    #region Native/Static
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_grade_reward"; } }
    #endregion
}
