/*
 * Main shop window: shop tabs keyed by shop type, unlock items, and per-tab entries that pair a
 * type and a toggle with asset path info, plus a parent transform for loaded shop bars.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
using System;

[System.Serializable]
public class WCGGGUIShopTabMono
{
    public EWCGShopType type;
    public WCGGGUIMonoCommonToggle monoTab;
}

/// <summary>
/// Like WCGGGUIShopTabMono, but it also carries asset path info for the tab's content.
/// </summary>
[System.Serializable]
public class WCGGGUIShopTabLoadInfoMono
{
    public EWCGShopType type;
    public WCGGGUIMonoCommonToggle monoTab;
    public WCGCommonAssetPathInfo assetPathInfo;
}

public class WCGGGUIMonoShop : _AALBasicUIWndMono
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
            return "win_shop";
        }
    }
    public List<WCGGGUIShopTabMono> shopTabList;
    public GameObject backBtn;
    public List<WCGGGUIMonoBaseUnlockFuncItem> unlockItemList;
    public List<WCGGGUIShopTabLoadInfoMono> shopTabDataList;
    public Transform loadedShopBarParent;
}
