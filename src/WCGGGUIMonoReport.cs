/*
 * Holds the report window, with a title, a behavior description input, confirm and cancel buttons,
 * two animations and report items. Each item pairs a select button and a shown object with one
 * report type and a list of report stages.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 举报界面
/// </summary>
public class WCGGGUIMonoReport : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_report"; } }
  public List<WCGGGUIMonoReportItem> monoReportItemList;
  public Text txtTitle;
  public InputField inputBehaviorDesc;
  public GameObject btnConfirm, btnCancel;
  public Animation animSelectTip, animSpecialWords;
}

/// <summary>
/// 举报项界面
/// </summary>
public class WCGGGUIMonoReportItem : _AALBasicUIWndMono
{
  public GameObject btnSelect, goShow;
  public EReportType reportType;
  public List<EReportStage> reportStageList;
}
