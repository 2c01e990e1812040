using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// The tutorial's dark mask with an opening over one UI part: the top and bottom bands take the
/// height above and below the part, the left and right bands and the middle opening take the
/// widths beside and over it.
/// </summary>
public class WCGGGUIWndMovementMask : _AWCGGGUIBasicWnd<WCGGGUIMonoMovementMask>
{
    private static WCGGGUIWndMovementMask _g_instance = new WCGGGUIWndMovementMask();

    protected WCGGGUIWndMovementMask() : base(EALUIWndLayer.NOTICE)
    {
    }

    public static WCGGGUIWndMovementMask instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndMovementMask();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoMovementMask.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoMovementMask.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onDiscard() { }
    protected override void _onWndInitDone() { }

    /// <summary>
    /// Shows the mask open over the screen rect (pixels, origin bottom left).
    /// </summary>
    public void showMask(Rect _screenRect)
    {
        if (null == wnd || null == wnd.elementList || null == _AALMonoMain.instance || null == _AALMonoMain.instance.uiRootRectTrans)
        {
            return;
        }

        showWnd();

        // The rect in UI units, as the UI root is scaled to the screen.
        Rect uiRect = _AALMonoMain.instance.uiRootRectTrans.rect;
        Vector2 min = _AALMonoMain.instance.swapUIVector(new Vector2(_screenRect.xMin, _screenRect.yMin));
        Vector2 max = _AALMonoMain.instance.swapUIVector(new Vector2(_screenRect.xMax, _screenRect.yMax));

        elementItem item = null;
        for (int i = 0; i < wnd.elementList.Length; ++i)
        {
            item = wnd.elementList[i];
            if (null == item || null == item.element)
            {
                continue;
            }

            switch (item.type)
            {
                case TutorialMoveMaskElementType.TOP: { item.element.preferredHeight = Mathf.Max(0f, uiRect.height - max.y); break; }
                case TutorialMoveMaskElementType.BOTTOM: { item.element.preferredHeight = Mathf.Max(0f, min.y); break; }
                case TutorialMoveMaskElementType.LEFT: { item.element.preferredWidth = Mathf.Max(0f, min.x); break; }
                case TutorialMoveMaskElementType.RIGHT: { item.element.preferredWidth = Mathf.Max(0f, uiRect.width - max.x); break; }
                case TutorialMoveMaskElementType.MID: { item.element.preferredWidth = Mathf.Max(0f, max.x - min.x); break; }
            }
        }
    }
}
