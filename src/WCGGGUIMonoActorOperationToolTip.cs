/*
 * Tooltip window with fixed asset path and object name strings; an icon; name, type and
 * description texts; and a list of battle resource cost items.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoActorOperationToolTip : _AALBasicUIWndMono
{
    static public string assetPath { get { return "gui/battle.unity3d"; } }
    static public string objName { get { return "win_operation_tooltip"; } }
    public Image imgIcon;
    public Text txtName;
    public Text txtType;
    public List<WCGGGUIMonoCommonBattleResItem> costResList;
    public Text txtDesc;
}
