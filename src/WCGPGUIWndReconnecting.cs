/*
 * The reconnecting indicator on the TOP layer, loaded through the platform resource core. Every
 * hook is empty, so showing and hiding it come entirely from the base class. Callers decide when
 * it appears and disappears.
 */
using UnityEngine;
using GarvaFen;

public class WCGPGUIWndReconnecting : _AWCGPGUIBasicWnd<WCGPGUIMonoReconnecting>
{
	// --------------------------------------------
	// 私有变量
	// --------------------------------------------
	// --------------------------------------------
	// 私有接口
	// --------------------------------------------
	// ----------------------------------------------------
	// 公有函数
	protected WCGPGUIWndReconnecting(): base(EALUIWndLayer.TOP){}
	
	// static singleton instance
	private static WCGPGUIWndReconnecting _g_instance = new WCGPGUIWndReconnecting();
	/// <summary>
	/// The static initializer already creates the window. The null branch only rebuilds it if the
	/// field is ever cleared.
	/// </summary>
	public static WCGPGUIWndReconnecting instance
	{
		get{
			if(_g_instance == null) _g_instance = new WCGPGUIWndReconnecting(); 
            return _g_instance; 
		}
	}
	
	protected override string _monoAssetPath{get{return WCGPGUIMonoReconnecting.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoReconnecting.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGPlatResCore.instance;} }
	
	protected override void _onShowWnd(){}
	protected override void _onHideWnd(){}
	protected override void _onReset(){}
	protected override void _onDiscard(){}
	
	/// <summary>
	/// Nothing is bound here. Hiding the window is left to whichever code showed it.
	/// </summary>
	protected override void _onWndInitDone(){}
}
