/*
 * Routes custom button clicks to one handler. Each WCGGUIMonoCustomBtn hooks its Btn on Start.
 * When clicked, it passes its serialized WCGGUIMonoCustomBtnData to the WCGCustomBtnMgr singleton,
 * which forwards it to the handler set through SetBtnClickedEvent.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using GarvaFen;

//  ===================注册组件类
public class WCGCustomBtnMgr : WCGSingleton<WCGCustomBtnMgr>
{
    private Action<WCGGUIMonoCustomBtnData> onBtnClickedEvent;

    /// <summary>
    /// Unlike the window managers, the data is forwarded without a null check. Nothing happens
    /// until a handler has been set.
    /// </summary>
    public void OnBtnClick(WCGGUIMonoCustomBtnData _data)
    {
        if (onBtnClickedEvent != null)
        {
            onBtnClickedEvent(_data);
        }
    }

    public void SetBtnClickedEvent(Action<WCGGUIMonoCustomBtnData> _ac)
    {
        // Null is ignored, so the current handler is kept.
        if (_ac == null)
        {
            return;
        }
        this.onBtnClickedEvent = _ac;
    }

}


// 自定义UI挂件组件
public class WCGGGUIMonoCustom : _AALBasicUIWndMono
{
    public GameObject backBtn;
    public bool needDeleteWhenQuitNode = false;
}

// 自定义按钮
[Serializable]
public class WCGGUIMonoCustomBtnData
{
    public string customWndAssetPath; // 资源路径
    public string customWndObjName; // 物体名，是为了找到Wnd ，但因为目前都是独有值，所以这个其实没有作用
    public bool CanNotRollBackQuit = false;// 是否支持回退 默认有回退弹出事件
    public bool NeedAutoRemove = false;// 是否自动删除场景 比如没有回退入口的时候
    public bool IsDoLastNodeEnter;// 是否继续当前节点的跳转
}

public class WCGGUIMonoCustomBtn : _AALBasicUIWndMono
{
    public GameObject Btn;
    public WCGGUIMonoCustomBtnData data;

    void Start()
    {
        ALUGUICommon.combineBtnClick(Btn, _onClickBtn);
    }

    protected void _onClickBtn(GameObject _go)
    {
        WCGSingleton<WCGCustomBtnMgr>.instance.OnBtnClick(data);
    }

}
