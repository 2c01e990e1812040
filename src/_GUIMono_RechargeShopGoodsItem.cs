/*
 * Declares the state-to-asset mapping row shared by the shop goods views, and a recharge goods
 * cell showing an icon, name, price, description, buy limit, sold count, and lock and sold-out
 * marks. The cell's lookup returns asset path info for a goods state. It scans
 * stateAssetPathInfoList in order, skipping NONE, null entries and entries missing an asset path
 * or window object name.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

[System.Serializable]
public class WCGGGUIShopGoodsStateData
{
    public EWCGGoodsStateType state;
    public WCGCommonAssetPathInfo asset_path_info;
}

public class WCGGGUIMonoRechargeShopGoodsItem : _TALUGUIMonoGridItem
{
    /// <summary>
    /// Scratch reference for the lookup loop, left pointing at the last entry examined.
    /// </summary>
    private WCGGGUIShopGoodsStateData tempStateData;
    public GameObject btnBuy;
    public RawImage imgGoodsIcon;
    public Text txtGoodsName;
    public Image imgResType;
    public Text txtPrice;
    public Text txtDesc;
    public GameObject goBuyLimit;
    public Text txtBuyLimitDesc;
    public Text txtGoodsSoldTimes;
    public GameObject goLockMark;
    public Text txtLockDesc;
    public GameObject goSoldOutMark;
    public Text txtActivityDesc;
    public Transform parentGoodsState;
    /// <summary>
    /// 按物品部分可变的状态呈现 资源
    /// </summary>
    public List<WCGGGUIShopGoodsStateData> stateAssetPathInfoList;
    /// <summary>
    /// 品质颜色控件。
    /// </summary>
    public List<Graphic> qualityColorControlList;

    /// <summary>
    /// Gets the goods state asset path info.
    /// </summary>
    /// <returns>The goods state asset path info.</returns>
    /// <param name="_state">EWCGGoodsStateType.</param>
    public WCGCommonAssetPathInfo getGoodsStateAssetPathInfo(EWCGGoodsStateType _state)
    {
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
            // With two valid entries for the same state, only the first is ever returned.
            if (tempStateData.state == _state)
            {
                return tempStateData.asset_path_info;
            }
        }

        return null;
    }
}
