/*
 * Container window whose grid items are selected quick message items; adds nothing.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class WCGGGUIMonoSelectedQuickMessageGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoSelectedQuickMessageItem>
{

}
