using GarvaFen;
using UnityEngine;
using System.Collections.Generic;
using super_cards.GameProtocol;

/// <summary>
/// Analysis row for a hero, with a list of stat entries.
/// </summary>
public class WCGGGUIMonoCommonHeroAnalysisItem : WCGGGUIMonoCommonAnalysisItem
{
    public List<SumDataItem> itemList;
}
