/*
 * Container window whose items are WCGGGUIMonoCardUpQueueItem slots.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCardUpQueueGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCardUpQueueItem>
{
}
