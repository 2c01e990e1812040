/*
 * Hero skill window holding its own rect, plus one rect for range skills and one for tracking
 * skills.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 英雄技能;
/// </summary>
public class WCGGGUIMonoHeroSkill : _AALBasicUIWndMono
{
    public RectTransform wndRect;
    public RectTransform skillRange;// 用于英雄区域技能;
    public RectTransform skillTracking;//用于英雄追踪技能;

    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_hero_skill"; } }
}
