/*
 * Container of common item views, plus an inspector-set wait time for showing each item.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoBoxRewardItemGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonItem>
{
    public float itemShowWaitTime;
}
