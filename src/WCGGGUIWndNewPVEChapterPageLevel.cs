//------------------------------------------------------------------------------
//	此代码标记为自动生成，重新生成此代码将丢失对此文件的手动更改。
//	生成时间 : 2015/2/11 17:40:56
//------------------------------------------------------------------------------

using System;
using UnityEngine;


#region NewPVEChapterPageLevel
/// <summary>
/// One level node on the chapter map. It binds a level info, positions itself, and shows the name.
/// It then shows the lock, or a cleared or not-cleared marker together with the stars. Clicks go
/// out through clickDelegate, which the grid sets.
/// </summary>
public class WCGGGUIWndNewPVEChapterPageLevel : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoNewPVEChapterPageLevel>
{
	#region field define
	public Action<WCGGGUIWndNewPVEChapterPageLevel>		clickDelegate;					//点击关卡
	public WCGPVELevelInfo 								levelInfo;						//关卡信息
	#endregion

	#region construction
	public WCGGGUIWndNewPVEChapterPageLevel( WCGGGUIMonoNewPVEChapterPageLevel _wnd) : base( _wnd ) {

	}
	#endregion
	
	#region override
	
	/// <summary>
	/// 销毁
	/// </summary>
	protected override void _onDiscard () {
		this.clickDelegate = null;
		this.levelInfo = null;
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

		setToggleState(false);
		// The click is wired once here. The level bound to the node can change later through init
		// without rewiring.
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.clickBtn, _onClickItem);
	}
	#endregion
	
	
	#region actions
	public void init(WCGPVELevelInfo _levelInfo)
	{
		if (_levelInfo == null)return;

		levelInfo = _levelInfo;
		
		// Item windows are reused across chapters, so any old selection highlight is cleared on
		// rebind.
		setToggleState(false);
		_hideGO();
		_setItemPos();
		GarvaFen.ALUGUICommon.setLabelTxt(wnd.levelName,_levelInfo.levelName);
		// A locked level stops after showing the lock, so stars and clear markers stay hidden from
		// _hideGO.
		if(_setIsLock()){return;}
		_setIsClearance();
		_setStarNum();
	}

	public void refresh()
	{
		if (levelInfo == null)return;
		
		// As in init, all state objects are hidden first, and a locked level shows only the lock.
		_hideGO();
		if(_setIsLock()){return;}
		_setIsClearance();
		_setStarNum();
	}
	#endregion
	
	
	#region private method
	/// <summary>
	/// Enables the lock object only for the LOCK state. It returns the same test so that callers
	/// can skip the remaining indicators.
	/// </summary>
	private bool _setIsLock()
	{
		GarvaFen.ALUGUICommon.setGameObjEnable(wnd.lockGO,levelInfo.state == WCGPVEFightLevelState.LOCK);
		return levelInfo.state == WCGPVEFightLevelState.LOCK;
	}
	

	/// <summary>
	/// Enables the first starNum star objects and disables the rest. Example: with starNum 2 and 3
	/// star objects, 0 and 1 are enabled and 2 is disabled. If starNum exceeds the list, the first
	/// loop returns once every star is enabled.
	/// </summary>
	private void _setStarNum()
	{
		if (wnd.starGO == null)return;
		
		int _num = levelInfo.starNum;
		for (int _i = 0;_i < _num;_i++)
		{
			if (_i >= wnd.starGO.Count)return;
			
			GarvaFen.ALUGUICommon.setGameObjEnable(wnd.starGO[_i],true);
		}
		
		for (int _j = _num;_j < wnd.starGO.Count;_j++)
		{
			GarvaFen.ALUGUICommon.setGameObjDisable(wnd.starGO[_j] );
		}
	}
	

	private void _setItemPos()
	{
		GarvaFen.ALUGUICommon.setUIPos(this.getGameObj(),levelInfo.uiPos);
	}

	private void _setIsClearance()
	{
		// Locked levels have already returned before this point, so any state other than PASS here
		// gets the unlocked but not cleared marker.
		if (levelInfo.state == WCGPVEFightLevelState.PASS)
		{
			GarvaFen.ALUGUICommon.setGameObjEnable(wnd.clearanceGO,true);
		}
		else
		{
			GarvaFen.ALUGUICommon.setGameObjEnable(wnd.unlockButNotClearanceGO,true);
		}
	}

	private void _hideGO()
	{
		GarvaFen.ALUGUICommon.setGameObjEnable(wnd.starGO,false);
		GarvaFen.ALUGUICommon.setGameObjEnable(wnd.lockGO,false);
		GarvaFen.ALUGUICommon.setGameObjEnable(wnd.clearanceGO,false);
		GarvaFen.ALUGUICommon.setGameObjEnable(wnd.unlockButNotClearanceGO,false);
	}
	#endregion

	#region action delegate
	private void _onClickItem(GameObject _btn)
	{
		// Clicks before any level is bound are ignored.
		if (levelInfo == null )return;

		if (clickDelegate != null)
		{
			clickDelegate(this);
		}
	}

	public void setToggleState(bool _isSelected)
	{
		GarvaFen.ALUGUICommon.setGameObjEnable(wnd.selectedGO,_isSelected);
	}

	#endregion
}
#endregion
