/*
 * Container of chat channel items with no extra members.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoCustomBattleChatChannalGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCustomBattleChatChannalGridItem>
{

}
