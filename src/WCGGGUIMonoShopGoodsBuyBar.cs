/*
 * Goods purchase window: a shop goods view, a buy count label, buy, back and close buttons, and
 * min, max, reduce and add buttons for the count.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoShopGoodsBuyBar : _AALBasicUIWndMono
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
            return "win_shop_goods_buy";
        }
    }
    public WCGGGUIMonoCommonShopGoods goods;
    public Text buyNumText;
    public GameObject backBtn;
    public GameObject closeBtn;
    public GameObject buyBtn;
    public GameObject minBtn;
    public GameObject maxBtn;
    public GameObject reduceBtn;
    public GameObject addBtn;
}
