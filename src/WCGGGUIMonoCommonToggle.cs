using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 基本类型的的toggle类
/// </summary>
public class WCGGGUIMonoCommonToggle : _AALBasicUIWndMono
{
    // 按钮相应区域
    public GameObject btnSelect;
    // toggle相应区域
    public Toggle tgeSelect;

    // 红点显示
    public WCGGGUIMonoCommonRedTip monoRedTip;
}
