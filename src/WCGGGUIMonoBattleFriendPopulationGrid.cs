using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 战斗中的好友人气grid包含
/// </summary>
public class WCGGGUIMonoBattleFriendPopulationGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoBattleFriendPopulationItem>
{

}
