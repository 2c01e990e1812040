/*
 * Grid item that nests a technology items grid, which gives the tree two levels.
 */
using GarvaFen;

public class WCGGGUIMonoBattleTechnologyGridSubItem : _TALUGUIMonoGridItem
{
    public WCGGGUIMonoBattleTechnologyItemsGrid technologyItemsGrid;
}
