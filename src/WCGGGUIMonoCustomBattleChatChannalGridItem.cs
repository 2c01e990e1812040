/*
 * One channel choice: its chat type, a select button and a name text.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoCustomBattleChatChannalGridItem : _TALUGUIMonoGridItem
{
    public EWCGChatType channelType;
    public GameObject btnSelect;
    public Text txtChannelName;
}
