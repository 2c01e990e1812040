/*
 * Holds the replay team grid, whose items each bundle an actor grid, a hero grid, a resource
 * result item, an operation grid and a skill grid, so one item carries a team's whole replay
 * display.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 回放界面队伍信息
/// </summary>
public class WCGGGUIMonoReplayTeamGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoReplayTeamItem>
{
}

/// <summary>
/// 回放界面队伍信息项
/// </summary>
public class WCGGGUIMonoReplayTeamItem : _AALBasicUIWndMono
{
  public WCGGGUIMonoReplayActorGrid monoActorGrid;
  public WCGGGUIMonoReplayHeroGrid monoHeroGrid;
  public WCGGGUIMonoOpponentResItem monoOpponentResItem;
  public WCGGGUIMonoReplayOperationGrid monoOperationGrid;
  public WCGGGUIMonoTeamSkillGrid monoSkillGrid;
}
