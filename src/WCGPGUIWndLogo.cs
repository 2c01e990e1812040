/*
 * The logo window on the BACKGROUND layer. Unlike the other windows here, it loads through the
 * area resource core. If the loaded window has an autoLoadLogo component, init wraps it in a
 * WCGAGUIWndAutoLoadTexture, and _onDiscard discards that wrapper.
 */
using UnityEngine;
using GarvaFen;

public class WCGPGUIWndLogo : _AWCGPGUIBasicWnd<WCGPGUIMonoLogo>
{
	// --------------------------------------------
	// 私有变量
	// --------------------------------------------
	// ----------------------------------------------------
	// 公有函数
	protected WCGPGUIWndLogo(): base(EALUIWndLayer.BACKGROUND){}
	
	// static singleton instance
	private static WCGPGUIWndLogo _g_instance = new WCGPGUIWndLogo();
	public static WCGPGUIWndLogo instance
	{
		get{
			if(_g_instance == null) _g_instance = new WCGPGUIWndLogo();
			return _g_instance;
		}
	}
	
	protected override string _monoAssetPath{get{return WCGPGUIMonoLogo.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoLogo.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGAreaResCore.instance;} }
	
	WCGAGUIWndAutoLoadTexture _m_atAutoLogo;
	
	protected override void _onShowWnd(){}
	protected override void _onHideWnd(){}
	protected override void _onReset(){}
	protected override void _onDiscard()
	{
		if(_m_atAutoLogo != null)
		{
			_m_atAutoLogo.discard();
		}
		// Clearing the field means a second discard skips the wrapper, and the next init creates a
		// fresh one.
		_m_atAutoLogo = null;
	}
	
	protected override void _onWndInitDone()
	{
		if(null == wnd)
		{
			return;
		}
		
		// Without autoLoadLogo no wrapper is made, and discard has nothing to release.
		if(null != wnd.autoLoadLogo)
		{
			_m_atAutoLogo = new WCGAGUIWndAutoLoadTexture(wnd.autoLoadLogo);
		}
	}
}
