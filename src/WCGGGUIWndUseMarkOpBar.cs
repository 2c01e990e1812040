/*
 * Shows a single map remark's icon in a small bar that follows a point in the 3D world. It is
 * reached through the lazily created `instance`. A caller first stores the remark with
 * setCurrentUseBattleRemarkObj, then calls refreshIcon to copy that remark's BattleRemark icon
 * into the sprite wrapper built in _onWndInitDone. setWndPosByWorldPos projects a world point
 * through the control camera and converts the result to UI coordinates. hideOp and showOp toggle
 * visibility by setting the window's scale to 0 or 1.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndUseMarkOpBar : _AWCGGGUIBasicWnd<WCGGGUIMonoUseRemarkOpBar>
{
    public WCGGGUIWndUseMarkOpBar() :
        base(GarvaFen.EALUIWndLayer.NORMAL_NOOP)
    { }

    /// <summary>
    /// The field below is already initialised when the class loads, so this null check creates a
    /// new window only if the field has been set to null.
    /// </summary>
    public static WCGGGUIWndUseMarkOpBar instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndUseMarkOpBar();
            }
            return _g_instance;
        }
    }
    private static WCGGGUIWndUseMarkOpBar _g_instance = new WCGGGUIWndUseMarkOpBar();

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoUseRemarkOpBar.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoUseRemarkOpBar.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    { }

    protected override void _onHideWnd()
    { }

    /// <summary>
    /// Reset releases only the loaded texture and keeps the sprite wrapper so it can be reused;
    /// _onDiscard below also drops the wrapper and the remark reference.
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_sSkillIcon)
        {
            _m_sSkillIcon.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_sSkillIcon)
        {
            _m_sSkillIcon.discard();
        }
        _m_sSkillIcon = null;

        _m_wCurMapRemarkItem = null;
    }

    //UI组件
    private WCGGuiWndSprite _m_sSkillIcon;

    /// <summary>
    /// When the prefab has no skill_icon, no wrapper is created and refreshIcon then does nothing.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.skill_icon)
        {
            _m_sSkillIcon = new WCGGuiWndSprite(wnd.skill_icon);
        }

        _m_wCurMapRemarkItem = null;
    }

    private WCGGGUIWndMapRemarkItem _m_wCurMapRemarkItem;

    /// <summary>
    /// Only the reference is stored; the icon does not change until refreshIcon is called.
    /// </summary>
    public void setCurrentUseBattleRemarkObj(WCGGGUIWndMapRemarkItem _item)
    {
        _m_wCurMapRemarkItem = _item;
    }

    public void refreshIcon()
    {
        if (null != _m_sSkillIcon
            && null != _m_wCurMapRemarkItem)
        {
            _m_sSkillIcon.setTexture(_m_wCurMapRemarkItem.BattleRemark.icon);
        }
    }

    /// <summary>
    /// Assigning WorldToScreenPoint's Vector3 result to a Vector2 drops the depth component and
    /// keeps the pixel x and y.
    /// </summary>
    public void setWndPosByWorldPos(Vector3 _worldPos)
    {
        if (null == wnd
            || false == isShow)
        {
            return;
        }

        Vector2 _screenPos = WCGCameraController.instance.controlCamera.WorldToScreenPoint(_worldPos);
        Vector2 _swapVec2 = _AALMonoMain.instance.swapUIVector(_screenPos);

        ALUGUICommon.setUIPos(wnd.wndRect, _swapVec2);
    }

    public void hideOp()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, 0);
    }

    public void showOp()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, 1);
    }
}
