/*
 * Backs a grid of selectable item names. The grid creates one item wrapper per item prefab. It
 * keeps a reference to the parent select control. That parent supplies both the padding count and
 * the names. Each refresh shrinks the padding slots at both ends to zero scale and labels the
 * middle slots.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// WndCommon
/// 战斗选择切换组件载体Grid
/// </summary>
public class WCGGGUIWndCommonSelectItemGrid : _AWCGGGUIBasicGridSubWnd<
									WCGGGUIMonoCommonSelectItemGridItem,
									WCGGGUIMonoCommonSelectItemGrid,
									WCGGGUIWndCommonSelectItemGridItem>
{

	/// <summary>
	/// Parent select control. It supplies elseSelectItemCount (the padding slots at each end) and
	/// the item names by index. When null, refresh does nothing.
	/// </summary>
	private _AWCGGGUIWndCommonSelectItem	_m_siSelectItemWnd		= null;
	
	
	public WCGGGUIWndCommonSelectItemGrid(_AWCGGGUIWndCommonSelectItem _parentWnd, 
									WCGGGUIMonoCommonSelectItemGrid _wnd) : base (_wnd)
	{
		_m_siSelectItemWnd	= _parentWnd;
	}
	
	/// <summary>
	/// Each item wrapper gets this grid as its owner.
	/// </summary>
	protected override WCGGGUIWndCommonSelectItemGridItem _createItemWnd (WCGGGUIMonoCommonSelectItemGridItem _itemMono)
	{
		WCGGGUIWndCommonSelectItemGridItem _itemWnd = new WCGGGUIWndCommonSelectItemGridItem(this, _itemMono);
		return _itemWnd;
	}
	
	protected override void _onDiscard ()
	{}
	
	protected override void _onHideWnd ()
	{}
	
	protected override void _onReset ()
	{}
	
	protected override void _onShowWnd ()
	{}
	
	protected override void _onWndInitDone ()
	{}
	
	protected override void _refreshItemwnd (WCGGGUIWndCommonSelectItemGridItem _itemMono, int _itemIdx)
	{
		if(null == _itemMono || null == _m_siSelectItemWnd)
			return;
		
		// Hides padding slots at both ends. Example: elseSelectItemCount 2 and totalCount 10.
		// Indices 0 and 1 fail the first test. Indices 8 and 9 satisfy 10 - idx <= 2. Those four
		// are scaled to 0. Indices 2 to 7 stay visible.
		if(_itemIdx < _m_siSelectItemWnd.wnd.elseSelectItemCount || 
			totalCount - _itemIdx <= _m_siSelectItemWnd.wnd.elseSelectItemCount)
		{
			ALUGUICommon.setUIObjScale(_itemMono.wnd, 0f);
			return;
		}
		else
			ALUGUICommon.setUIObjScale(_itemMono.wnd, 1f);

		// Shifts the slot index past the leading padding. With a padding of 2, slot 2 shows name 0
		// and slot 7 shows name 5.
		_itemMono.setText(_m_siSelectItemWnd.getItemName(_itemIdx - _m_siSelectItemWnd.wnd.elseSelectItemCount));
	}
}


/// <summary>
/// WndCommon
/// 战斗选择切换组件载体GridItem
/// </summary>
public class WCGGGUIWndCommonSelectItemGridItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoCommonSelectItemGridItem>
{
	public WCGGGUIWndCommonSelectItemGridItem(WCGGGUIWndCommonSelectItemGrid _gridWnd, 
											  WCGGGUIMonoCommonSelectItemGridItem _wnd) : base(_wnd){}
	
	protected override void _onShowWnd ()
	{}
	
	protected override void _onHideWnd ()
	{}
	
	protected override void _onReset ()
	{}
	
	protected override void _onDiscard ()
	{}
    
	protected override void _onWndInitDone ()
	{}
	
	/// <summary>
	/// Leaves the label untouched when the item prefab is gone.
	/// </summary>
	public void setText(string _text)
	{
		if(null == wnd)
			return;
		ALUGUICommon.setLabelTxt(wnd.itemName, _text);
	}
}
