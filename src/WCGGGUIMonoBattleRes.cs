/*
 * Holds the battle screen's resource display: progress texts and bars for gold, rough and human,
 * an enable-population bar, and per-window-type object lists, with a static asset path and object
 * name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// Ties one window type to its objects, so viewTypeGoInfoList can be searched by type.
/// </summary>
[Serializable]
public class WCGBattleWndViewTypeGOInfo
{
  public List<GameObject> GoList;
  public EWCGWndType type;
}

/// <summary>
/// 战斗界面的资源信息
/// </summary>
public class WCGGGUIMonoBattleRes : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_battle_res"; } }
  public Animator anim;
  public RectTransform sldGold;
  public Text txtGoldProgress, txtRoughProgress;
  /// <summary>
  /// A list of bars, unlike the single gold bar.
  /// </summary>
  public List<RectTransform> sldHuman;
  public Text txtHumanPorgress;
  public RectTransform sldEnablePopulation;
  public List<WCGBattleWndViewTypeGOInfo> viewTypeGoInfoList;
}
