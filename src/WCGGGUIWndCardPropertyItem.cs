/*
 * Displays one property row and opens that property's detail popup. Initialisation wraps the icon
 * image in a sprite helper and binds the icon button. setPropertyItem fills the name, gain, value
 * and icon from an ActorPanelProperty, then toggles the detail button and the upgrade mark. It
 * also keeps the actor and property so that the click handler can queue a detail node at the
 * icon's screen position. clickIconBtn lets the grid trigger the same handler in code.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCardPropertyItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCardPropertyItem>
{
    private WCGGuiWndSprite _m_wIconSubWnd;  //属性图标

    /// <summary>
    /// Kept only for the click handler, and set by setPropertyItem.
    /// </summary>
    private WCGActorRefObj _m_actorRef;
    private ActorPanelProperty _m_panelProperty;

    public WCGGGUIWndCardPropertyItem(WCGGGUIMonoCardPropertyItem _wnd)
        : base(_wnd)
    {
    }

    /// <summary>
    /// 获取面板属性类型
    /// </summary>
    public EWCGActorPanelPropertyType actorPancelProType
    {
        get
        {
            // Reports NONE until a property with a reference has been set, so an empty row matches
            // only a NONE lookup.
            return (_m_panelProperty != null && _m_panelProperty.propertyRef != null) ? _m_panelProperty.propertyRef.property_type : EWCGActorPanelPropertyType.NONE;
        }
    }

    //-------protected--------
    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wIconSubWnd != null)
        {
            _m_wIconSubWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wIconSubWnd != null)
        {
            _m_wIconSubWnd.discard();
        }
        _m_wIconSubWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.imgPropIcon)
        {
            _m_wIconSubWnd = new WCGGuiWndSprite(wnd.imgPropIcon);
        }
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnIcon, _onClickIconBtn);
    }

    //-----private-------
    /// <summary>
    /// 设置属性信息
    /// </summary>
    public void setPropertyItem(WCGActorRefObj _actorRef, ActorPanelProperty _panelProperty, bool _showCanUpgradeMakrk)
    {
        if (_actorRef == null || _panelProperty == null)
        {
            // Null input resets the window but leaves the previously stored actor and property in
            // place.
            resetWnd();
            return;
        }
        _m_actorRef = _actorRef;
        _m_panelProperty = _panelProperty;

        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtPropName, WCGGUICommon.getPropertyName(_panelProperty.propertyRef, _actorRef));
        // Only positive gains are shown; a negative gain string built by ActorPanelProperty is not
        // displayed here.
        if (_panelProperty._m_fNextGradePlus > 0)
        {
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtPropPlus, _panelProperty._m_sNextGradePlusString);
        }
        else
        {
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtPropPlus, string.Empty);
        }
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtPropValue, _panelProperty.valueString);

        WCGGSpriteIndex _spriteIndex = WCGGUICommon.getIconSpriteIndex(_panelProperty.propertyRef, _actorRef);
        // Without a sprite index or wrapper, the previous texture stays.
        if (_spriteIndex!=null && _m_wIconSubWnd != null)
        {
            _m_wIconSubWnd.setTexture(_spriteIndex);
        }
        // The detail button is active only when the property reference marks it as having details.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnIcon, _panelProperty.propertyRef.has_Detail);
        // The upgrade mark needs both the caller's flag and a positive gain.
        GarvaFen.ALUGUICommon.setGameObjEnable(this.wnd.canUpgradeMarkGo, _showCanUpgradeMakrk && _panelProperty._m_fNextGradePlus > 0);
    }

    private void _onClickIconBtn(GameObject _go)
    {
        //计算属性说明的位置
        Vector2 _screenPos = RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, wnd.btnIcon.transform.position);
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCardPropertyDetailNode(_m_actorRef, _m_panelProperty, _screenPos));
    }
    public void clickIconBtn()
    {
        _onClickIconBtn(null);
    }
}
