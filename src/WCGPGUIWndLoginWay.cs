/*
 * The login-method window on the NORMAL layer. It binds three buttons. Only the account button
 * leads anywhere: it hides this window and shows WCGPGUIWndLogin. The visitor button and the
 * more-methods button only write a log.
 */
using UnityEngine;
using GarvaFen;

public class WCGPGUIWndLoginWay : _AWCGPGUIBasicWnd<WCGPGUIMonoLoginWay>
{
	// --------------------------------------------
	// 私有变量
	// --------------------------------------------
	// --------------------------------------------
	// 私有接口
	// --------------------------------------------
	// ----------------------------------------------------
	// 公有函数
	protected WCGPGUIWndLoginWay(): base(EALUIWndLayer.NORMAL){}
	
	// static singleton instance
	private static WCGPGUIWndLoginWay _g_instance = new WCGPGUIWndLoginWay();
	public static WCGPGUIWndLoginWay instance
	{
		get{
			if(_g_instance == null) _g_instance = new WCGPGUIWndLoginWay(); 
            return _g_instance; 
		}
	}
	
	protected override string _monoAssetPath{get{return WCGPGUIMonoLoginWay.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoLoginWay.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGPlatResCore.instance;} }
	
	protected override void _onShowWnd(){}
	protected override void _onHideWnd(){}
	protected override void _onReset(){}
	protected override void _onDiscard(){}
	
	protected override void _onWndInitDone()
	{
		ALUGUICommon.combineBtnClick(wnd.btnVisitor , _onClickButtonVisiter);
		// Handlers are matched by position. The second button goes to the account login and the
		// other two only log.
		ALUGUICommon.combineBtnClick(wnd.btnMJAccount , _onClickButtonMJAccount);
		ALUGUICommon.combineBtnClick(wnd.btnMoreWay , _onClickButtonMoreWay);
    }
    private void _onClickButtonVisiter(GameObject _go)
    {
        Debug.LogError("游客登录.......");
    }
    private void _onClickButtonMJAccount(GameObject _go)
    {
        Debug.LogError("星海账号登录.......");
        // This window is hidden before the login window is shown, so the two never stay open
        // together on the NORMAL layer.
        hideWnd();
        WCGPGUIWndLogin.instance.showWnd();
    }
    private void _onClickButtonMoreWay(GameObject _go)
    {
        Debug.LogError("更多登录方式.......");
    }
}
