using UnityEngine;
using GarvaFen;
using WCCSGCamp;

/// <summary>
/// Container of card talent rows.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardTalentGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCardTalentItem> {

}
