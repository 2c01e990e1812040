/*
 * Holds the grade window: hide and show animations, the grade node, texts for unlocked functions,
 * a continue button and a share background, with static asset path and object name.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 评级界面
/// </summary>
public class WCGGGUIMonoBattleSettlementGrade : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "battle_result_grade_bk"; } }
  public Animation hideAnim, showAnim;
  //评级等级子节点
  public RectTransform rectGrade;
  public List<Text> unlockFuncTextList;
  //继续按钮
  public GameObject btnContinue;
  //分享图背景
  public WCGGGUIMonoCommonShare share;
}
