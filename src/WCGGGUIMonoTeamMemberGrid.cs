using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 队伍Grid
/// </summary>
public class WCGGGUIMonoTeamMemberGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoTeamMemberGridItem>
{

}
