using GarvaFen;
using UnityEngine;

/// <summary>
/// 切换按钮的工具包
/// </summary>
public class WCGGGUIMonoCommonTab : _AALBasicUIWndMono
{
    // 按钮相应区域
    public GameObject clickBtn;

    // 切换时隐藏的布局
    public GameObject normal;
    // 切换时显示的布局
    public GameObject highlight;

    // 红点管理
    public WCGGGUIMonoCommonRedTip redTip;
}
