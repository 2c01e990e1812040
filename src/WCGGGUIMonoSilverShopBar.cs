/*
 * Silver shop bar: the common shop bar plus the bundle path and object name to load it.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoSilverShopBar : WCGGGUIMonoCommonShopBar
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
            return "win_shop_silver";
        }
    }
}
