/*
 * The TOP_NOOP-layer window that shows four version strings. It loads through the platform
 * resource core, and its hooks are empty. Each setter writes its argument into one label. If wnd
 * does not exist yet, the setter returns, and the value is lost rather than stored for later.
 */
using UnityEngine;
using GarvaFen;

public class WCGPGUIWndVersion : _AWCGPGUIBasicWnd<WCGPGUIMonoVersion>
{
	// --------------------------------------------
	// 私有变量
	// --------------------------------------------
	// ----------------------------------------------------
	// 公有函数
	protected WCGPGUIWndVersion(): base(EALUIWndLayer.TOP_NOOP){}
	
	// static singleton instance
	private static WCGPGUIWndVersion _g_instance = new WCGPGUIWndVersion();
	public static WCGPGUIWndVersion instance
	{
		get{
			if(_g_instance == null) _g_instance = new WCGPGUIWndVersion(); 
            return _g_instance; 
		}
	}
	
	protected override string _monoAssetPath{get{return WCGPGUIMonoVersion.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoVersion.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGPlatResCore.instance;} }
	
	protected override void _onShowWnd(){}
	protected override void _onHideWnd(){}
	protected override void _onReset(){}
	protected override void _onDiscard(){}

	protected override void _onWndInitDone(){}

	/// <summary>
	/// Call this only after the window has loaded. A call made earlier is silently dropped.
	/// </summary>
	public void setClientVersion(string _clientVersion)
	{
		if(null == wnd)
		{
			return;
		}
		
		ALUGUICommon.setLabelTxt(wnd.ClientVersion, _clientVersion);
	}

	public void setServerVersion(string _serverVersion)
	{
		if(null == wnd)
		{
			return;
		}
		
		ALUGUICommon.setLabelTxt(wnd.ServerVersion, _serverVersion);
	}

	public void setAssetsVersion(string _assetsVersion)
	{
		if(null == wnd)
		{
			return;
		}

		ALUGUICommon.setLabelTxt(wnd.AssetsVersion, _assetsVersion);
	}

	/// <summary>
	/// Despite the parameter name, the value goes into the AreaPlatVersion label.
	/// </summary>
	public void setAreaPlatVersion(string _assetsVersion)
	{
		if(null == wnd)
		{
			return;
		}
		
		ALUGUICommon.setLabelTxt(wnd.AreaPlatVersion, _assetsVersion);
	}
}
