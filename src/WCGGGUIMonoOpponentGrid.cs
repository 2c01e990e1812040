using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 手机屏幕玩家实体列表
/// </summary>
public class WCGGGUIMonoOpponentGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoOpponentItem>
{

}
