/*
 * Holds one player's analysis view as three grids: actor, hero and resource data.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 玩家损耗伤害信息
/// </summary>
public class WCGGGUIMonoPlayerAnalysisData : _AALBasicUIWndMono
{
  public WCGGGUIMonoActorDataAnalysisGrid actorDataAnalysisGrid;
  public WCGGGUIMonoHeroDataAnalysisGrid heroDataAnalysisGrid;
  public WCGGGUIMonoResourceDataAnalysisGrid resourceDataAnalysisGrid;
}
