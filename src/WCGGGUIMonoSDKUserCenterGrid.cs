/*
 * Grid container of user center item cells, adding no members.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoSDKUserCenterGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoSDKUserCenterGridItem>
{

}
