/*
 * Pre-battle screen references: an Animator, self and enemy opponent grids, a loading tip, a map
 * image and a progress slider, plus two duration values.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// 游戏战斗准备界面,包含vs 的OutLine 动画和 加载动画,倒计时动画
public class WCGGGUIMonoBattlePreparation : _AALBasicUIWndMono
{
    public Animator anim;
    /// <summary>
    /// Both durations are plain floats; this class never reads them itself.
    /// </summary>
    public float vsInfoDurationTime;
    public WCGGGUIMonoOpponentGrid monoSelfGrid;
    public WCGGGUIMonoOpponentGrid monoEnemyGrid;
    public float countTimeDurationTime;
    public WCGGGUIMonoLoadingTip monoLoadingTip;
	public RawImage imgMap;
    public RectTransform processSlider;


    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_battle_preparation"; } }
}
