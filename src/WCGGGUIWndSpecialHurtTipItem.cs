/*
 * Displays a floating special-damage text anchored at a world position. setInfo stores the
 * position, sets the label and restarts the animation. refreshView projects the stored position to
 * the screen through the control camera on each call. stopAni stops the clip instead of disabling
 * the component.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndSpecialHurtTipItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSpecialHurtTipInfo>
{
    Vector3 _m_vWorldPos;

    public WCGGGUIWndSpecialHurtTipItem(WCGGGUIMonoSpecialHurtTipInfo _wnd) 
        : base(_wnd)
	{

    }
	
	protected override void _onDiscard()
    {
    }

	protected override void _onHideWnd()
    {
	
	}
	
	protected override void _onReset()
    {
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
	}

    public void setInfo(Vector3 _worldPos, string _value)
    {
        _m_vWorldPos = _worldPos;
        // A null value still updates the stored position but leaves the label and animation
        // untouched. An empty string is not null and is applied.
        if(null == _value)
        {
            return;
        }
        if (null != wnd && null != wnd.txtSpecialHurtCount)
        {
            ALUGUICommon.setLabelTxt(wnd.txtSpecialHurtCount, _value);
        }
        if (null != wnd && null != wnd.anim)
        {
            // PlayMode.StopAll stops any playing clips first, so repeated hits restart the
            // animation from the beginning.
            wnd.anim.Play(PlayMode.StopAll);
        }
        
    }

    public void stopAni()
    {
        if (null != wnd && null != wnd.anim)
        {
            wnd.anim.Stop();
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
        Vector3 screenPos = WCGCameraController.instance.controlCamera.WorldToScreenPoint(_m_vWorldPos);
        screenPos = _AALMonoMain.instance.swapUIVector(screenPos);
        ALUGUICommon.setUIPos(rectTransform, screenPos);
        showWnd();
    }
}
