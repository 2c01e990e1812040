/*
 * Shows one reward entry by handing its ItemShowData to a common item widget and toggles a
 * received mark on top of it. The widget is built in _onWndInitDone only when the mono has one.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 
/// 任务奖励物品界面
/// 
/// Time: 2014-03-25 12:25
/// 
/// </summary>
public class WCGGGUIWndTaskRewardItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTaskRewardItem>
{
	private WCGGGUIWndCommonItem _m_wItemWnd;

	public WCGGGUIWndTaskRewardItem(WCGGGUIMonoTaskRewardItem _wnd) : base(_wnd)
	{

	}

	// =========================================================================================================
	// ABasicWnd 重载方法
	// =========================================================================================================
	protected override void _onShowWnd()
	{
		if (this._m_wItemWnd != null)
		{
			this._m_wItemWnd.showWnd();
		}
	}

	protected override void _onHideWnd()
	{

	}

	protected override void _onReset()
	{
		if (this._m_wItemWnd != null)
		{
			this._m_wItemWnd.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		if (this._m_wItemWnd != null)
		{
			this._m_wItemWnd.discard();
		}
		this._m_wItemWnd = null;
	}

	protected override void _onWndInitDone()
	{
		if (null == this.wnd)
		{
			return;
		}

		if (null != this.wnd.monoItem)
		{
			this._m_wItemWnd = new WCGGGUIWndCommonItem(this.wnd.monoItem);
		}
	}

	// =========================================================================================================
	// 对外方法
	// =========================================================================================================
	public void setTaskRewardItem(ItemShowData _data)
	{
		// Without an item widget, the data is ignored.
		if (this._m_wItemWnd != null)
		{
			this._m_wItemWnd.setItem(_data, true);
		}
	}

	public void showReceivedMark(bool _show)
	{
		// WCGGGUIWndTaskRewardGrid calls this for every shown row, with one flag for the whole
		// list.
		ALUGUICommon.setGameObjEnable(this.wnd.receivedGoMark, _show);
	}
}
