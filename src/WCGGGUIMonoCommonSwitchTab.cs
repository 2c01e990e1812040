/*
 * Switch page element with a select button, a toggle and a public isOn flag.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

// 开关切换的页面的元素节点类
public class WCGGGUIMonoCommonSwitchTab : _AALBasicUIWndMono
{
    public GameObject   btnSelect;                                                  // 选择按钮
    public bool isOn;
    public Toggle tgeSelect;                                                        // 切换按钮
}
