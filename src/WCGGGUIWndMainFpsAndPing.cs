/*
 * Ping display sub-window that forwards the ping manager's state to its mono. While shown, it is
 * subscribed to the manager's ping change and network state events, and on show it pushes the
 * current ping type and average ping at once. Ping changes pass the average ping, not the current
 * one, to ChgPing, together with a translated label loaded at init.
 */
using GarvaFen;
/// <summary>
/// 主游戏显示FPS和Ping值窗体
/// </summary>
public class WCGGGUIWndMainFpsAndPing : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleFpsAndPing>
{
    /// <summary>
    /// ping 文本
    /// </summary>
    string _m_strPing;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndMainFpsAndPing(WCGGGUIMonoBattleFpsAndPing _wnd) : base(_wnd) { }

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
    /// 重载Show窗体函数(当窗体显示时会被调用)
    /// </summary>
    protected override void _onShowWnd()
    {
        // Paired with the removals in _onHideWnd, so that events stop reaching a hidden window.
        WCGFpsAndPingMgr.instance.pingChgDelegate += _onPingChg;
        WCGFpsAndPingMgr.instance.NetStateChgDelegate += this._onNoNetChg;
        _setState(WCGFpsAndPingMgr.instance.pingType, WCGFpsAndPingMgr.instance.avgPingMS);
    }

    /// <summary>
    /// 重载Hide窗体函数(当窗体隐藏时会被调用)
    /// </summary>
    protected override void _onHideWnd()
    {
        WCGFpsAndPingMgr.instance.pingChgDelegate -= _onPingChg;
        WCGFpsAndPingMgr.instance.NetStateChgDelegate -= this._onNoNetChg;
    }

    /// <summary>
    /// 重载Mono和代码链接函数(当窗体和Mono脚本链接完成时会被调用，此时可以开始在代码部分初始化Mono上的各组件)
    /// </summary>
    protected override void _onWndInitDone()
    {
        // Translated once at init and reused for every ping update.
        _m_strPing = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ping");
    }

    protected void _onPingChg(EWCGPingState _pingState, long _curPing, long _avgPing)
    {
        _setState(_pingState, _avgPing);
    }

    protected void _onNoNetChg()
    {
        if (null == wnd)
            return;

        wnd.ChgNoNet();
    }

    /// <summary>
    /// 设置显示状态
    /// </summary>
    protected void _setState(EWCGPingState _pingState, long _ping)
    {
        if (null == wnd)
            return;

        wnd.ChgPing(_pingState, _ping, _m_strPing);
    }
}
