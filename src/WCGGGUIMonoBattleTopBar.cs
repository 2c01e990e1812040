/*
 * Top bar of the battle screen. It holds three ping colors with a list of graphics to tint, the
 * remaining-time text, self and enemy camp data, FPS/ping and power/time sub-windows, and
 * skill-progress widgets. It has no methods, so nothing here picks which color goes with which
 * ping.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 游戏战斗的顶部栏:
/// 包含菜单键,主基地血条,剩余时间
/// </summary>
public class WCGGGUIMonoBattleTopBar : _AALBasicUIWndMono
{
    //延时高的颜色
    public Color hightPing;
    //延时中的颜色
    public Color midPing;
    //延时低的颜色
    public Color lowPing;
    //延时按钮，按下会显示隐藏下面的信息
    public GameObject pingDotBtn;
    //改变颜色的组件
    public List<Graphic> chgColorList;
    //副本存活时间
    public Text remainingTime;
    //我方玩家信息
    public WCGGGUIMonoTopBarCampObjDate selfPlayerDate;
    //敌方玩家信息
    public WCGGGUIMonoTopBarCampObjDate enemyPlayerDate;
    //在游戏中FPS & ping值显示窗口；
    public WCGGGUIMonoBattleFpsAndPing _m_wBattleFpsAndPingSubWnd;
    //在游戏中系统电量和时间
    public WCGGGUIMonoBattleSystemPowerAndTime _m_wBattleSystemPowerAndTimeSubWnd;
    /// <summary>
    /// Two float timings; the class itself does not read them.
    /// </summary>
    public float scoreTriggerTime;
    public float baseTriggerTime;
    //玩家信息窗口开启按钮
    public GameObject BattlePlayerInfoBtn;
    //通讯按钮
    public WCGGGUIMonoCommonToggle monoCommunication;
    //坦克杀人数slide
    public RectTransform campKillNumSld;
    //技能释放的进度圈
    public Image cd_progress;
    // 技能释放进度提醒;
    public GameObject btnCDTip;

    /// <summary>
    /// Static path and name pair, the same shape as on every window type here.
    /// </summary>
    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_battle_topbar"; } }
}
