/*
 * Fills one property row of an actor tooltip. The row is hidden unless the value is positive, the
 * value is shown with one decimal, and the icon comes from the property reference that matches the
 * row's configured prop, combined with the actor.
 */
using UnityEngine;

public class WCGGGUIWndActorPropItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoActorPropItem>
{
    private WCGGuiWndSprite _m_wIconSubWnd  = null;
    public WCGGGUIWndActorPropItem(WCGGGUIMonoActorPropItem _wnd)
        :base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != _m_wIconSubWnd)
        {
            _m_wIconSubWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wIconSubWnd)
        {
            // Unlike _onReset, which only releases the texture, this discards the whole sprite
            // wrapper, which is then dropped.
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
    }

    public void setPropertyItem(WCGActorRefObj _actorRef, float _propValue)
    {
        if (null == _actorRef)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.parent, false);
            return;
        }
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.parent, _propValue>0);
        if (_propValue>0)
        {
            // Format f1 rounds to one decimal, so 12.36 shows as 12.4.
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtPropValue, _propValue.ToString("f1"));
            WCGPropertyRefObj propRef = WCGSingleton<WCGRefCoreMgr>.instance.propertyMap.getRef((int)wnd.prop);
            // Without a reference the value stays visible, but the icon keeps whatever texture it
            // had.
            if (null == propRef)
            {
                return;
            }
            WCGGSpriteIndex index = WCGGUICommon.getIconSpriteIndex(propRef, _actorRef);
            if (_m_wIconSubWnd != null)
            {
                _m_wIconSubWnd.setTexture(index);
            }
        }
    }
}
