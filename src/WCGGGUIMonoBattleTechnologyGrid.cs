/*
 * Outer container of the technology tree; each sub item holds its own technology items grid.
 */
using GarvaFen;

public class WCGGGUIMonoBattleTechnologyGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoBattleTechnologyGridSubItem>
{
}
