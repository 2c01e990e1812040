using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 战斗整体数据分析类型信息
/// </summary>
public class WCGGGUIMonoBattleDataAnalysisGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonBattleAnalysisItem>
{
}
