/*
 * Drives a single row in the email list. initItem copies the email's ID and state, shows the
 * unread markers, formats the send and expiry times, sets the title and shows the row. Clicking
 * the read button marks the email read here, tells the manager and calls the selection action with
 * the ID. The grid calls setEmailReadShow and selectShowDeal to update rows from outside.
 */
using UnityEngine;
using GarvaFen;
 
 
public class WCGGGUIWndEmailItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoEmailItem>
{
	private long _m_lEmailID;
	private WCGEmailState _m_eEmailStaet;
	private System.Action<long> _m_aSelectShowAction;

	public WCGGGUIWndEmailItem(WCGGGUIMonoEmailItem _wnd) : base(_wnd)
	{
	}
	public long EmailID 
	{
		get
		{
			return _m_lEmailID;
		}
	}
	public System.Action<long> SelectShowAction
	{
		get
		{
			return _m_aSelectShowAction;
		}
		set
		{
			_m_aSelectShowAction=value;
		}
	}
	protected override void _onShowWnd()
	{
	}
	protected override void _onHideWnd()
	{
	}
	protected override void _onReset()
	{
		// The selection action is cleared on reset and discard so no old handler fires. The grid
		// attaches a new one in addEmailItem.
		_m_aSelectShowAction=null;
	}
	protected override void _onDiscard()
	{
		_m_aSelectShowAction=null;
	}
	protected override void _onWndInitDone()
	{
		if (null == wnd)
		{
			return;
		}	
		ALUGUICommon.combineBtnClick(wnd.readEmailBtn, setEmailRead);
		_m_aSelectShowAction=null;
	}
	public void initItem(LANRARIAEmailInfo _emailInfo)
	{
		if (wnd == null ||_emailInfo == null)
		{
			return;
		}
		_m_eEmailStaet=_emailInfo.EmailState;
		_m_lEmailID=  _emailInfo.EmailID;
		// The unread markers are shown only when the state is UNREAD.
		_chgReadView(_m_eEmailStaet==WCGEmailState.UNREAD);
        // Send and expiry times are in seconds; they are multiplied by 1000 to get milliseconds
        // for LANRARIATimeUtil.FromUTC, e.g. 1700000000 → 1700000000000.
        ALUGUICommon.setLabelTxt(wnd.emailSendTimeText, LANRARIATimeUtil.FromUTC(_emailInfo.EmailSendTime * 1000L).ToString());
        ALUGUICommon.setLabelTxt(wnd.emailInvalidTimeText, LANRARIATimeUtil.FromUTC(_emailInfo.EmailInvalidTime * 1000L).ToString());
		// When needTranslation says so, the title is looked up as a language key; otherwise the
		// raw title is shown.
		ALUGUICommon.setLabelTxt(wnd.emailTitleText,WCGSingleton<WCGCharacterDetermineMgr>.instance.needTranslation(_emailInfo.EmailTitle) ? WCGSingleton<WCGTextTranslate>.instance.getLanguage(_emailInfo.EmailTitle) : _emailInfo.EmailTitle );
		showWnd ();
	}
	public void setEmailRead(GameObject go)
	{
		// The local state is set before the manager and the selection handler are called with the
		// stored ID.
		_m_eEmailStaet = WCGEmailState.READ;
		WCGSingleton<LANRARIAEmailMgr>.instance.readEmail (_m_lEmailID);
		if (_m_aSelectShowAction != null)
		{
			_m_aSelectShowAction (_m_lEmailID);
		}
	}
	public void setEmailReadShow()
	{
		_chgReadView (false);
	}
	private void _chgReadView(bool _read)
	{
		if (wnd == null ||wnd.unReadGoList==null)
		{
			return;
		}
		for (int i = 0; i < wnd.unReadGoList.Count; i++) 
		{
			ALUGUICommon.setGameObjEnable (wnd.unReadGoList [i], _read);
		}
	}
	public void selectShowDeal(long _emailID)
	{
		if (wnd == null)
		{
			return;
		}
		// The highlight is on only when the given ID equals this row's ID.
		ALUGUICommon.setGameObjEnable(wnd.selectShowList,_emailID==_m_lEmailID);
	}


}
