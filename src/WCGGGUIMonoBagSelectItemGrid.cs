/*
 * Container window of selectable bag entries, adding nothing to its base class.
 */
using GarvaFen;

public class WCGGGUIMonoBagSelectItemGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoBagSelectItemGridItem>
{
}
