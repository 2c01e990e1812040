/*
 * Grid inside the skill selection popup that lists every team skill. refreTeamSkillGrid takes both
 * lists from WCGGGUIWndTeamSkillBar and sets the item count. _createItemWnd wires each new item,
 * and _refreshItemwnd fills one item by its index. Detail clicks open WCGGGUIWndTeamSkillDetails,
 * and use clicks are passed up through ClickUseTeamSkillDelegate.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndSelectTeamSkillGrid : _AWCGGGUIBasicGridSubWnd <WCGGGUIMonoTeamSkillItem, WCGGGUIMonoSelectTeamSkillGrid,WCGGGUIWndTeamSkillItem>
{
	/// <summary>
	/// Both lists are the bar's own list objects, not copies, and are fetched again on each
	/// refreTeamSkillGrid.
	/// </summary>
	System.Collections.Generic.List<TeamSkillObj> _m_lTeamSkillObjList;

	System.Collections.Generic.List<TeamSkillObj> _m_lUseTeamSkillObjList;

	private System.Action<WCGGGUIWndTeamSkillItem> _m_aClickUseTeamSkillDelegate;

	public  WCGGGUIWndSelectTeamSkillGrid(WCGGGUIMonoSelectTeamSkillGrid _wnd) : base(_wnd)
	{
	}

	public System.Action<WCGGGUIWndTeamSkillItem> ClickUseTeamSkillDelegate
	{
		get
		{
			return _m_aClickUseTeamSkillDelegate;
		}
		set
		{
			_m_aClickUseTeamSkillDelegate = value;
		}
	}
	#region implement

	protected override void _onWndInitDone (){
	}
	
	protected override void _onReset (){
	}
	
	protected override void _onShowWnd (){
	}
	

	protected override void _onDiscard (){
		_m_aClickUseTeamSkillDelegate = null;
	}
	
	protected override void _onHideWnd (){
	}
	#endregion
	/// <summary>
	/// Every item gets both handlers once at creation, so later refreshes only change its data.
	/// </summary>
	protected override WCGGGUIWndTeamSkillItem _createItemWnd(WCGGGUIMonoTeamSkillItem _itemMono)
	{
		WCGGGUIWndTeamSkillItem _witem = new WCGGGUIWndTeamSkillItem(_itemMono);
		_witem.ClickItemDetDelegate += _onClickTeamSkillDetails;
		_witem.ClickUseItemDelegate += _onClickUseTeamSkill;
		return _witem;
	}
	
	/// <summary>
	/// Indices past the list end, missing lists and null entries leave the item untouched.
	/// Otherwise the highlight reflects whether the skill is in the use list.
	/// </summary>
	protected override void _refreshItemwnd(WCGGGUIWndTeamSkillItem _itemMono,int _itemIdx)
	{
		if(_itemMono == null || _m_lTeamSkillObjList == null || _itemIdx >= _m_lTeamSkillObjList.Count || _m_lUseTeamSkillObjList == null)
		{
			return;
		}
		TeamSkillObj _skillObj = _m_lTeamSkillObjList[_itemIdx];
		if(_skillObj == null)
		{
			return;
		}
		_itemMono.initItem(_skillObj);
		if(_m_lUseTeamSkillObjList.Contains(_skillObj))
		{
			_itemMono.setUseTeamSkill(true);
		}
		else
		{
			_itemMono.setUseTeamSkill(false);
		}
	}

	private void _onClickTeamSkillDetails(WCGGGUIWndTeamSkillItem _item)
	{
		WCGGGUIWndTeamSkillDetails.instance.showWnd();
		WCGGGUIWndTeamSkillDetails.instance.initTeamSkillData(_item.getTeamSkillObj());
	}

	/// <summary>
	/// Does nothing when no owner delegate is set.
	/// </summary>
	private void _onClickUseTeamSkill(WCGGGUIWndTeamSkillItem _item)
	{
		if(_m_aClickUseTeamSkillDelegate != null)
		{
			_m_aClickUseTeamSkillDelegate(_item);
		}
	}

	/// <summary>
	/// A null skill list yields zero items; otherwise there is one item per skill.
	/// </summary>
	public void refreTeamSkillGrid()
	{
		_m_lTeamSkillObjList = WCGGGUIWndTeamSkillBar.instance.getAllTeamSkillObjList();
		_m_lUseTeamSkillObjList = WCGGGUIWndTeamSkillBar.instance.getUseTeamSkillObjList();
		if(_m_lTeamSkillObjList == null)
		{
			setItemCount(0);
			return;
		}
		if(_m_lTeamSkillObjList != null)
		{
			setItemCount(_m_lTeamSkillObjList.Count);
		}
	}
}
