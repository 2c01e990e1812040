/*
 * Displays a floating resource amount anchored at a world position. setInfo stores the position,
 * shows the child resource item with the value and restarts the animation. refreshView projects
 * the stored position through the control camera to screen space, converts it with swapUIVector,
 * then places and shows the tip. The tip follows the camera only if refreshView is called again
 * after the camera moves.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndResourceTipItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoResourceTipInfo>
{
    Vector3 _m_vWorldPos;

    WCGGGUIWndCommonBattleResItem _m_wResCostUIItem = null;

    public WCGGGUIWndResourceTipItem(WCGGGUIMonoResourceTipInfo _wnd)
        : base(_wnd)
	{

    }
	
	
	protected override void _onDiscard()
    {
        if (null != _m_wResCostUIItem)
        {
            _m_wResCostUIItem.discard();
        }
        _m_wResCostUIItem = null;
    }

	protected override void _onHideWnd()
    {
	
	}
	
	protected override void _onReset()
    {
        if (null != _m_wResCostUIItem)
        {
            _m_wResCostUIItem.resetWnd();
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
        
        if (null != wnd.monoResItem)
        {
            _m_wResCostUIItem = new WCGGGUIWndCommonBattleResItem(wnd.monoResItem);
        }
	}

    public void initResIcon(EWCGResouceType _resType)
    {
        if (null != _m_wResCostUIItem)
        {
            _m_wResCostUIItem.initResIcon(_resType);
        }
    }

    public void setInfo(Vector3 _worldPos, int _value)
    {
        _m_vWorldPos = _worldPos;
        if (null != _m_wResCostUIItem)
        {
            _m_wResCostUIItem.showWnd();
            // The value is shown with an empty string as the second text argument.
            _m_wResCostUIItem.setResText(_value, string.Empty);
        }
        if (null != wnd && null != wnd.anim)
        {
            // The component is re-enabled because stopAllAni turns it off. PlayMode.StopAll stops
            // any other clips before the default one plays.
            wnd.anim.enabled = true;
            wnd.anim.Play(PlayMode.StopAll);
        }
        
    }

    public void stopAllAni()
    {
        if (null != wnd && null != wnd.anim)
        {
            // This disables the Animation component rather than stopping the clip; the next
            // setInfo enables it again.
            wnd.anim.enabled = false;
        }
    }

    public void setScale(float _scale = 1)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, _scale);
    }

    public void refreshView()
    {
        // Uses the position from the last setInfo, which is the zero vector if setInfo was never
        // called.
        Vector3 screenPos = WCGCameraController.instance.controlCamera.WorldToScreenPoint(_m_vWorldPos);
        screenPos = _AALMonoMain.instance.swapUIVector(screenPos);
        ALUGUICommon.setUIPos(rectTransform, screenPos);
        showWnd();
    }
}
