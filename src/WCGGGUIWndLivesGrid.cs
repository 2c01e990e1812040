/*
 * Scrolling container that builds one live grid item sub-window for each non-null entry of a live
 * info list. Item windows come from _createItemWnd when the base container's addItemWnd is called,
 * and each one is then initialized with its entry. The lifecycle overrides do nothing of their
 * own.
 */
using System.Collections.Generic;
/// <summary>
/// wnd 战队列表 窗体显示滚动条
/// </summary>
public class WCGGGUIWndLivesGrid : _AWCGGGUIBasicSubWndContainer<
    WCGGGUIMonoLiveGridItem,
    WCGGGUIMonoLivesGrid,
    WCGGGUIWndLiveGridItem>
{
    /// <summary>
    /// Scratch fields reused across the iterations of initGrid's loop.
    /// </summary>
    WCGLiveInfo _m_dTempLiveInfo;
    WCGGGUIWndLiveGridItem _m_wTempLiveGridItem;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndLivesGrid(WCGGGUIMonoLivesGrid _containerMono) : base(_containerMono) { }


    /// <summary>
    /// 创建子窗体项窗体实例
    /// </summary>
    protected override WCGGGUIWndLiveGridItem _createItemWnd(WCGGGUIMonoLiveGridItem _itemMono)
    {
        return new WCGGGUIWndLiveGridItem(_itemMono);
    }

    /// <summary>
    /// 重载Show窗体函数(当窗体显示时会被调用)
    /// </summary>
    protected override void _onShowWnd()
    {
    }

    /// <summary>
    /// 重载Hide窗体函数(当窗体隐藏时会被调用)
    /// </summary>
    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// 重载重置窗体函数(当窗体被重置时会被调用)
    /// </summary>
    protected override void _onReset()
    {
    }

    /// <summary>
    /// 重载析构窗体函数(当窗体被析构时会被调用)
    /// </summary>
    protected override void _onDiscard()
    {
    }

    /// <summary>
    /// 重载Mono和代码链接函数(当窗体和Mono脚本链接完成时会被调用，此时可以开始在代码部分初始化Mono上的各组件)
    /// </summary>
    protected override void _onWndInitDone()
    {
    }


    /// <summary>
    /// 初始化grid
    /// </summary>
    /// <param name="_liveInfoList"></param>
    public void initGrid(List<WCGLiveInfo> _liveInfoList)
    {
        if (null == _liveInfoList)
            return;

        // Windows are only added here, never reused or removed, so two calls with three entries
        // each add six item windows in all. Null entries are skipped, and a null result from
        // addItemWnd skips init.
        for (int i = 0; i < _liveInfoList.Count; i++)
        {
            _m_dTempLiveInfo = _liveInfoList[i];
            if (null == _m_dTempLiveInfo)
                continue;

            _m_wTempLiveGridItem = addItemWnd();
            if (null != _m_wTempLiveGridItem)
                _m_wTempLiveGridItem.init(_m_dTempLiveInfo);
        }
    }
}
