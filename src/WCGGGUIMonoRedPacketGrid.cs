/*
 * Grid container of red packet item views, adding no members.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoRedPacketGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoRedPacketItem>
{
 
}
