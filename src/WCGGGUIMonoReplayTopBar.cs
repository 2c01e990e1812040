/*
 * Holds the replay top bar: a remaining-time text, self and enemy camp data, two trigger times,
 * and static asset path and object name.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 回放界面顶栏
/// </summary>
public class WCGGGUIMonoReplayTopBar : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_replay_topbar"; } }
  public Text remainingTime;
  public WCGGGUIMonoTopBarCampObjDate selfPlayerDate, enemyPlayerDate;
  public float scoreTriggerTime, baseTriggerTime;
}
