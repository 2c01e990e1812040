/*
 * A battle settlement scene. Entering creates a window manager and loads its objects, with
 * setSceneInited as the completion callback. Once inited, the scene adds a battle-result node to
 * the UI queue. Quitting discards the manager's objects and, if it is entered, quits the data
 * analysis scene. ReturnToMain quits the current battle stage, if any, and quits the data analysis
 * scene the same way.
 */
using UnityEngine;

/// <summary>
/// 战斗结算界面
/// </summary>
public class WCGGGUISceneBattleSettlement : _ATWCGBasicUIScene<WCGGGUISceneBattleSettlement> {
    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUISceneBattleSettlement() : base()
    {
    }

    /// <summary>
    /// 界面接口
    /// </summary>
    protected override void _onEnterScene()
    {
        //加载winmgr资源
        m_wndMgr = new WCGGGUIBattleSettlementWndMgr();
        // The load-done callback marks the scene inited, which leads to _onSceneInited.
        m_wndMgr.loadAllObj(setSceneInited);
    }

    /// <summary>
    /// 界面接口
    /// </summary>
    protected override void _onQuitScene()
    {
        // The manager is null if quit runs without a prior enter, so the discard is skipped in
        // that case.
        if (m_wndMgr != null)
            m_wndMgr.discardAllObj();
        m_wndMgr = null;

        //退出数据分析场景
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.quitScene();
        }
    }

    /// <summary>
    /// 界面初始化完成后，初始化界面UI
    /// </summary>
    protected override void _onSceneInited()
    {
        // The result UI goes through the UI queue manager instead of being shown directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIWndQueueBattleResultNode());
    }

    /// <summary>
    /// 返回主界面
    /// </summary>
    public void ReturnToMain()
    {
        // The stage instance may already be gone, in which case only the data analysis scene is
        // closed.
        if (_AWCGGStageBattle.instance != null)
            _AWCGGStageBattle.instance.QuitBattle();

        //退出数据分析场景
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.quitScene();
        }
    }

    private WCGGGUIBattleSettlementWndMgr m_wndMgr = null;

    #region 公共属性
    /// <summary>界面类型</summary>
    public override EWCGUISceneType sceneType { get { return EWCGUISceneType.BATTLE_RESULT; } }
    /// <summary>是否需要场景检查守护处理</summary>
    public override bool needCheckTutorial { get { return true; } }
    /// <summary>界面是否能够弹出功能奖励</summary>
    public override bool canShowGetItemNotice { get { return true; } }
    /// <summary>界面业务类型</summary>
    public override EWCGUIViewType viewType { get { return EWCGUIViewType.BATTLE_SETTLEMENT; } }
    /// <summary>UI场景检查完成处理通知接口</summary>
    protected override void _onSceneCheckDone() { }
    /// <summary> 处理角色(role)界面切换后通知对应的scene执行相应的处理，currViewType为打开的界面类型 </summary>
    /// <param name="_viewType">界面类型</param>
    protected override void _onEnterView(EWCGUIViewType _viewType) { }
    #endregion
}
