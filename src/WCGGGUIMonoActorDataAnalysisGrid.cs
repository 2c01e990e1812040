using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 单个玩家部队数据分析项
/// </summary>
public class WCGGGUIMonoActorDataAnalysisGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonActorAnalysisItem>
{
}
