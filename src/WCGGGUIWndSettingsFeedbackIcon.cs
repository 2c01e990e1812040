/*
 * Wraps one selectable contact icon in the feedback form. When the view finishes initialising, its
 * `clickBtn` is hooked. A click shows the icon's selected marker and then passes the icon to
 * `clickDelegate`, so the owning window can clear the previous selection. The `id` property
 * exposes the view's configured id for the feedback request.
 */
using GarvaFen;
using System;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndSettingsFeedbackIcon : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSettingsFeedbackIcon>
{
    /// <summary>
    /// Set by the owner to learn which icon was clicked. It is cleared on discard.
    /// </summary>
    public System.Action<WCGGGUIWndSettingsFeedbackIcon> clickDelegate = null;
    //-------------------------------------------------------------
    public WCGGGUIWndSettingsFeedbackIcon(WCGGGUIMonoSettingsFeedbackIcon _wnd)
        : base(_wnd)
    {

    }
    //---------------------------------------------------------------
    public long id
    {
        get
        {
            // The id comes straight from the view component, so each icon's id is configured on
            // its prefab.
            return wnd.id;
        }
    }
    //---------------------------------------------------------------
    protected override void _onShowWnd()
    {

    }
    //---------------------------------------------------------------
    protected override void _onHideWnd()
    {

    }
    //----------------------------------------------------------
    protected override void _onReset()
    {

    }
    //---------------------------------------------------------------
    protected override void _onDiscard()
    {
        clickDelegate = null;
    }
    //---------------------------------------------------------------
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.clickBtn, _onClickIcon);
    }
    //---------------------------------------------------------------
    private void _onClickIcon(GameObject _btn)
    {
        // Selects itself before notifying, so the owner only has to deselect the old icon.
        setSelected(true);

        if (null != clickDelegate)
        {
            clickDelegate(this);
        }
    }
    //---------------------------------------------------------------
    public void setSelected(bool _isSelected)
    {
        // Selection is shown only by toggling the `selectedGO` object's active state.
        ALUGUICommon.setGameObjEnable(wnd.selectedGO, _isSelected);
    }
}
