/*
 * Summon shop bar with only a goods grid; it derives from the basic window, not from the common
 * shop bar.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoSummonShopBar : _AALBasicUIWndMono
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
            return "win_shop_summon";
        }
    }

    public WCGGGUIMonoSummonShopGoodsGrid monoShopGrid;
}
