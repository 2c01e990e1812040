/*
 * Battle-path window holding the single Text that shows the surrender tip.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// @brief 投降时的提示文字
public class WCGGGUIMonoBattleSurrenderTips : _AALBasicUIWndMono
{
    public Text txtSurrenderTip;
    
    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "battle_surrender_tip"; } }
}
