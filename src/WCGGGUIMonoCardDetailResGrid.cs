/*
 * Container window whose items are WCGGGUIMonoCardDetailResItem resource entries.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoCardDetailResGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCardDetailResItem>
{
}
