/*
 * Container of common items with a wait time and close and hide buttons.
 */
using UnityEngine;
using GarvaFen;


public class WCGGGUIMonoCommonItemGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonItem>
{
    public float                itemShowWaitTime;
    public GameObject           closeBtn;
    public GameObject           hideBtn;
}
