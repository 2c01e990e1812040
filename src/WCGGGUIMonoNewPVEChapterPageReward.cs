/*
 * Chapter reward panel with a click button, a red tip, a star count text and the grid of reward
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

//章节奖励面板代码
public class WCGGGUIMonoNewPVEChapterPageReward : _AALBasicUIWndMono {

    public GameObject clickBtn;

    //左下角红点提示
    public WCGGGUIMonoCommonRedTip redTip;

    //奖励高亮度
    public Text starNum;

    //奖励列表
    public WCGGGUIMonoNewPVEChapterPageRewardGrid rewardGrid;
}
