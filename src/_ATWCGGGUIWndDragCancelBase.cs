/*
 * Shared behaviour of the drag-cancel areas. Each show clears the inside flag and sets the
 * animator's active bool to false, and refreshHighlightedColor tests the pointer against
 * cancelRect.
 */
using UnityEngine;

/// <summary>
/// 取消系统基础类
/// </summary>
public class _ATWCGGGUIWndDragCancelBase<T> : _AWCCGGGUIBasicSubWnd<T> where T : WCGGGUIMonoDragCancelItem
{
    /// <summary>
    /// Whether the pointer was last seen inside cancelRect.
    /// </summary>
    private bool _m_bIsEnter;
    public _ATWCGGGUIWndDragCancelBase(T _wnd) : base(_wnd)
    { }

    override protected void _onShowWnd()
    {
        _m_bIsEnter = false;
        toggleHighlightedColor(_m_bIsEnter);
    }

    override protected void _onHideWnd()
    {
    }

    override protected void _onReset()
    {
    }

    override protected void _onDiscard()
    {
    }

    override protected void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }


    /// <summary>
    /// 切换一个高亮颜色
    /// </summary>
    private void toggleHighlightedColor(bool _isActive)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }
        wnd.anim.SetBool("active", _isActive);
    }

    /// <summary>
    /// 刷新高亮颜色
    /// </summary>
    public void refreshHighlightedColor(Vector2 _screenPos)
    {
        if (null == wnd)
        {
            return;
        }

        bool isEnter = RectTransformUtility.RectangleContainsScreenPoint(wnd.cancelRect, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera);

        // The animator is updated only on a change. For example, positions outside, outside,
        // inside give a single SetBool with true, on the third.
        if (_m_bIsEnter == isEnter)
        {
            return;
        }

        _m_bIsEnter = isEnter;

        toggleHighlightedColor(_m_bIsEnter);
    }
}
