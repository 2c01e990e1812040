/*
 * Container window whose items are WCGGGUIMonoTeamConfigItem rows.
 */
using GarvaFen;

public class WCGGGUIMonoTeamConfigGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoTeamConfigItem>{
}
