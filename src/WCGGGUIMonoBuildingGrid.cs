using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 手机屏幕建筑实体列表
/// </summary>
public class WCGGGUIMonoBuildingGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoBattleGridBuildingItem> { }
