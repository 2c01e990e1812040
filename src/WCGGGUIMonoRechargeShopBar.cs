/*
 * Recharge shop bar view with a countdown label and a recharge goods grid; unlike the other shop
 * bars, it doesn't derive from the common shop bar.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoRechargeShopBar : _AALBasicUIWndMono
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
            return "win_shop_recharge";
        }
    }

    public Text countdownTxt;
    public WCGGGUIMonoRechargeShopGoodsGrid monoShopGoodsGrid;
}
