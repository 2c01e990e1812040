/*
 * Runs a click-catching background window on the ADDITION layer. Callers install an Action with
 * setClickOp. The background button, wired once the mono is ready, invokes that action on click
 * and does nothing while none is set. Reset and discard both clear the action, so a caller must
 * set it again after either.
 */
using System;
using GarvaFen;
using System.Xml.XPath;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine;

public class WCGPGUIWndTransparentBk : _AWCGPGUIBasicWnd<WCGPGUIMonoTransparentBk>
{
    #region 单例相关
    private static WCGPGUIWndTransparentBk _g_instance = new WCGPGUIWndTransparentBk();
    public static WCGPGUIWndTransparentBk instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGPGUIWndTransparentBk();
            }
            return _g_instance;
        }
    }
    #endregion
    //====================================

    private Action _m_dOnBkClick;
    /// <summary>
    /// Starts with no click action, so clicks do nothing until setClickOp is called.
    /// </summary>
    protected WCGPGUIWndTransparentBk() :
        base(EALUIWndLayer.ADDITION)
    {
        _m_dOnBkClick = null;
    }

    protected override string _monoAssetPath
    {
        get { return WCGPGUIMonoTransparentBk.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGPGUIMonoTransparentBk.objName; }
    }
    
	protected override ALResourceCore _resourceCore
	{
		get { return WCGPlatResCore.instance; }
	}
    
    protected override void _onShowWnd()
    {
        
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        // Clearing on reset stops a previous caller's action from firing on a later use.
        _m_dOnBkClick = null;

    }

    protected override void _onDiscard()
    {
        _m_dOnBkClick = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // The handler goes through _onClickBk instead of binding the action, so the action can be
        // replaced at any time without rewiring.
        ALUGUICommon.combineBtnClick(wnd.bkClickGo, _onClickBk);
    }

    /// <summary>
    /// Replaces any earlier action instead of adding to it; passing null turns clicks into no-ops.
    /// </summary>
    public void setClickOp(Action _clickOp)
    {
        _m_dOnBkClick = _clickOp;
     }

    #region 回调
    protected void _onClickBk(GameObject _go)
    {
        // Covers clicks that arrive before setClickOp or after a reset or discard.
        if (_m_dOnBkClick == null)
        {
            return;
        }
        _m_dOnBkClick();
    }
    #endregion
}
