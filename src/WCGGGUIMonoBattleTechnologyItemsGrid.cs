/*
 * Container of common technology items; it forms the inner level of the technology tree grid.
 */
using GarvaFen;

public class WCGGGUIMonoBattleTechnologyItemsGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonTechnologyItem>
{
}
