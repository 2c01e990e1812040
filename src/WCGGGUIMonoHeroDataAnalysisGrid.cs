using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 单个玩家亲卫数据分析项
/// </summary>
public class WCGGGUIMonoHeroDataAnalysisGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonHeroAnalysisItem>
{
}
