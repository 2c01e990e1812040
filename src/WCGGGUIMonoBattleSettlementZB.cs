/*
 * The player honor result window maps each honor type to the prefab path shown for it. The mapping
 * is filled in the inspector. getPathInfoForZBType scans it from start to end.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class WCGBattleSettlementZBInfo{
    public EWCGBattleSettlementHonor playerHonorType;
    public WCGCommonAssetPathInfo player_honor_prefab;
}

public class WCGGGUIMonoBattleSettlementZB : GarvaFen._AALBasicUIWndMono{
    public WCGGGUIMonoCommonShare share;
    public GameObject btnContinue;
    public List<WCGBattleSettlementZBInfo> playerZBInfoList;

    public RectTransform zbShowInfoParentRoot;

    /// <summary>
    /// Skips null entries and returns the first match's prefab, so the earlier of two duplicate
    /// types wins. It returns null when the list is null or nothing matches, so callers must handle
    /// null.
    /// </summary>
    public WCGCommonAssetPathInfo getPathInfoForZBType(EWCGBattleSettlementHonor _zbType){
        if (null == playerZBInfoList)
            return null;

        WCGBattleSettlementZBInfo zbInfo = null;
        for (int i = 0; i < playerZBInfoList.Count; ++i)
        {
            zbInfo = playerZBInfoList[i];
            if (null == zbInfo)
                continue;

            if (zbInfo.playerHonorType == _zbType)
                return zbInfo.player_honor_prefab;
        }
        return null;
    }

    public static string assetPath{
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "battle_result_player_honor";
        }
    }
}
