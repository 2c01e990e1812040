/*
 * Grid item holding two WCGColorTextWithChatType references, one for the type and one for the chat
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoCommonQuickChatItem : _TALUGUIMonoGridItem
{

    public WCGColorTextWithChatType typeText;
    public WCGColorTextWithChatType chatText;
}
