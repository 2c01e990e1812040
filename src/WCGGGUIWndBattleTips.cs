/*
 * Shows a single text tip in battle through a singleton window on the ADDITION layer. The window
 * builds one tip item from txtInfoObj when init is done and forwards showTextInfo to it. Reset and
 * discard are passed down to that item. The item restarts its animation, sets the text and scales
 * itself to 1 each time it shows. hideTip collapses it by scaling it to 0 instead of hiding the
 * window.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBattleTipItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleTipsTxtInfo>
{
    public WCGGGUIWndBattleTipItem(WCGGGUIMonoBattleTipsTxtInfo _wnd) : base(_wnd)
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
    }

    protected override void _onDiscard()
    {

    }

    protected override void _onWndInitDone()
    {
    }

    public void showInfo(string _text)
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.anim)
        {
            // Stopping before Play restarts the animation from the beginning when a new tip
            // arrives while the previous one is still animating.
            if (wnd.anim.isPlaying)
            {
                wnd.anim.Stop();
            }

            wnd.anim.Play();
        }
        
        ALUGUICommon.setLabelTxt(wnd.text, _text);
        showWnd();
        // Restores the scale, because hideTip sets it to 0 and showWnd alone would leave the item
        // collapsed.
        ALUGUICommon.setUIObjScale(wnd, 1);
    }

    public void hideTip()
    {
        if (null == wnd)
        {
            return;
        }
        // Only the scale changes; the item stays in its shown state.
        ALUGUICommon.setUIObjScale(wnd, 0);
    }
}

public class WCGGGUIWndBattleTips : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleTips>
{
    static WCGGGUIWndBattleTips _g_instance = new WCGGGUIWndBattleTips();

    protected WCGGGUIWndBattleTips() : base(EALUIWndLayer.ADDITION)
    {
        
    }

    public static WCGGGUIWndBattleTips instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndBattleTips();
            }

            return _g_instance;
        }
    }

   
    WCGGGUIWndBattleTipItem _m_wBattleTip = null;

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoBattleTips.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoBattleTips.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        if (null != _m_wBattleTip)
        {
            _m_wBattleTip.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wBattleTip)
        {
            _m_wBattleTip.discard();
        }
        _m_wBattleTip = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        
        if (null != wnd.txtInfoObj)
        {
            _m_wBattleTip = new WCGGGUIWndBattleTipItem(wnd.txtInfoObj);
        }

        
    }

    public void showTextInfo(string _info)
    {
        // If init has not built the item, the text is dropped without effect.
        if (null != _m_wBattleTip)
        {
            
            _m_wBattleTip.showInfo(_info);
        }
    }
}
