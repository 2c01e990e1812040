/*
 * Shows a reward panel that wraps an item grid; its confirm button hides it. initItem fills the
 * grid from the email's UniformIDS and hands showWnd to the grid as its callback. It returns early
 * when the email is null or there is no grid.
 */
using UnityEngine;
using GarvaFen;
 
 
 
public class WCGGGUIWndRewardItemEmailAccessWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoRewardItemEmailAccess>
{
	private WCGGGUIWndCommonItemGrid _m_wEmailRewardGrid;
	public WCGGGUIWndRewardItemEmailAccessWnd(WCGGGUIMonoRewardItemEmailAccess _wnd): base(_wnd) 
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
	}
	protected override void _onWndInitDone()
	{
		if (null == wnd)
		{
			return;
		}
		if (null != wnd.emailRewardItemMono)
		{
			_m_wEmailRewardGrid=new WCGGGUIWndCommonItemGrid(wnd.emailRewardItemMono);
		}
		ALUGUICommon.combineBtnClick (wnd.comfirmBtn,_onComfirmBtnClick);
	}
	private void _onComfirmBtnClick(GameObject go)
	{
	  hideWnd();
	}
	
	private void initItem(LANRARIAEmailInfo _emailInfo)
	{
		if(_emailInfo==null)
		{
			return;
		}
		// The grid is created only when the mono has emailRewardItemMono; without it nothing is
		// filled.
		if (_m_wEmailRewardGrid == null)
		{
			return;
		}
		_m_wEmailRewardGrid.setItemList (false, showWnd, _emailInfo.UniformIDS.ToArray());
	}
	
}
