/*
 * Container window whose items are WCGGGUIMonoCardPropertyItem entries.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIMonoCardUpPropertyGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCardPropertyItem>
{
}
