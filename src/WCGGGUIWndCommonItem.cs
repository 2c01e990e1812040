/// <summary>
///  窗口管理器需要用到的窗口信息 注：会根据Unity等编辑器图形平台的不同，而指向平台的控件信息存储类
/// </summary>
public class WCGGGUIWndCommonItem
    : _ATWCGGGUIWndCommonItem<WCGGGUIMonoCommonItem>
{
    /// <summary>
    /// Passes the mono to the base class and adds no behaviour of its own.
    /// </summary>
    public WCGGGUIWndCommonItem(WCGGGUIMonoCommonItem _wnd)
        :base(_wnd)
    {

    }
}
