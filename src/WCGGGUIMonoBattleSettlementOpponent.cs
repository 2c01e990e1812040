/*
 * Holds the settlement screen that sets two player grids, selfCamMono and enemyCamMono, side by
 * side, each player entry carrying icons, score graphics, honors, MVP markers and interaction
 * markers. WCGGGUIMonoPlayerData has the only logic: setMvpShow toggles MVP objects for a team
 * state, and getInteractiveDoneShowUI finds the marker group for an interaction type. The
 * serializable pair classes tie an enum value to a list of objects so these lookups can run by
 * value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 玩家信息grid
/// </summary>
public class WCGGGUIMonoBattleSettlementPlayerGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoPlayerData>
{
  public EWCGCamType CamType;
  public Text ScoreText;
}

/// <summary>
/// 玩家信息
/// </summary>
public class WCGGGUIMonoPlayerData : _TALUGUIMonoGridItem
{
  //胜利图标
  public GameObject victoryPic;
  public GameObject giveUpPic;

  public WCGGGUIMonoPlayerIcon monoPlayerIcon;
  public WCGGGUIMonoGradeIcon monoGradeIcon;

  public GameObject btnAddFriend;

  public List<MaskableGraphic> scoreImgList;

  public List<PlayerDataItem> itemList;

  public WCGGGUIMonoBattlePlayerHonor playerHonorMono;

  public Text mvpScore;

  public List<WCGMvpShowListWithTeamState> mvpShowInfo;

  public List<GameObject> selfPlayerShowList;

  public GameObject btnReport;

  public List<WCGGGUIInteractiveDoneShowUI> interactiveDoneShowList;

  /// <summary>
  /// Shows the objects of every entry whose teamState equals _state and hides those of all others;
  /// a null list leaves everything as it was, and with no match every listed object ends hidden.
  /// </summary>
  public void setMvpShow(EWCGTeamState _state)
  {
    if (null == mvpShowInfo)
    {
      return;
    }
    WCGMvpShowListWithTeamState tempData;
    //隐藏所有
    for (var a = 0; a < mvpShowInfo.Count; a++)
    {
      tempData = mvpShowInfo[a];
      if (null == tempData)
      {
        continue;
      }
      ALUGUICommon.setGameObjEnable(tempData.showList, false);
    }

    //显示对应的
    for (var b = 0; b < mvpShowInfo.Count; b++)
    {
      tempData = mvpShowInfo[b];
      if (null == tempData)
      {
        continue;
      }
      if (tempData.teamState == _state)
      {
        ALUGUICommon.setGameObjEnable(tempData.showList, true);
      }
    }
  }

  /// <summary>
  /// Returns the first non-null entry whose type equals _type, or null when the list is null or
  /// nothing matches; entries after the first with that type are never returned.
  /// </summary>
  public WCGGGUIInteractiveDoneShowUI getInteractiveDoneShowUI(EWCGBattleSettlementInteractive _type)
  {
    if (null == interactiveDoneShowList)
    {
      return null;
    }

    WCGGGUIInteractiveDoneShowUI tempShowUI = null;
    for (var a = 0; a < interactiveDoneShowList.Count; a++)
    {
      tempShowUI = interactiveDoneShowList[a];
      if (null == tempShowUI)
      {
        continue;
      }
      if (tempShowUI.type == _type)
      {
        return tempShowUI;
      }
    }
    return null;
  }
}

[Serializable]
public class WCGMvpShowListWithTeamState
{
  public EWCGTeamState teamState;

  public List<GameObject> showList;
}

[Serializable]
public class WCGGGUIInteractiveDoneShowUI
{
  public EWCGBattleSettlementInteractive type;
  public List<GameObject> showList;
}

/// <summary>
/// 玩家信息item
/// </summary>
[Serializable]
public class PlayerDataItem : WCGGGUIMonoAnalysisUIItem<EWCGBattlePlayerDataAnalysisType>
{
}

/// <summary>
/// 战斗斗殴界面底层
/// </summary>
public class WCGGGUIMonoBattleSettlementOpponent : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_battle_settlement_opponent"; } }
  public WCGGGUIMonoBattleSettlementPlayerGrid selfCamMono, enemyCamMono;
  public WCGGGUIMonoBattleSettlementHonorDetailGrid honorDetailGrid;
  public GameObject btnViewData, btnViewALL, btnComfirm, btnReplay;

  public WCGGGUIMonoResultBackGroud backGroud;
  public WCGGGUIMonoCommonShare share;
  public List<WCGGGUIBattleSettlementTabMono> monoTabList;
}

[Serializable]
public class WCGGGUIBattleSettlementTabMono
{
  public EWCGBattleSettlementInteractive type;
  public WCGGGUIMonoCommonToggle monoTab;
}
