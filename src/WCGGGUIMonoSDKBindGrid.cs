/*
 * Grid container of bind items, with no members of its own.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoSDKBindGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoSDKBindGridItem>
{

}
