/*
 * Holds the replay result window: an animator, a hide toggle and left and right result grids, with
 * static strings giving its asset path and object name.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 回放界面左右部队战绩UI
/// </summary>
public class WCGGGUIMonoBattleReplayRes : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_replay_res"; } }
  public Animator anim;
  public WCGGGUIMonoCommonToggle monoTgeHide;
  public WCGGGUIMonoOpponentResGrid monoOpponentResGrid_left, monoOpponentResGrid_right;
}
