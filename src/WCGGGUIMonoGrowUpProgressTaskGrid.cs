/*
 * Container window of growth task items, adding nothing to its base class.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoGrowUpProgressTaskGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoGrowUpProgressTaskItem>
{
}
