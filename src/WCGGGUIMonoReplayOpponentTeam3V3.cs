/*
 * Has the same fields as WCGGGUIMonoReplayOpponentTeam; only its static object name differs,
 * win_replay_team_3v3.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 回放界面两方队伍信息
/// </summary>
public class WCGGGUIMonoReplayOpponentTeam3V3 : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_replay_team_3v3"; } }
  public Animator anim;
  public WCGGGUIMonoCommonToggle monoTgeHide;
  public WCGGGUIMonoReplayTeamGrid monoTeamGrid_self, monoTeamGrid_enemy;
  public WCGGGUIMonoReplayPlayerInfoGrid monoPlayerInfoGrid_left, monoPlayerInfoGrid_right;
}
