/*
 * Shows the detail panel for an email with rewards. init stores the ID, switches the claimed and
 * unclaimed groups and fills the title, body and reward grid, then shows the panel. Confirm only
 * asks the manager for the reward. The panel changes when the manager's reward event calls
 * changeState with a matching ID. The remove event hides the panel, and both subscriptions are
 * made when init is done and dropped on discard.
 */
using UnityEngine;
using GarvaFen;
 
 
public class WCGGGUIWndRewardEmailDetail : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoRewardEmailDetail>
{
	private long _m_lEmailID;
	private WCGGGUIWndCommonItemGrid _m_wEmailRewardGrid;
	public WCGGGUIWndRewardEmailDetail(WCGGGUIMonoRewardEmailDetail _wnd): base(_wnd) 
	{
	}
	
	protected override void _onShowWnd()
	{}
	protected override void _onHideWnd()
	{}
	protected override void _onReset()
	{
		if (_m_wEmailRewardGrid != null)
		{
			_m_wEmailRewardGrid.resetWnd ();
		}
	}
	protected override void _onDiscard()
	{
		if (_m_wEmailRewardGrid != null)
		{
			_m_wEmailRewardGrid.discard ();
		}
		_m_wEmailRewardGrid = null;
		WCGSingleton<LANRARIAEmailMgr>.instance.EmailRewardGetAction -=  changeState;
		WCGSingleton<LANRARIAEmailMgr>.instance.RemoveEmailAction -=_EmailRemove;
	}
	protected override void _onWndInitDone()
	{
		if (null == wnd)
		{
			return;
		}
		ALUGUICommon.combineBtnClick (wnd.closeBtn,_onCloseBtnClick);
		ALUGUICommon.combineBtnClick (wnd.ConfirmBtn, _onComfirmBtnClick);
		if (null != wnd.emailRewardItemMono)
		{
			_m_wEmailRewardGrid=new WCGGGUIWndCommonItemGrid(wnd.emailRewardItemMono);
		}
		WCGSingleton<LANRARIAEmailMgr>.instance.EmailRewardGetAction +=  changeState;
		WCGSingleton<LANRARIAEmailMgr>.instance.RemoveEmailAction +=_EmailRemove;
	}
	private void _EmailRemove(long _emailId)
	{
		if(_emailId==_m_lEmailID)
		{
			hideWnd();
		}
	}
	private void _onComfirmBtnClick(GameObject go)
	{
       // This only sends the request; the claimed view is switched later through changeState.
       WCGSingleton<LANRARIAEmailMgr>.instance.getReward(_m_lEmailID);
	}
	
	private void _onCloseBtnClick(GameObject go)
	{
		hideWnd();
	}
	public bool init(LANRARIAEmailInfo _emailInfo)
	{
		if(wnd==null||_emailInfo==null) 
		{return false;}
		_m_lEmailID = _emailInfo.EmailID;
		_changeGoListShow(_emailInfo.EmailRewardGet);
        ALUGUICommon.setLabelTxt(wnd.titleText, WCGSingleton<WCGCharacterDetermineMgr>.instance.needTranslation(_emailInfo.EmailTitle) ? WCGSingleton<WCGTextTranslate>.instance.getLanguage(_emailInfo.EmailTitle) : _emailInfo.EmailTitle);
        string _m_sInfo = null;
        // The body is translated with its arguments when needed. Otherwise the key is used as the
        // format string if it is non-empty, and a null label is set when it is empty.
        if (WCGSingleton<WCGCharacterDetermineMgr>.instance.needTranslation(_emailInfo.EmailInfoKey))
        {
            _m_sInfo = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_emailInfo.EmailInfoKey, _emailInfo.KeyFormatInfo);
        }
        else if (!string.IsNullOrEmpty(_emailInfo.EmailInfoKey))
        {
            _m_sInfo = string.Format(_emailInfo.EmailInfoKey, _emailInfo.KeyFormatInfo);
        }
        ALUGUICommon.setLabelTxt(wnd.emailInfoText, _m_sInfo);
        if (_m_wEmailRewardGrid != null)
		{
            _m_wEmailRewardGrid.setItemList(true, showWnd, _emailInfo.UniformIDS.ToArray());
		}
		showWnd();
		return true;
	}
	public void changeState(LANRARIAEmailInfo _emailInfo)
	{
		// Events are ignored while the panel is hidden. init reads EmailRewardGet again on the
		// next open, so the state still shows correctly.
		if (!isShow || wnd==null)
		{
			return;
		}
		if(_emailInfo==null)
		{return;}
		// Reward events for other emails are ignored.
		if(_emailInfo.EmailID==_m_lEmailID)
		{
			_changeGoListShow (_emailInfo.EmailRewardGet);
		}
	}
	private  void _changeGoListShow(bool _isRewardBeGet)
	{
		if(wnd==null)
		{return;}
		// Both lists must exist; if either is null, neither group is changed.
		if(wnd.rewardGetGoList==null||wnd.rewardNotGeGoList==null)
		{return;}
		for (int i = 0; i < wnd.rewardGetGoList.Count; i++)
		{
			// Claimed objects show when the reward has been taken, and the unclaimed ones show
			// otherwise, so exactly one group is visible.
			ALUGUICommon.setGameObjEnable(wnd.rewardGetGoList[i],_isRewardBeGet);
		}
		for (int i = 0; i < wnd.rewardNotGeGoList.Count; i++)
		{
			ALUGUICommon.setGameObjEnable(wnd.rewardNotGeGoList[i],!_isRewardBeGet);
		}
	}

}
