/*
 * The window for logging in with a stored account, on the NORMAL layer. While shown, it listens to
 * the account grid's onSelectAccount so its label follows the chosen name. Each show fills the
 * label from LANRARIAAccountMgr.User. Login looks up stored account info by the label text and
 * passes it to WCGPStageLogin.loginLS. Other switches the login scene to the input-account view.
 */
using UnityEngine;
using GarvaFen;

public class WCGPGUIWndLoginedSelect : _AWCGPGUIBasicWnd<WCGPGUIMonoLoginedSelect>
{
	// --------------------------------------------
	// 私有变量
	// --------------------------------------------
	// --------------------------------------------
	// 私有接口
	// --------------------------------------------
	// ----------------------------------------------------
	// 公有函数
	protected WCGPGUIWndLoginedSelect(): base(EALUIWndLayer.NORMAL){}
	
	// static singleton instance
	private static WCGPGUIWndLoginedSelect _g_instance = new WCGPGUIWndLoginedSelect();
	public static WCGPGUIWndLoginedSelect instance
	{
		get{
			if(_g_instance == null) _g_instance = new WCGPGUIWndLoginedSelect(); 
            return _g_instance; 
		}
	}
	
	protected override string _monoAssetPath{get{return WCGPGUIMonoLoginedSelect.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoLoginedSelect.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGPlatResCore.instance;} }

    // ------------------------
    private void OnAcountChanged(string newName)
    {
        // Only the label changes. The label text later serves as the lookup key in
        // _onClickLoginBtn.
        ALUGUICommon.setLabelTxt(wnd.txtSelectAcount, newName);
    }

    // ------------------------

    
    protected override void _onShowWnd()
	{
        // Adding here and removing in _onHideWnd keeps one handler per show, as long as each show
        // is matched by a hide.
        WCGPGUIWndAcountGrid.instance.onSelectAccount += OnAcountChanged;
        // The current user is written after subscribing. Any later selection from the grid
        // overwrites it.
        ALUGUICommon.setLabelTxt(wnd.txtSelectAcount, WCGSingleton<LANRARIAAccountMgr>.instance.User);
    }
	
	protected override void _onHideWnd()
    {
        WCGPGUIWndAcountGrid.instance.onSelectAccount -= OnAcountChanged;
    }

    protected override void _onReset(){}
	protected override void _onDiscard(){}
	
	protected override void _onWndInitDone()
	{
		ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectBtn);
		ALUGUICommon.combineBtnClick(wnd.btnLogin, _onClickLoginBtn);
		ALUGUICommon.combineBtnClick(wnd.btnOther, _onClickOtherBtn);
    }

    private void _onClickSelectBtn(GameObject _go)
    {
        // This opens the account grid as an added scene. The chosen name comes back through
        // onSelectAccount.
        WCGSingleton<WCGPUIAddSceneAccountGrid>.instance.enterScene();
    }
    private void _onClickLoginBtn(GameObject _go)
    {
        if (null == wnd.btnLogin || null == wnd.btnSelect || null == wnd.txtSelectAcount)
        {
            return;
        }

        // The displayed text must match a stored account name exactly. For example, a label
        // changed to another name only logs in if getAccountInfo knows that name.
        WCGAccountInfo _binfo = WCGSingleton<LANRARIAAccountMgr>.instance.getAccountInfo(wnd.txtSelectAcount.text);
        // A null result means no stored account matches the label, for example when the label is
        // empty. The user gets a prompt and no login starts.
        if(null == _binfo)
        {
            WCGPMesMgr.instance.showOneBtnMes("User data invalid", "Confirm", null);
            return;
        }
        WCGPStageLogin.instance.loginLS(_binfo);
    }
    private void _onClickOtherBtn(GameObject _go)
    {
        WCGPUISceneLogin.instance.enterView(UEWCGUISceneLoginViewEnum.INPUT_ACCOUNT);
    }
}
