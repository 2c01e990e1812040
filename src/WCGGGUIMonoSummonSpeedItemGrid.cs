/*
 * Grid container of summon speed items, adding no members.
 */
using GarvaFen;
public class WCGGGUIMonoSummonSpeedItemGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoSummonSpeedItem>
{

}
