/*
 * Hero analysis row variant holding a SumDataItem list.
 */
using GarvaFen;
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIMonoCommonHeroAnalysisItem : WCGGGUIMonoCommonAnalysisItem
{
    public List<SumDataItem> itemList;
}
