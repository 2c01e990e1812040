/*
 * Container window of WCGGGUIMonoActivityStepItem entries, with no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoActivityStepGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoActivityStepItem>
{
}
