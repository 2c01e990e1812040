/*
 * Wrapper exposing a single WCGGGUIMonoCommonItem reference.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoBagCommonItem : _AALBasicUIWndMono
{
    public WCGGGUIMonoCommonItem item;
}
