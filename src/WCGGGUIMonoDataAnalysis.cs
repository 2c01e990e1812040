/*
 * Holds the post-battle data analysis window: a close button, tab items, four grids for actor,
 * hero, resource and overall battle data, confirm and replay buttons and a background. Each tab
 * item's type shares the DataAnalysisType enum with defauleDataGridType.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 战后数据分析主界面
/// </summary>
public class WCGGGUIMonoDataAnalysis : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "battle_dataAnalysis"; } }
  public GameObject closeBtn;
  public List<WCGGGUIMonoBattleDataAnalysisTabItem> _m_lDataAnalysisTabList;
  public WCGGGUIMonoActorDataAnalysisGrid actorDataAnalysisGrid;
  public WCGGGUIMonoHeroDataAnalysisGrid heroDataAnalysisGrid;
  public WCGGGUIMonoResourceDataAnalysisGrid resourceDataAnalysisGrid;
  public WCGGGUIMonoBattleDataAnalysisGrid battleDataAnalysisGrid;
  public DataAnalysisType defauleDataGridType;
  public GameObject btnComfirm, btnReplay;

  public WCGGGUIMonoResultBackGroud backGroud;
}
