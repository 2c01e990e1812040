/*
 * Extends the common analysis item with three inspector lists: resource data, per-actor sums and
 * resource waste data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class WCGGGUIMonoCommonResourceAnalysisItem : WCGGGUIMonoCommonAnalysisItem
{
     
    public List<ResourceAnalysisItemData>           resourceDataList;

    public List<ActorDataItem>                      actorSumDataList;

    public List<ResourceAnalysisItemData>           resourceWasteDataList;
}
