using UnityEngine;
using GarvaFen;

/// <summary>
/// The NOTICE-layer window that shows a two-button message. loadAndShowWnd stores the text and both
/// callbacks, then loads and shows the window. Init fills the three labels and binds each button. A
/// click passes that button's stored callback into comfirmMes. Outside callers such as
/// LANRARIAMesItem_TwoBtn.closeMes can pass any delegate instead. comfirmMes runs the delegate it
/// gets, discards the window and has WCGPMesMgr show the next queued item.
/// </summary>
public class WCGPGUIWndMes_TwoBtn : _AWCGPGUIBasicWnd<WCGPGUIMonoMesItem_TwoBtn>
{
	// --------------------------------------------
	// 私有变量
	// --------------------------------------------
	string _m_sMes;
	string _m_sLeftBtnTxt;
	System.Action _m_dLeftBtnDelegate;
	string _m_sRightBtnTxt;
	System.Action _m_dRightBtnDelegate;
	// --------------------------------------------
	// 私有接口
	// --------------------------------------------
	
	// ----------------------------------------------------
	// 公有函数
	public WCGPGUIWndMes_TwoBtn(): base(EALUIWndLayer.NOTICE){}
	
	public void loadAndShowWnd(string _mes, string _leftBtnTxt, System.Action _clickLeftBtnDelegate, string _rightBtnTxt, System.Action _clickRightBtnDelegate)
	{
		_m_sMes = _mes;
		_m_sLeftBtnTxt = _leftBtnTxt;
		_m_sRightBtnTxt = _rightBtnTxt;
		_m_dLeftBtnDelegate = _clickLeftBtnDelegate;
		_m_dRightBtnDelegate = _clickRightBtnDelegate;
		
		// All five fields are stored before load because _onWndInitDone reads them.
		load(showWnd);
	}
	
	protected override string _monoAssetPath{get{return WCGPGUIMonoMesItem_TwoBtn.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoMesItem_TwoBtn.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGPlatResCore.instance;} }
	
	protected override void _onShowWnd()
	{
	}
	
	protected override void _onHideWnd()
	{
	}
	
	protected override void _onReset()
	{
		_m_dLeftBtnDelegate = null;
		_m_dRightBtnDelegate = null;
	}
	
	protected override void _onDiscard()
	{
		_m_dLeftBtnDelegate = null;
		_m_dRightBtnDelegate = null;
	}
	
	protected override void _onWndInitDone()
	{
		if(null == wnd)
		{
			return;
		}
		
		ALUGUICommon.setLabelTxt(wnd.textLabel, _m_sMes);
		ALUGUICommon.setLabelTxt(wnd.leftBtnTxt, _m_sLeftBtnTxt);
		ALUGUICommon.setLabelTxt(wnd.rightBtnTxt, _m_sRightBtnTxt);
		
		ALUGUICommon.combineBtnClick(wnd.leftBtn, _clickLeftBtn);
		ALUGUICommon.combineBtnClick(wnd.rightBtn, _clickRightBtn);
	}
	
	protected void _clickLeftBtn(GameObject _go)
	{
		// For queued items, the stored delegate is the item's _onClickLeft, which clears the
		// item's flag and callbacks before the window is released.
		comfirmMes(_m_dLeftBtnDelegate);
	}

	protected void _clickRightBtn(GameObject _go)
	{
		comfirmMes(_m_dRightBtnDelegate);
	}

	/// <summary>
	/// The delegate comes from the caller, not from the stored fields. With null, nothing runs and
	/// the window is still released and the queue advanced.
	/// </summary>
	public void comfirmMes(System.Action _dealDelegate)
	{
		if(_dealDelegate != null)
		{
			_dealDelegate();
		}

		// As in the one-button window, discard runs before setMesShowDone and tryPopAndShowNotice,
		// so the next item starts only after this window has been released.
		discard();
		WCGPMesMgr.instance.setMesShowDone();
		WCGPMesMgr.instance.tryPopAndShowNotice();
	}
}
