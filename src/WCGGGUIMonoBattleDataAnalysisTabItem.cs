/*
 * Holds one analysis tab's select button, its toggle and the DataAnalysisType that tab stands for.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 数据分析标题item
/// </summary>
public class WCGGGUIMonoBattleDataAnalysisTabItem : _AALBasicUIWndMono
{
  public GameObject btnSelect;
  public DataAnalysisType tableType;
  public Toggle tgeSelect;
}
