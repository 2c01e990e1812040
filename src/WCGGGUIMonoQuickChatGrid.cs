/*
 * Grid container of quick chat item views, with no members of its own.
 */
using UnityEngine;
using GarvaFen;
public class WCGGGUIMonoQuickChatGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonQuickChatItem>
{

}
