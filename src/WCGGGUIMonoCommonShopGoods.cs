/*
 * View for one shop goods cell: item, price, name, sold and lock markers, card progress, and lists
 * of objects to show for free or paid goods. Its one method maps a goods state to asset path info
 * configured in the inspector. It scans stateAssetPathInfoList in order and skips entries whose
 * asset path or window object name is missing, so callers get null when no usable entry matches.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
using System.Collections.Generic;

public class WCGGGUIMonoCommonShopGoods : _TALUGUIMonoGridItem
{
    /// <summary>
    /// Scratch reference reused by the lookup loop; after a call it still points at the last entry
    /// examined.
    /// </summary>
    WCGGGUIShopGoodsStateData tempStateData;
    public WCGGGUIMonoNewCommonItem monoItem;
    public WCGGGUIMonoCommonBattleResItem monoResPrice;

    public Text txtGoodsName;
    public Text canBuyNumText;
    public Text detailsText;
    public GameObject SoldGo;
    public GameObject goodsBtn;
    public GameObject goLockGoods;
    public Text txtLockMsg;
    public List<GameObject> listGoShowForFree;
    public List<GameObject> listGoShowForCost;
    public List<GameObject> cardlockShow;
    public List<GameObject> cardUnlockShow;
    public Text txtCardProgress;
    public Slider sldCardProgress;
    public GameObject btnCardInfo;
    public Transform parentGoodsState;
    public Transform prefabParent;
    /// <summary>
    /// 按物品部分可变的状态呈现 资源
    /// </summary>
    public List<WCGGGUIShopGoodsStateData> stateAssetPathInfoList;
    /// <summary>
    /// 品质颜色控制。
    /// </summary>
    public List<Graphic> qualityColorControlList;
    /// <summary>
    /// Gets the goods state asset path info.
    /// </summary>
    /// <returns>The goods state asset path info.</returns>
    /// <param name="_state">EWCGGoodsStateType.</param>
    public WCGCommonAssetPathInfo getGoodsStateAssetPathInfo(EWCGGoodsStateType _state)
    {
        // NONE never matches, even if an entry is configured for it.
        if (stateAssetPathInfoList == null || _state == EWCGGoodsStateType.NONE)
        {
            return null;
        }

        for (int i = 0; i < stateAssetPathInfoList.Count; i++)
        {
            tempStateData = stateAssetPathInfoList[i];
            if (tempStateData == null || tempStateData.asset_path_info == null || string.IsNullOrEmpty(tempStateData.asset_path_info.assetPath) || string.IsNullOrEmpty(tempStateData.asset_path_info.wndObjName))
            {
                continue;
            }
            // The first valid match wins; later entries with the same state are never reached.
            if (tempStateData.state == _state)
            {
                return tempStateData.asset_path_info;
            }
        }

        return null;
    }
}
