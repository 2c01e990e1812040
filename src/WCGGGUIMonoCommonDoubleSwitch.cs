/*
 * Switch widget that keeps one optional callback. setValueChgMethod stores the callback and
 * onValueChg invokes it, so the callback must be set before any value change reaches onValueChg.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
using System;

// 先写样式，而后添加数据，以便调用
// 开关切换
public class WCGGGUIMonoCommonDoubleSwitch : _AALBasicUIWndMono
{
    public EWCGLocalPushContentType switchType;         // 当前开关对应的开关类型

    public Slider sld;
    public GameObject openingStateGO;
    public GameObject closingStateGO;

    // 创建一个对值变化响应的方法
    private Action _onValueChg = null;


    public void setValueChgMethod(Action _act)
    {
        // Replaces any earlier callback; passing null makes onValueChg do nothing.
        _onValueChg = _act;
    }

    public void onValueChg()
    {
        // 事件块设置了
        if (null != _onValueChg)
        {
            _onValueChg();
        }
    }
}
