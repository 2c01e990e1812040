/*
 * Wraps one minimap icon view. When the view finishes initialising, it builds a sprite wrapper for
 * the hero portrait and copies the icon image's rect size into two public fields. Callers then set
 * the portrait sprite and tint the icon. Reset only drops the portrait texture, while discard also
 * drops the wrapper, so a reset icon can take a new portrait without being rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndBattleMiniMapIcon : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleMiniMapIcon>
{
    // Data member -----------------------------
    private WCGGuiWndSprite _m_wHeroIcon;       // 英雄头像

    /// <summary>
    /// Stays 0 until init finds an icon image with a RectTransform; it comes from rect.width, so it
    /// is the local layout size, not a screen size.
    /// </summary>
    public float MiniMapIconWidth;              // 小地图中图标宽度
    public float MiniMapIconHeight;             // 小地图中图标高度
    // Const function --------------------------

    // member function -------------------------
    public WCGGGUIWndBattleMiniMapIcon(WCGGGUIMonoBattleMiniMapIcon _wnd) : base(_wnd)
    {
    }
    protected override void _onDiscard()
    {
        if (null != _m_wHeroIcon)
        {
            _m_wHeroIcon.discard();
        }
        _m_wHeroIcon = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != _m_wHeroIcon)
        {
            _m_wHeroIcon.discardTexture();
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != (wnd.heroIcon))
        {
            // Created only when the view has a portrait image; otherwise SetHeroIcon returns
            // without doing anything.
            _m_wHeroIcon = new WCGGuiWndSprite(wnd.heroIcon);
        }

        if (wnd.iconImage != null)
        {
            RectTransform iconRectTrans = wnd.iconImage.GetComponent<RectTransform>();
            if (null != iconRectTrans)
            {
                // Copied once at init, so a later resize of the icon image is not reflected here.
                MiniMapIconWidth = iconRectTrans.rect.width;
                MiniMapIconHeight = iconRectTrans.rect.height;
            }
        }
    }

    public void SetHeroIcon(WCGGSpriteIndex _icon)
    {
        if (null == wnd || null == _icon || null == _m_wHeroIcon)
        {
            return;
        }

        _m_wHeroIcon.setTexture(_icon);
    }

    public void SetMiniMapIconColor(Color _color)
    {
        if (wnd != null && wnd.iconImage != null)
        {
            ALUGUICommon.setUIObjColor(wnd.iconImage, _color);
        }
    }
}
