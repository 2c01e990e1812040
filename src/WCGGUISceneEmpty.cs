/*
 * A minimal scene. Entering loads the empty window manager with setSceneInited as its completion
 * callback. Quit and init do nothing, and the tutorial check and item notices are both off.
 */
using UnityEngine;

/// <summary>
/// 空场景边天象场景
/// </summary>
public class WCGGUISceneEmpty : _ATWCGBasicUIScene<WCGGUISceneEmpty>
{
    public WCGGUISceneEmpty() : base()
    { }

    /// <summary>
    /// 界面接口
    /// </summary>
    protected override void _onEnterScene()
    {
        // The manager's load-done callback is the only trigger that marks this scene inited.
        WCGGGUIEmptyWndMgr.instance.loadAllObj(setSceneInited);
    }

    /// <summary>
    /// 界面接口
    /// </summary>
    protected override void _onQuitScene()
    { }

    /// <summary>
    /// 界面初始化完成后，初始化界面UI
    /// </summary>
    protected override void _onSceneInited()
    { }

    #region 公共属性
    /// <summary>界面类型</summary>
    public override EWCGUISceneType sceneType { get { return EWCGUISceneType.EMPTY; } }
    /// <summary>是否需要场景检查</summary>
    public override bool needCheckTutorial { get { return false; } }
    /// <summary>界面是否能显示功能奖励</summary>
    public override bool canShowGetItemNotice { get { return false; } }
    /// <summary>界面业务类型</summary>
    public override EWCGUIViewType viewType { get { return EWCGUIViewType.EMPTY; } }
    /// <summary>UI场景检查完成处理通知接口</summary>
    protected override void _onSceneCheckDone() { }
    /// <summary> 处理角色(role)界面切换后通知对应的scene执行相应的处理，currViewType为打开的界面类型 </summary>
    /// <param name="_viewType">界面类型</param>
    protected override void _onEnterView(EWCGUIViewType _viewType) { }
    #endregion
}
