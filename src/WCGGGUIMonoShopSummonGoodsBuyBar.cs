/*
 * Purchase window for summon goods: a name, a price, a random item grid, and parents for the box
 * and goods state objects. Two lookups turn inspector lists into asset path info, one by goods
 * state and one by box quality. Both scan in order, skip entries lacking an asset path or window
 * object name, and return the first match or null. Each stores the entry it examines in a scratch
 * field.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// Serialized row mapping a box quality to the asset path info to load for it.
/// </summary>
[System.Serializable]
public class WCGGGUISummonGoodsBoxData
{
    public EWCGQuality quality;
    public WCGCommonAssetPathInfo asset_path_info;
}

public class WCGGGUIMonoShopSummonGoodsBuyBar : _AALBasicUIWndMono {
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
            return "win_shop_summon_goods_buy";
        }
    }

    #region DATA
    /// <summary>
    /// Scratch fields for the lookup loops; after a call they still point at the last entry
    /// examined.
    /// </summary>
    WCGGGUIShopGoodsStateData tempStateData;
    WCGGGUISummonGoodsBoxData tempBoxData;
    #endregion

    #region UI
    public GameObject goodsBtn;
    public Text txtGoodsName;
    public WCGGGUIMonoCommonBattleResItem monoResPrice;
    public WCGGGUIMonoShopBoxGoodsRandomGrid randomItemGrid;
    public GameObject btnClose;
    public Transform parentBox;
    public List<WCGGGUIShopGoodsStateData> stateAssetPathInfoList;
    public Transform parentGoodsState;
    public List<WCGGGUISummonGoodsBoxData> boxPathInfoList;
    #endregion

    /// <summary>
    /// Gets the goods state asset path info.
    /// </summary>
    /// <returns>The goods state asset path info.</returns>
    /// <param name="_state">EWCGGoodsStateType.</param>
    public WCGCommonAssetPathInfo getGoodsStateAssetPathInfo(EWCGGoodsStateType _state)
    {
        // NONE always returns null, regardless of configuration.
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
            if (tempStateData.state == _state)
            {
                return tempStateData.asset_path_info;
            }
        }

        return null;
    }

    /// <summary>
    /// Gets the summon goods box asset path info.
    /// </summary>
    /// <returns>The summon goods box asset path info.</returns>
    /// <param name="_quality">Quality.</param>
    public WCGCommonAssetPathInfo getSummonGoodsBoxAssetPathInfo(EWCGQuality _quality)
    {
        // Unlike the state lookup, every quality value is searched; no value is excluded.
        if (boxPathInfoList == null)
        {
            return null;
        }

        for (int i = 0; i < boxPathInfoList.Count; i++)
        {
            tempBoxData = boxPathInfoList[i];
            if (tempBoxData == null || tempBoxData.asset_path_info == null || string.IsNullOrEmpty(tempBoxData.asset_path_info.assetPath) || string.IsNullOrEmpty(tempBoxData.asset_path_info.wndObjName))
            {
                continue;
            }
            // Example: with entries [A with empty assetPath, A complete], a lookup for A skips the
            // first and returns the second.
            if (tempBoxData.quality == _quality)
            {
                return tempBoxData.asset_path_info;
            }
        }

        return null;
    }
}
