/*
 * Grid window typed to WCGGGUIMonoCanUpCardItem, plus one extra GameObject reference, goNoItemTip.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCanUpCardGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoCanUpCardItem>
{
     public GameObject goNoItemTip;
}
