/*
 * The notice window on the NORMAL layer. It shows a NoticeInfo one sub-content page at a time
 * through a nested WCGGGUIWndNoticeInfo. refreshWindow sets the notice and goes to page 0. The
 * close button checks whether the next page exists. If it does, the window hides, then shows
 * itself again on that page. If not, or if there is no notice, it quits the added before-notice
 * scene. Delegates given to regHideDelegate run on the next hide and are then dropped.
 */
using UnityEngine;
using GarvaFen;

public class WCGPGUIWndNotice : _AWCGPGUIBasicWnd<WCGPGUIMonoNotice>
{
	// --------------------------------------------
	// 私有变量
	// --------------------------------------------
	WCGGGUIWndNoticeInfo _m_wNoticeInfoWnd;
	// 显示结束句柄
	System.Action _m_dOnWndHide;
	
	// 当前显示的公告
	NoticeInfo _m_niNotice;
	// 当前显示的副公告序号
	int _m_iNoticeSubContentIdx;
	// --------------------------------------------
	// 私有接口
	// --------------------------------------------
	
	// ----------------------------------------------------
	// 公有函数
	protected WCGPGUIWndNotice(): base(EALUIWndLayer.NORMAL){}
	
	// static singleton instance
	private static WCGPGUIWndNotice _g_instance = new WCGPGUIWndNotice();
	public static WCGPGUIWndNotice instance
	{
		get{
			if(_g_instance == null) _g_instance = new WCGPGUIWndNotice(); 
            return _g_instance; 
		}
	}
	
	protected override string _monoAssetPath{get{return WCGPGUIMonoNotice.assetPath;}}
	protected override string _monoObjName{get{return WCGPGUIMonoNotice.objName;}}
	protected override ALResourceCore _resourceCore{ get{ return WCGPlatResCore.instance;} }
	
	protected override void _onShowWnd()
	{
		if(_m_wNoticeInfoWnd != null)
		{
			_m_wNoticeInfoWnd.showWnd();
		}
	}
	
	protected override void _onHideWnd()
	{
		// These are one-shot: the list is cleared after it runs, so each registered delegate fires
		// on one hide only.
		if(_m_dOnWndHide != null)
		{
			_m_dOnWndHide();
			_m_dOnWndHide = null;
		}
	}
	
	protected override void _onReset()
	{
		if(_m_wNoticeInfoWnd != null)
		{
			_m_wNoticeInfoWnd.resetWnd();
		}
	}
	
	protected override void _onDiscard()
	{
		if(_m_wNoticeInfoWnd != null)
		{
			_m_wNoticeInfoWnd.discard();
		}
		_m_wNoticeInfoWnd = null;
		_m_dOnWndHide = null;
	}
	
	protected override void _onWndInitDone()
	{
		if(null == wnd)
		{
			return;
		}
		
		if(null != wnd.monoNoticeInfo)
		{
			// The nested window exists only if the loaded window has monoNoticeInfo. Every later
			// use checks it for null.
			_m_wNoticeInfoWnd = new WCGGGUIWndNoticeInfo(wnd.monoNoticeInfo);
		}
		
		ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
	}
	
	public void refreshWindow(NoticeInfo _notice)
	{
		_m_niNotice = _notice;
		// Any new notice starts again from page 0.
		_m_iNoticeSubContentIdx = 0;
		_refreshNotice();
	}
	
	public void showNextNotice()
	{
		if(null == _m_niNotice || null == _m_niNotice.content)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBefroeNotice>.instance.quitScene();
			return;
		}
		
		// This does not check the page range. _onClickCloseBtn checks idx+1 before it calls this.
		_m_iNoticeSubContentIdx ++;
		_refreshNotice();
	}
	
	protected void _refreshNotice()
	{
		if(_m_wNoticeInfoWnd != null)
		{
			// This reads _m_niNotice.content, so a notice with content must be set before a
			// refresh reaches here.
			_m_wNoticeInfoWnd.setNoticeSubject(_m_niNotice.content.subject);
			_m_wNoticeInfoWnd.setNoticeContent(_m_niNotice.content.getSubContent(_m_iNoticeSubContentIdx));
		}
	}
	
	public void regHideDelegate(System.Action _action)
	{
		if(null == _action)
		{
			return;
		}
		
		// A null action is ignored. Later actions are added to the multicast delegate and run in
		// the order they were registered.
		if(null == _m_dOnWndHide)
		{
			_m_dOnWndHide = _action;
		}
		else
		{
			_m_dOnWndHide += _action;
		}
	}
	
	protected void _onClickCloseBtn(GameObject _go)
	{
		if(null == _m_niNotice || null == _m_niNotice.content)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBefroeNotice>.instance.quitScene();
			return;
		}
		
		// Example with pages 0 and 1: on page 0, getSubContent(1) returns a page, so the window
		// moves on. On page 1, if getSubContent(2) returns null, the scene quits.
		NoticeSubContent _c = _m_niNotice.content.getSubContent(_m_iNoticeSubContentIdx+1);
		if(null == _c)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBefroeNotice>.instance.quitScene();
			return;
		}
		
		// Showing again and moving to the next page are passed to hideWnd as its callback, so the
		// page changes only after the hide.
		hideWnd(delegate(){
			showWnd();
			showNextNotice();
		});
	}
}
