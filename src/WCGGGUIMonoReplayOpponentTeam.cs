/*
 * Holds the replay team window: an animator, a hide toggle, self and enemy team grids and left and
 * right player info grids, with static asset path and object name.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 回放界面两方队伍信息
/// </summary>
public class WCGGGUIMonoReplayOpponentTeam : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_replay_team"; } }
  public Animator anim;
  public WCGGGUIMonoCommonToggle monoTgeHide;
  public WCGGGUIMonoReplayTeamGrid monoTeamGrid_self, monoTeamGrid_enemy;
  public WCGGGUIMonoReplayPlayerInfoGrid monoPlayerInfoGrid_left, monoPlayerInfoGrid_right;
}
