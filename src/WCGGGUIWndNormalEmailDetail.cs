/*
 * Shows the detail panel for an email without rewards. init stores the ID, fills the title and
 * body text, then shows the panel. A handler on the manager's remove event hides the panel when
 * its own email is removed. Delete asks the manager to delete that email and hides the panel.
 */
using UnityEngine;
using GarvaFen;
 

 
public class WCGGGUIWndNormalEmailDetail : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoNormalEmailDetail>
{
	private long _m_lEmailID;
	public WCGGGUIWndNormalEmailDetail(WCGGGUIMonoNormalEmailDetail _wnd): base(_wnd) 
	{
	}
	
	protected override void _onShowWnd()
	{}
	protected override void _onHideWnd()
	{}
	protected override void _onReset()
	{}
	protected override void _onDiscard()
	{
		// Matches the subscription in _onWndInitDone, so a discarded panel no longer gets remove
		// events.
		WCGSingleton<LANRARIAEmailMgr>.instance.RemoveEmailAction -=_EmailRemove;
	}
	protected override void _onWndInitDone()
	{
		if (null == wnd)
		{
			return;
		}
		ALUGUICommon.combineBtnClick (wnd.closeBtn,_onCloseBtnClick);
		ALUGUICommon.combineBtnClick (wnd.deleteBtn, _onDeleteBtnClick);
		WCGSingleton<LANRARIAEmailMgr>.instance.RemoveEmailAction +=_EmailRemove;
	}
    public bool init(LANRARIAEmailInfo _emailInfo)

	{
		if(wnd==null) 
		{return false;}
		_m_lEmailID = _emailInfo.EmailID;
		ALUGUICommon.setLabelTxt(wnd.titleText,WCGSingleton<WCGCharacterDetermineMgr>.instance.needTranslation(_emailInfo.EmailTitle) ? WCGSingleton<WCGTextTranslate>.instance.getLanguage(_emailInfo.EmailTitle) : _emailInfo.EmailTitle);
		// A translated body passes KeyFormatInfo to getLanguage. Otherwise the key itself is used
		// as the format string for those arguments.
		ALUGUICommon.setLabelTxt(wnd.emailInfoText,WCGSingleton<WCGCharacterDetermineMgr>.instance.needTranslation(_emailInfo.EmailInfoKey) ? WCGSingleton<WCGTextTranslate>.instance.getLanguage(_emailInfo.EmailInfoKey,_emailInfo.KeyFormatInfo) : string.Format(_emailInfo.EmailInfoKey,_emailInfo.KeyFormatInfo));
		showWnd();
		return true;
	}
	private void _EmailRemove(long _emailId)
	{
		if(_emailId==_m_lEmailID)
		{
			hideWnd();
		}
	}
	private void _onCloseBtnClick(GameObject go)
	{
		hideWnd();
	}
	private void _onDeleteBtnClick(GameObject go)
	{
        WCGSingleton<LANRARIAEmailMgr>.instance.delEmail(_m_lEmailID);
		// The panel hides right away. If the manager's remove event then fires for this ID,
		// _EmailRemove calls hideWnd again.
		hideWnd();
	}
}
