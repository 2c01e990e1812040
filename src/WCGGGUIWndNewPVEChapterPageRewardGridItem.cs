/*
 * One star reward tier: a title label plus a task reward grid filled with the tier's items. The
 * flag passed to the grid is false here, while the level details window sets it from the level's
 * passed state.
 */
using GarvaFen;

public class WCGGGUIWndNewPVEChapterPageRewardGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoNewPVEChapterPageRewardGridItem>
{
	WCGGGUIWndTaskRewardGrid	_m_wUniformGrid;

	public WCGGGUIWndNewPVEChapterPageRewardGridItem( WCGGGUIMonoNewPVEChapterPageRewardGridItem _wnd ) : base( _wnd ){}

	#region override
	
	/// <summary>
	/// 销毁
	/// </summary>
	protected override void _onDiscard () {
		if (_m_wUniformGrid != null)
		{
			_m_wUniformGrid.discard();
			_m_wUniformGrid = null;
		}
	}
	
	/// <summary>
	/// 隐藏子wnd
	/// </summary>
	protected override void _onHideWnd () {	
		
	}
	
	/// <summary>
	/// 重置
	/// </summary>
	protected override void _onReset () {	
		
	}
	
	/// <summary>
	/// 显示子wnd
	/// </summary>
	protected override void _onShowWnd () {	
		
	}
	
	/// <summary>
	/// Wnd的初始化                                                                   
	/// </summary>
	protected override void _onWndInitDone () {	
		
		if (wnd == null)return;
		
		if (wnd.uniformGridMono != null)
		{
			// The reward grid wrapper exists only when the mono provides one, and setItem checks
			// for that.
			_m_wUniformGrid = new WCGGGUIWndTaskRewardGrid(wnd.uniformGridMono);
		}
	}
	#endregion


	#region action
	public void setItem(PVEChapterStarRewardInfo _info)
	{
		// _info and its itemList are used with no null check, so callers must pass a filled tier.
		ALUGUICommon.setLabelTxt(wnd.title,_info.title);

		if (_m_wUniformGrid != null)
		{
			_m_wUniformGrid.setItemList(false, _info.itemList.ToArray());
		}

	}
	#endregion
}
