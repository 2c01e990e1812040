using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 单个玩家指挥官数据分析项
/// </summary>
public class WCGGGUIMonoOperationDataAnalysisGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonOperationAnalysisItem>
{
}
