/*
 * The username-and-password login window on the NORMAL layer, loaded through the platform resource
 * core. Once the window has been built, _onWndInitDone binds three buttons. Enter checks that both
 * fields are filled and passes them to WCGPStageLogin.loginLS. Register runs the same checks and
 * only writes a log. Back switches the login scene to the account-select view. An empty field
 * shows a one-button prompt through WCGPMesMgr and stops the action.
 */
using UnityEngine;
using GarvaFen;

public class WCGPGUIWndLogin : _AWCGPGUIBasicWnd<WCGPGUIMonoLogin>
{
	// --------------------------------------------
	// 私有变量
	// --------------------------------------------
	// --------------------------------------------
	// 私有接口
	// --------------------------------------------
	// ----------------------------------------------------
	// 公有函数
	protected WCGPGUIWndLogin(): base(EALUIWndLayer.NORMAL){}
	
	// static singleton instance
	private static WCGPGUIWndLogin _g_instance = new WCGPGUIWndLogin();
	/// <summary>
	/// The static initializer already creates the window, so the null branch is a fallback. The
	/// constructor is protected, so this property is how other code reaches the window.
	/// </summary>
	public static WCGPGUIWndLogin instance
	{
		get{
			if(_g_instance == null) _g_instance = new WCGPGUIWndLogin(); 
            return _g_instance; 
		}
	}
	
	protected override string _monoAssetPath{get{return WCGPGUIMonoLogin.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoLogin.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGPlatResCore.instance;} }
	
	protected override void _onShowWnd(){}
	protected override void _onHideWnd(){}
	protected override void _onReset(){}
	protected override void _onDiscard(){}
	
	protected override void _onWndInitDone()
	{
		// Each handler gets the clicked GameObject, which none of them reads.
		ALUGUICommon.combineBtnClick(wnd.enterBtn, _onClickEnterBtn);
		ALUGUICommon.combineBtnClick(wnd.registerBtn, _onClickRegisterBtn);
        ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);
    }

    // event

    protected void _onClickEnterBtn(GameObject _go)
    {
        // If any control is missing, the handler logs and returns, so the text reads below never
        // touch a null control.
        if (null == wnd.enterBtn 
            || null == wnd.userName 
            || null == wnd.passWord)
        {
            Debug.LogError("控件有问题");
            return;
        }

        // IsNullOrEmpty only rejects null or "". A username of "  " passes and goes on to the
        // password check.
        if (string.IsNullOrEmpty(wnd.userName.text))
        {
            WCGPMesMgr.instance.showOneBtnMes("Please enter your username", "Confirm", null);
            return;
        }

        if (string.IsNullOrEmpty(wnd.passWord.text))
        {
            WCGPMesMgr.instance.showOneBtnMes("Please enter your password", "Confirm", null);
            return;
        }

        // The third argument is always string.Empty on this path.
        WCGPStageLogin.instance.loginLS(wnd.userName.text, wnd.passWord.text, string.Empty);
    }

    protected void _onClickRegisterBtn(GameObject _go)
    {
        if (null == wnd.registerBtn
            || null == wnd.userName
            || null == wnd.passWord)
        {
            Debug.LogError("控件有问题");
            return;
        }

        if (string.IsNullOrEmpty(wnd.userName.text))
        {
            WCGPMesMgr.instance.showOneBtnMes("Please enter your username", "Confirm", null);
            return;
        }

        if (string.IsNullOrEmpty(wnd.passWord.text))
        {
            WCGPMesMgr.instance.showOneBtnMes("Please enter your password", "Confirm", null);
            return;
        }

        // After validation, register only writes this log. No request is sent and the typed values
        // are not used.
        Debug.LogError("发送注册协议");
    }

    protected void _onClickBackBtn(GameObject _go)
    {
        // Back does not check any control and works even if the fields were never loaded.
        WCGPUISceneLogin.instance.enterView(UEWCGUISceneLoginViewEnum.ACCOUNT_SELECT);
    }
}
