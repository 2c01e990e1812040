using UnityEngine;
using GarvaFen;

/// <summary>
/// The activation code panel, loaded with the loading scene and shown when the login server asks
/// for a code; its error tip shows once a code was refused and goes with the next showing.
/// </summary>
public class WCGPGUIWndActivationCodeVerification : _AWCGPGUIBasicWnd<WCGPGUIMonoActivationCodeVerification>
{
	protected WCGPGUIWndActivationCodeVerification(): base(EALUIWndLayer.TOP){}

	// static singleton instance
	private static WCGPGUIWndActivationCodeVerification _g_instance = new WCGPGUIWndActivationCodeVerification();
	public static WCGPGUIWndActivationCodeVerification instance
	{
		get{
			if(_g_instance == null) _g_instance = new WCGPGUIWndActivationCodeVerification();
			return _g_instance;
		}
	}

	protected override string _monoAssetPath{get{return WCGPGUIMonoActivationCodeVerification.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoActivationCodeVerification.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGPlatResCore.instance;} }

	protected override void _onShowWnd()
	{
		ALUGUICommon.setGameObjEnable(wnd.codeErrorTip, false);
	}
	protected override void _onHideWnd(){}
	protected override void _onReset(){}
	protected override void _onDiscard(){}
	protected override void _onWndInitDone(){}

	public void showCodeError()
	{
		if(null == wnd)
		{
			return;
		}

		ALUGUICommon.setGameObjEnable(wnd.codeErrorTip, true);
	}
}
