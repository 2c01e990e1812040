/*
 * Container window whose items are WCGGGUIMonoCardSkinGridItem cells.
 */
using GarvaFen;

public class WCGGGUIMonoCardSkinGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCardSkinGridItem>
{
}
