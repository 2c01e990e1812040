/*
 * Runs a single window on the addition layer that shows a skill range area and a tracking marker.
 * Callers move the range area to a screen point with setRangeTagPos and move the marker with
 * setTrackingTagPos, which keeps the marker inside a circle whose radius is half the range area's
 * width. The window resets the marker to the origin each time it is shown. showTrackingTagpos and
 * hideTrackingTagpos turn both elements on or off together.
 */
using UnityEngine;

public class WCGGGUIWndHeroSkill : _AWCGGGUIBasicWnd<WCGGGUIMonoHeroSkill>
{
    /// <summary>
    /// The instance is created eagerly here. The getter below builds a new one only if this field
    /// is ever null.
    /// </summary>
    private static WCGGGUIWndHeroSkill _g_instance = new WCGGGUIWndHeroSkill();
    protected WCGGGUIWndHeroSkill() : base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }
    
    /* --------------------- 属性相关 ---------------------*/
    public static WCGGGUIWndHeroSkill instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndHeroSkill();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoHeroSkill.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoHeroSkill.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }
    /* --------------------- 函数相关 ---------------------*/
    protected override void _onShowWnd()
    {
        // Puts the marker back at the centre of the range area each time the window opens, so no
        // old drag offset is carried over.
        setTrackingTagPos(Vector3.zero);
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }
    public void setRangeTagPos(Vector2 _screenPos)
    {
        if (wnd == null)
        {
            return;
        }
        // Converts the screen point into the range area's local space through the full canvas's
        // world camera. The range area is then moved by that local offset from where it is now.
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.skillRange, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out localPos);
        GarvaFen.ALUGUICommon.setUIPos(wnd.skillRange, wnd.skillRange.anchoredPosition + localPos);
    }

    public void setTrackingTagPos(Vector2 _pos)
    {
        if (wnd == null)
        {
            return;
        }
        GarvaFen.ALUGUICommon.setUIPos(wnd.skillTracking, _pos);
        // The limit is half the range area's rect width. With a width of 200, r is 100.
        var r = wnd.skillRange.rect.width * 0.5f;
        if (wnd.skillTracking.anchoredPosition.magnitude > r)
        {
            // Keeps the direction but shortens the vector. A marker at (80,80) has a length of
            // about 113, so it is clamped to about (70.7,70.7).
            wnd.skillTracking.anchoredPosition = Vector2.ClampMagnitude(wnd.skillTracking.anchoredPosition, r);
        }
    }

    public void hideTrackingTagpos()
    {
        GarvaFen.ALUGUICommon.setGameObjDisable(wnd.skillTracking);
        GarvaFen.ALUGUICommon.setGameObjDisable(wnd.skillRange);
    }

    public void showTrackingTagpos()
    {
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.skillTracking);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.skillRange);
    }
}
