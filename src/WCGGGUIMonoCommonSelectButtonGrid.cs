using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 设置页面的物流箱网格类
/// </summary>
public class WCGGGUIMonoCommonSelectButtonGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonSelectButton>
{
   
}
