/*
 * Shows a dungeon creeps point as a clickable icon with a name. setCreepsPoint stores the point
 * and hides the button on null. Otherwise it sets the point's icon texture and translated name. A
 * click hands the stored point to onClickSelectButton. The icon sprite wrapper exists only if the
 * mono had an icon at init; without it, setting a point logs an error and skips the icon.
 */
using GarvaFen;
using System;
using UnityEngine;

//普通按钮
public class WCGGGUIWndDungeonCreepsPoint : _ATWCGGGUIWndCommonClickButton<WCGGGUIMonoCommonClickButton>
{
    private WCGDungeonCreeps _m_dcpCreepsPoint;
    private WCGGuiWndSprite _m_wIconWnd;

    public Action<WCGDungeonCreeps> onClickSelectButton;

    public WCGGGUIWndDungeonCreepsPoint(WCGGGUIMonoCommonClickButton _wnd) : base(_wnd) { }

    /// <summary>
    /// Frees the texture only; the wrapper is kept for the next setCreepsPoint, whereas _onDiscard
    /// destroys it.
    /// </summary>
    protected override void _onReset()
    {
        if (this._m_wIconWnd != null)
        {
            this._m_wIconWnd.discardTexture();
        }
    }
    protected override void _onDiscard()
    {
        if (this._m_wIconWnd != null)
        {
            this._m_wIconWnd.discard();
        }
        this._m_wIconWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
        if (this.wnd.icon != null)
        {
            this._m_wIconWnd = new WCGGuiWndSprite(wnd.icon);
        }
            
    }

    /// <summary>
    /// Replaces the base handler, so the base clickDelegate is not called for this button.
    /// </summary>
    protected override void _onClickSelectButton(GameObject _go)
    {
        if (null != onClickSelectButton)
            onClickSelectButton(this._m_dcpCreepsPoint);
    }

    public void setCreepsPoint(WCGDungeonCreeps _creepsPoint)
    {
        this._m_dcpCreepsPoint = _creepsPoint;

        // A null point hides the whole button and leaves the name label as it was.
        if (null == this._m_dcpCreepsPoint)
        {
            this.hideWnd();
            return;
        }

        if (this._m_wIconWnd != null)
        {
            this._m_wIconWnd.setTexture(this._m_dcpCreepsPoint.icon);
        }else { Debug.LogError("==============_m_wIconWnd == null"); }
       
        
        // Reads the name from the argument, which is the same object as the stored point.
        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_creepsPoint.name));
    }
}
