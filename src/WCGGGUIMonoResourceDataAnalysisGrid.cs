using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 单个玩家资源使用受损数据grid信息
/// </summary>
public class WCGGGUIMonoResourceDataAnalysisGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonResourceAnalysisItem>
{
}
