using UnityEngine;
using System;

public class WCGGGUIWndTeamConfigItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoTeamConfigItem>
{
	private Action<WCGTeamConfigRefObj> _m_dClickDelegate;
	private WCGTeamConfigRefObj _m_dTeamConfigRef;

	public WCGGGUIWndTeamConfigItem(WCGGGUIMonoTeamConfigItem _wnd)
		: base(_wnd)
	{
		// The click handler is assigned through the setter and is replaced, not combined, when
		// set.
		_m_dClickDelegate = null;
	}

	/// <summary>
	/// 点击委托属性
	/// </summary>
	/// <value>The click delegate.</value>
	public Action<WCGTeamConfigRefObj> clickDelegate
	{
		get {return _m_dClickDelegate; }
		set {_m_dClickDelegate = value; }
	}

	#region abstract method implements
	/// <summary>
	/// 显示时调用
	/// 由上函数showWnd()自动调用
	/// </summary>
	protected override void _onShowWnd ()
	{ }
	/// <summary>
	/// 隐藏时调用
	/// 由上函数hideWnd()自动调用
	/// </summary>
	protected override void _onHideWnd ()
	{ }
	/// <summary>
	/// 重置
	/// 主要指其子控件的重置，目前好像没用到
	/// 由上函数resetWnd()自动调用
	/// </summary>
	protected override void _onReset ()
	{ }
	/// <summary>
	/// 销毁
	/// 主要指其子控件的销毁
	/// 由上函数discard()自动调用
	/// </summary>
	protected override void _onDiscard ()
	{ }

	/// <summary>
	/// mono属性赋值完成时
	/// 由gui队列控制器建立或初始化时调用一次，标志着整个wnd建立完成
	/// </summary>
	protected override void _onWndInitDone ()
	{
		if (null == wnd)
			return;

		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
		
	}
	#endregion
	#region public method
	/// <summary>
	/// 设置Item相关属性
	/// </summary>
	/// <param name="_teamConfigRef">_team config reference.</param>
	/// <param name="_raceUnlcokedCardNum">_race unlcoked card number.</param>
	public void setItem(WCGTeamConfigRefObj _teamConfigRef,
	                    int _raceUnlcokedCardNum)
	{
		if (_teamConfigRef == null)
			return ;
		
		_m_dTeamConfigRef = _teamConfigRef;

		if(wnd != null)
		{
			// 设置名字
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.descText,
			                                         WCGSingleton<WCGTextTranslate>.instance.getLanguage(
				                                         _teamConfigRef.name)
				                                     );
		}

   		// The button is grayed when the unlocked count is zero or below; it still raises clicks,
   		// and the grid checks the count.
   		_setItemBtn(_raceUnlcokedCardNum <= 0);
	}
	#endregion
	#region private method
	/// <summary>
	/// 设置界面
	/// </summary>
	/// <param name="_isGrayBtn">If set to <c>true</c> is gray button.</param>
	private void _setItemBtn(bool _isGrayBtn)
	{
		// Returns before reading the grid list's count only for a null list; a missing wnd is not
		// checked here.
		if (wnd.grayGoList == null || wnd.grayGoList.Count == 0)
			return ;

		for (int i=0; i<wnd.grayGoList.Count; ++i) {

			if (_isGrayBtn) {
				WCGGameCommonInfo.grayImage(wnd.grayGoList[i]);
			} else {
				WCGGameCommonInfo.disgrayImage(wnd.grayGoList[i]);
			}
		}

		
	}
	#endregion
	#region event handle
	private void _onClickSelectButton(GameObject _go)
    {
		// Sends the reference stored by the last setItem, which stays null if setItem was never
		// called with a reference.
		if (_m_dClickDelegate != null)
			_m_dClickDelegate(_m_dTeamConfigRef);
    }
	#endregion
}
