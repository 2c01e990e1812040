/*
 * Notice tab built on the common toggle, adding only its name text.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoNoticeTabItem : WCGGGUIMonoCommonToggle
{
    public Text txtTabName;

}
