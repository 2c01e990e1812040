/*
 * Goods details window: a shop goods view, a haveNumTxt label, and buy and back buttons, plus the
 * bundle path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
public class WCGGGUIMonoShopGoodsDetailsBar : _AALBasicUIWndMono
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
            return "win_shop_goods_details";
        }
    }

    public WCGGGUIMonoCommonShopGoods goods;
    public Text haveNumTxt;
    public GameObject buyBtn;
    public GameObject backBtn;
}
