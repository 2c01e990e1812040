/*
 * Lock widget holding an unlock tip text, a select button and a tip string; the function lock
 * class derives from it.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 一个功能按钮的模板
// 当前的按钮只实现唯一的功能。如果要求多功能节点，则自己仿照代码实现即可
public class WCGGGUIMonoCommonLock : _AALBasicUIWndMono
{
    public Text txtUnlockTip;               // 解锁准备Text
    public GameObject btnSelect;            // 选择的功能键
    public string selectTip;                // 选择按钮
}
