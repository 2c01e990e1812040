/*
 * Holds the replay's hero grid and its hero item, which carries icon, frame, gray graphics, home
 * level, build image, blood and shield bars, skill, energy and cooldown images, talent tags, state
 * entries and completion markers. The item's logic is three lookups by value and a
 * completion-marker toggle over its serializable lists.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 单个英雄里已部署卡片的信息
/// </summary>
public class WCGGGUIMonoReplayHeroGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoReplayHeroItem>
{
  public List<WCGGGUIMonoTeamUnitGridItemCanNotAddShow> canNotAddTextList;
}

/// <summary>
/// 单个卡片item的信息
/// </summary>
public class WCGGGUIMonoReplayHeroItem : _AALBasicUIWndMono
{
  public Animator anim;
  public RawImage rImagIcon;
  public Image imgFrame;
  public List<MaskableGraphic> grayImgList;
  public float removeAniTime;
  public Image imgHomeLv;
  public GameObject homeLvGo;
  public RawImage imageBuild;
  public RectTransform opProcess;
  public List<WCGGGUIMonoHeroStateUI> stateInfoList;
  public RectTransform rectBloodBar;
  public RectTransform sldBloodBar;
  public RectTransform sldBlood_shield;
  public GameObject skillGo;
  public Image imgSkill;
  public Image imgEnergyRate;
  public Image imgCDProgress;
  public Transform talentLvTagParent;
  public List<WCGGGUIActorTalentTagAssetData> talentTagAssetPathInfoList;
  public Text txtUnlockTip;
  public Text txtTime;
  public List<MaskableGraphic> heroGrayImgList;
  public Text txtCardLevel;
  public GameObject focusHeroBtn;
  public List<WCGGGUIMonoOperationCompleteShowData> operationCompeleteShowDataList;

  /// <summary>
  /// Walks every non-null entry and enables its objects only if its compeleteNum equals
  /// _compeleteNum, disabling the rest; no match leaves all disabled, and an object shared by two
  /// entries ends as the later one sets it.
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
  /// Returns the first entry whose state equals _state, scanning in list order, or null when none
  /// matches.
  /// </summary>
  public WCGGGUIMonoHeroStateUI getStateInfo(EWCGHeroState _state)
  {
    for (var a = 0; a < stateInfoList.Count; a++)
    {
      if (stateInfoList[a].state == _state)
      {
        return stateInfoList[a];
      }
    }
    return null;
  }

  /// <summary>
  /// Two rates, each 0.1 unless set otherwise on the instance.
  /// </summary>
  public float dragTriggerWidthRate = 0.1f, dragTriggerHeightRate = 0.1f;

  /// <summary>
  /// Reused by getTalentTagAssetPathInfo across calls; it keeps the last entry looked at.
  /// </summary>
  WCGGGUIActorTalentTagAssetData tempTalentTagAssetData;

  /// <summary>
  /// An entry counts only if it and its path info exist and both assetPath and wndObjName are
  /// non-empty; among those, the first with talentLevel equal to _talentLevel wins, and null comes
  /// back when the list is null or none qualifies.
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
