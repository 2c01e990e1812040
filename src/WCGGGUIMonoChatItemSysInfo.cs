/*
 * System chat item holding a single content text.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoChatItemSysInfo : _TALUGUIMonoGridItem
{
    public Text txtContent;
}
