/*
 * Detail popup references: name and description texts, a reward grid, section nodes and background
 * rects. Static properties supply the constant asset path and object name strings that identify
 * the window.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoCommonItemDetail : _AALBasicUIWndMono
{
    public Text                                     txtName;                // 名称
    public Text                                     txtDesc;                // 物品的描述
    public WCGGGUIMonoShopBoxGoodsRandomGrid        monoItemGrid;           // 奖励物品网格框

    public GameObject                               goDesc;                 // 物品描述节点
    public GameObject                               goRewardPreview;        // 奖励预览节点

    public RectTransform                            transRoot;              // 根节点
    public RectTransform                            transDescBG;            // 物品描述BG节点
    public RectTransform                            transGridBG;            // 网格背景

    /// <summary>
    /// Static, so the path can be read before any instance exists; every call returns the same
    /// constant.
    /// </summary>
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
            return "win_common_item_detail";
        }
    }
}
