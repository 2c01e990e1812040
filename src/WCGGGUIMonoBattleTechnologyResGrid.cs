/*
 * Container of common technology resource items, held by the operation detail panel.
 */
using GarvaFen;

public class WCGGGUIMonoBattleTechnologyResGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonTechnologyResItem>
{
}
