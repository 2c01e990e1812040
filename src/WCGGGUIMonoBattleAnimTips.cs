using GarvaFen;
using UnityEngine;

/// <summary>
/// The battle's destruction tips: the tip template, the parent the tips are placed under, and the
/// least and most tips kept in the pool.
/// </summary>
public class WCGGGUIMonoBattleAnimTips : _AALBasicUIWndMono
{
    public GameObject parentGo;
    public WCGGGUIMonoBattleAnimTip tipObj;
    public int min_cache_count;
    public int max_cache_count;

    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_battle_anim_tips"; } }
}
