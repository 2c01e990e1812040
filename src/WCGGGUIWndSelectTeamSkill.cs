/*
 * Singleton popup for choosing which team skills are in use. It builds a
 * WCGGGUIWndSelectTeamSkillGrid on init and refreshes it on each show. Use clicks from grid items
 * come back here and toggle the skill in the list owned by WCGGGUIWndTeamSkillBar, capped by
 * wnd.selectTeamSkillMax. Closing hides the popup and then calls UseTeamSkillDelegate so the
 * caller can redraw.
 */
using UnityEngine;

public class WCGGGUIWndSelectTeamSkill : _AWCGGGUIBasicWnd <WCGGGUIMonoSelectTeamSkill>
{
	private static WCGGGUIWndSelectTeamSkill _g_instance;

	System.Action<WCGGGUIWndSelectTeamSkill> _m_aUseTeamSkillDelegate;

	private WCGGGUIWndSelectTeamSkillGrid _m_wSelectTeamSkillGrid;

	#region implement
	public WCGGGUIWndSelectTeamSkill():base(GarvaFen.EALUIWndLayer.NORMAL)
	{

	}

	/// <summary>
	/// Created on first access; _onDiscard does not clear it, so the same object is reused
	/// afterwards.
	/// </summary>
	public static WCGGGUIWndSelectTeamSkill instance
	{
		get
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGGUIWndSelectTeamSkill();
			}
			return _g_instance;
		}
	}

	public System.Action<WCGGGUIWndSelectTeamSkill> UseTeamSkillDelegate
	{
		get
		{
			return _m_aUseTeamSkillDelegate;
		}
		set
		{
			_m_aUseTeamSkillDelegate = value;
		}
	}

	protected override GarvaFen.ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}
	
	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoSelectTeamSkill.assetPath;
		}
	}
	
	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoSelectTeamSkill.objName;
		}
	}

	protected override void _onWndInitDone ()
	{
		if(null == wnd)
		{
			return;
		}
		_m_wSelectTeamSkillGrid = new WCGGGUIWndSelectTeamSkillGrid(wnd.teamSkillGrid);
		_m_wSelectTeamSkillGrid.ClickUseTeamSkillDelegate = _onClickUseTeamSkill;
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose,_onClickBack);
	}

	protected override void _onReset ()
	{
		if(_m_wSelectTeamSkillGrid != null)
		{
			_m_wSelectTeamSkillGrid.resetWnd();
		}
	}

	/// <summary>
	/// Rereads both skill lists from the bar every time the popup opens, so changes made elsewhere
	/// appear.
	/// </summary>
	protected override void _onShowWnd ()
	{
		if(_m_wSelectTeamSkillGrid != null)
		{
			_m_wSelectTeamSkillGrid.showWnd();
			_m_wSelectTeamSkillGrid.refreTeamSkillGrid();
		}
	}
	protected override void _onDiscard ()
	{
		if(_m_wSelectTeamSkillGrid != null)
		{
			_m_wSelectTeamSkillGrid.discard();
		}
		_m_wSelectTeamSkillGrid = null;
		_m_aUseTeamSkillDelegate = null;
	}
	protected override void _onHideWnd ()
	{
	}
	#endregion
	/// <summary>
	/// Hides first, then notifies; the delegate set by the bar redraws its icons from the updated
	/// list.
	/// </summary>
	private void _onClickBack(GameObject _go)
	{
		hideWnd();
		if(_m_aUseTeamSkillDelegate != null)
		{
			_m_aUseTeamSkillDelegate(this);
		}
	}
	private void _onClickUseTeamSkill(WCGGGUIWndTeamSkillItem _item)
	{
		// This is the bar's own list object, so the Add and Remove below change the bar's
		// selection directly.
		System.Collections.Generic.List<TeamSkillObj> _skillObjlist = WCGGGUIWndTeamSkillBar.instance.getUseTeamSkillObjList();
		if(_skillObjlist == null || _item == null || null == wnd)
		{
			return;
		}
		if(_skillObjlist.Contains(_item.getTeamSkillObj()))
		{	//如果当前选择中包含该技能，则取消该技能的选中状态
			_item.setUseTeamSkill(false);
			_skillObjlist.Remove(_item.getTeamSkillObj());
		}
		else
		{//如果当前未选中该技能，则判断当前所选中的技能数量，如果未及上限，则可以选中当前技能
			// Example: with a maximum of 3 and 3 skills already selected, a fourth click only logs
			// and nothing changes.
			if(_skillObjlist.Count < wnd.selectTeamSkillMax)
			{
				_item.setUseTeamSkill(true);
				_skillObjlist.Add(_item.getTeamSkillObj());
			}
			else
			{
				Debug.Log("无法选择该技能");
			}
		}
	}
}
