/*
 * The TOP-layer window that shows a one-button message. loadAndShowWnd stores the text and
 * callback, then loads and shows the window. _onWndInitDone copies the stored text into the
 * labels. Confirming, by a click or by comfirmMes, runs the callback at most once, discards the
 * window, marks the manager's current message done and asks it to show the next one.
 */
using UnityEngine;
using GarvaFen;

public class WCGPGUIWndMes_OneBtn : _AWCGPGUIBasicWnd<WCGPGUIMonoMesItem_OneBtn>
{
	// --------------------------------------------
	// 私有变量
	// --------------------------------------------
	string _m_sMes;
	string _m_sBtnTxt;
	// click delegate
	System.Action _m_dClickDelegate;
	// --------------------------------------------
	// 私有接口
	// --------------------------------------------
	
	// ----------------------------------------------------
	// 公有函数
	public WCGPGUIWndMes_OneBtn(): base(EALUIWndLayer.TOP){}
	
	public void loadAndShowWnd(string _mes, string _btnTxt, System.Action _clickDelegate)
	{
		_m_sMes = _mes;
		_m_sBtnTxt = _btnTxt;
		_m_dClickDelegate = _clickDelegate;
		
		// The fields are set before load because _onWndInitDone reads them when the window is
		// built.
		load(showWnd);
	}
	
	protected override string _monoAssetPath{get{return WCGPGUIMonoMesItem_OneBtn.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoMesItem_OneBtn.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGPlatResCore.instance;} }
	
	protected override void _onShowWnd()
	{
	}
	
	protected override void _onHideWnd()
	{
	}
	
	protected override void _onReset()
	{
		_m_dClickDelegate = null;
	}
	
	protected override void _onDiscard()
	{
		_m_dClickDelegate = null;
	}
	
	protected override void _onWndInitDone()
	{
		if(null == wnd)
		{
			return;
		}
		
		ALUGUICommon.setLabelTxt(wnd.textLabel, _m_sMes);
		ALUGUICommon.setLabelTxt(wnd.btnTxt, _m_sBtnTxt);
		
		ALUGUICommon.combineBtnClick(wnd.btn, _clickBtn);
	}

	protected void _clickBtn(GameObject _go)
	{
		comfirmMes();
	}

	public void comfirmMes()
	{
		// Clearing after the call means a second confirm skips the callback but still discards and
		// advances the queue.
		if(_m_dClickDelegate != null)
		{
			_m_dClickDelegate();
		}
		_m_dClickDelegate = null;

		// Discard runs before the manager steps. If the next queued item is also a one-button
		// message, its loadAndShowWnd reaches this same object after it has been released.
		discard();
		WCGPMesMgr.instance.setMesShowDone();
		WCGPMesMgr.instance.tryPopAndShowNotice();
	}
}
