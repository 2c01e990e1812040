/*
 * Grid window of chat items, with a reference to its scrollbar.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoChatGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoChatItem>{
    public Scrollbar chatGridScrollBar;
}
