/*
 * Chat grid window holding the current channel and its name, and a channel picker with its own
 * grid. It also holds the input field and input text, and the send buttons with a cooldown text.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoCustomBattleChatGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCustomBattleChatGridItem>
{
    public GameObject btnCloseGrid;
    public EWCGChatType curChatChannel;
    public Text txtCurChatChannalName;
    public GameObject btnSelectChatChannal;
    public GameObject goChatChannel;
    public WCGGGUIMonoCustomBattleChatChannalGrid chatChannelGrid;

    public InputField inputField;
    public Text inputTxt;
    public GameObject btnSend;
    public GameObject btnSendCD;
    public Text txtCDTime;
}
