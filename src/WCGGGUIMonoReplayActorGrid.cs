/*
 * Holds the replay's deployed-card grid, with animation timings and not-addable texts, and its
 * card item. Each item can switch completion markers by count and find the talent tag asset path
 * for a talent level, both matching by value over lists of serializable pair classes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 单个英雄里已部署卡片的信息
/// </summary>
public class WCGGGUIMonoReplayActorGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoReplayActorItem>
{
  public float disapearAniTime, apearAniTime, intervalTime;
  public List<WCGGGUIMonoTeamUnitGridItemCanNotAddShow> canNotAddTextList;
}

[Serializable]
public class WCGGGUIMonoOperationCompleteShowData
{
  public int compeleteNum;
  public List<GameObject> compeleteShowGoList;
}

[Serializable]
public class WCGGGUIActorTalentTagAssetData
{
  public int talentLevel;
  public WCGCommonAssetPathInfo asset_path_info;
}

/// <summary>
/// 单个卡片item的信息
/// </summary>
public class WCGGGUIMonoReplayActorItem : _AALBasicUIWndMono
{
  public Animator anim;
  public RawImage rImagIcon;
  public Text txtArmsNum;
  public Text txtCardLevel;
  public Transform talentLvTagParent;
  public List<WCGGGUIActorTalentTagAssetData> talentTagAssetPathInfoList;
  public float removeAniTime;
  public GameObject BtnSelect;
  public List<WCGGGUIMonoOperationCompleteShowData> operationCompeleteShowDataList;

  /// <summary>
  /// For each non-null entry, shows its objects when compeleteNum equals _compeleteNum and hides
  /// them otherwise. With entries for 0, 1 and 2 and _compeleteNum 1, only entry 1's objects stay
  /// shown; with 5, all are hidden. Done in one pass, so an object in two entries takes the later
  /// entry's state.
  /// </summary>
  public void setOperationCompeleteShow(int _compeleteNum)
  {
    if (null == operationCompeleteShowDataList)
    {
      return;
    }
    for (var a = 0; a < operationCompeleteShowDataList.Count; a++)
    {
      if (null == operationCompeleteShowDataList[a])
      {
        continue;
      }
      chgOperationCompeleteShow(operationCompeleteShowDataList[a].compeleteShowGoList, operationCompeleteShowDataList[a].compeleteNum == _compeleteNum);
    }
  }

  void chgOperationCompeleteShow(List<GameObject> _goList, bool _show)
  {
    if (null == _goList)
    {
      return;
    }
    for (var a = 0; a < _goList.Count; a++)
    {
      ALUGUICommon.setGameObjEnable(_goList[a], _show);
    }
  }

  /// <summary>
  /// Scratch field for getTalentTagAssetPathInfo; after a call it still holds the last entry
  /// examined.
  /// </summary>
  WCGGGUIActorTalentTagAssetData tempTalentTagAssetData;

  /// <summary>
  /// Skips null entries and any whose path info lacks an asset path or object name, then returns
  /// the first remaining entry for _talentLevel; with [{2, empty path}, {2, full path}], level 2
  /// yields the second.
  /// </summary>
  public WCGCommonAssetPathInfo getTalentTagAssetPathInfo(int _talentLevel)
  {
    if (null == talentTagAssetPathInfoList)
    {
      return null;
    }
    for (var a = 0; a < talentTagAssetPathInfoList.Count; a++)
    {
      tempTalentTagAssetData = talentTagAssetPathInfoList[a];
      if (null == tempTalentTagAssetData || null == tempTalentTagAssetData.asset_path_info || string.IsNullOrEmpty(tempTalentTagAssetData.asset_path_info.assetPath) || string.IsNullOrEmpty(tempTalentTagAssetData.asset_path_info.wndObjName))
      {
        continue;
      }
      if (tempTalentTagAssetData.talentLevel == _talentLevel)
      {
        return tempTalentTagAssetData.asset_path_info;
      }
    }
    return null;
  }
}
