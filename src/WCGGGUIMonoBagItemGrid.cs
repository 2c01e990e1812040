/*
 * Grid window of bag cells, with an extra object for the no-items tip.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoBagItemGrid: _TALUGUIMonoGridWnd<WCGGGUIMonoBagGridItem>
{
    public GameObject noneItemsTips;
}
