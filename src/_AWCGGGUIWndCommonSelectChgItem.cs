/*
 * Abstract base for a change-button control. Subclasses supply the label text and the selection
 * step. Each click runs the selection step first and then redraws the label. Showing the control
 * also redraws the label.
 */
using UnityEngine;
using GarvaFen;


/// <summary>
/// WndCommon
/// 战斗选择切换组件基础类
/// </summary>
public abstract class _AWCGGGUIWndCommonSelectChgItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonSelectChgItem>
{
	public _AWCGGGUIWndCommonSelectChgItem(WCGGGUIMonoCommonSelectChgItem _wnd) : base(_wnd){}
	
	protected override void _onShowWnd ()
	{
		_showTxtShow();
	}
	
	protected override void _onHideWnd ()
	{}
	
	protected override void _onReset ()
	{}
	
	protected override void _onDiscard ()
	{}

	protected override void _onWndInitDone ()
	{
		if(null == wnd) return;
		
		ALUGUICommon.combineBtnClick(wnd.changeBtn, _onClickChgBtn);
	}
	
	
	public abstract string _getText();
	protected abstract void _onSelectItem();
	
	protected void _showTxtShow()
	{
		ALUGUICommon.setLabelTxt(wnd.textShow, _getText());
	}
	
	private void _onClickChgBtn(GameObject _go)
	{
		_onSelectItem();
		_showTxtShow();
	}
	
	/// <summary>
	/// Enables or disables the change button object. Nothing happens when no prefab is bound.
	/// </summary>
	public void setButtonEnable(bool _isEnable)
	{
		if(null != wnd)
			ALUGUICommon.setGameObjEnable(wnd.changeBtn, _isEnable);
	}
}
