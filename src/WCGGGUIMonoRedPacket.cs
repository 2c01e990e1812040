/*
 * Red packet window: an amount input, a command button with three extra position objects, a list
 * button, a packet grid, a price display and animations for the packet and for collection. The
 * class holds references only, plus the bundle path and object name used to load it.
 * currInputValue is a plain public field with no checks here.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoRedPacket : _AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_red_pkt";
        }
    }

    public GameObject btnClose;
    public InputField ipfRedAmount;
    public GameObject btnCmd;
    public GameObject btnCmdPos1;
    public GameObject btnCmdPos2;
    public GameObject btnCmdPos3;
    public GameObject btnRedPktList;
    public WCGGGUIMonoRedPacketGrid redPacketGrid;
    public WCGGGUIMonoCommonBattleResItem monoResPrice;
    public Animation redAnimation;
    public GameObject redPacket;
    public GameObject modelShare;
    public Animation collectAnimation;
    public System.Collections.Generic.List<string> animName;
    public int currInputValue;
    public Text txtDesc;
}
