/*
 * Purchase confirmation window: a shop goods view, confirm, back and close buttons, a random box
 * goods grid, and description and reward preview objects, plus its bundle path and object name.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoShopGoodsConfirmBuyBar : _AALBasicUIWndMono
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
            return "win_shop_goods_buy_confirm";
        }
    }

    public WCGGGUIMonoCommonShopGoods monoShopGoods;
    public GameObject backBtn;
    public GameObject closeBtn;
    public GameObject btnConfirmBuy;
    public WCGGGUIMonoShopBoxGoodsRandomGrid monoItemGrid;
    public GameObject goDesc;
    public GameObject goRewardPreview;
    public Text txtDesc;
}
