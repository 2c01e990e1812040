/*
 * Analysis row variant holding lists of resource, actor and player analysis UI entries.
 */
using GarvaFen;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIMonoCommonBattleAnalysisItem : WCGGGUIMonoCommonAnalysisItem
{
    public List<ResourceAnalysisItemData> resourceDataList;
    public List<ActorDataItem> actorSumDataList;
    public List<PlayerDataItem> playerDataList;
}
