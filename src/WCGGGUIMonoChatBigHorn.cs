/*
 * Big horn view holding one WCGGGUIMonoChatItemInfo reference.
 */
using GarvaFen;

public class WCGGGUIMonoChatBigHorn : _AALBasicUIWndMono
{
    public WCGGGUIMonoChatItemInfo monoChatItem;
}
