/*
 * Tooltip window wrapping one shop goods view and a back button, loaded through the bundle path
 * and object name below.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoShopGoodsInfoToolTip : _AALBasicUIWndMono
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
            return "win_goods_tool_tip";
        }
    }

    public WCGGGUIMonoCommonShopGoods goods;
    public GameObject backBtn;
}
