/*
 * Holds the rank settlement animators for the stage settlement, the points change and the level
 * change, plus the rank image and a continue area.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoRankSettlement : _AALBasicUIWndMono {

    //动画集合
    public Animator rankSettlementAnim; //阶段结算动画
    public Animator rankPointChgAnim;//分数等级变化动画
    public Animator rankLevelChgAnim;//升降级动画

    // 排位等级图片
    public Image rankLevelSprite;

    public GameObject winContinue;// iphoneX的机子上面的点击继续区域
}
