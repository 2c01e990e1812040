using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// The battle's event notice bar: a notice template per event type and the most notices shown
/// at once (hyperlinkWndNum).
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleHyperLinkBar : _TALUGUIMonoCustomContainerWnd
{
    public List<WCGGGUIMonoHyperLinkItem> battleHyperMonoList;
    public int hyperlinkWndNum;

    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_battle_hyperlink_bar"; } }
}
