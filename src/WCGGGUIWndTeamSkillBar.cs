/*
 * Singleton window that shows the team skills currently in use as a row of icons. It owns two
 * lists, all skills and skills in use, which the load methods fill. It hands them out by reference
 * to the selection popup, which edits the in-use list directly. The switch button opens
 * WCGGGUIWndSelectTeamSkill and registers _onClickBackSelectTeamSkill, so closing that popup
 * redraws the icons through refreshLastTimeTeamSkill.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndTeamSkillBar : _AWCGGGUIBasicWnd<WCGGGUIMonoTeamSkillBar>
{
	private static WCGGGUIWndTeamSkillBar _g_instance;
	
	/// <summary>
	/// Holds one sprite wrapper per slot in wnd.teamSkillIconList, in the same order, built in
	/// _onWndInitDone.
	/// </summary>
	System.Collections.Generic.List<WCGGuiWndSprite> _m_lTeamSkillIconList;
	
	System.Collections.Generic.List<TeamSkillObj> _m_lTeamSkillObjList;
	
	System.Collections.Generic.List<TeamSkillObj> _m_lUseTeamSkillObjList;

	public WCGGGUIWndTeamSkillBar () : base(GarvaFen.EALUIWndLayer.NORMAL)
	{
	}

	public static WCGGGUIWndTeamSkillBar instance
	{
		get
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGGUIWndTeamSkillBar();
			}
			return _g_instance;
		}
	}
	#region implement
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
			return WCGGGUIMonoTeamSkillBar.assetPath;
		}
	}
	
	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoTeamSkillBar.objName;
		}
	}


	/// <summary>
	/// Discard frees every sprite and drops the lists, whereas _onReset only releases textures and
	/// keeps the wrappers for reuse.
	/// </summary>
	protected override void _onDiscard ()
	{
		if(_m_lTeamSkillIconList != null)
		{
			WCGGuiWndSprite _iconSprite = null;
			for(int i = 0; i < _m_lTeamSkillIconList.Count; i++)
			{
				_iconSprite = _m_lTeamSkillIconList[i];
				if(_iconSprite != null)
				{
					_iconSprite.discard();
				}
				_iconSprite = null;
			}
			_m_lTeamSkillIconList.Clear();
			_m_lTeamSkillIconList = null;
		}
		_m_lTeamSkillObjList = null;
		_m_lUseTeamSkillObjList = null;
	}

	protected override void _onHideWnd ()
	{
	}

	protected override void _onReset ()
	{
		if(_m_lTeamSkillIconList != null)
		{
			WCGGuiWndSprite _skillIcon = null;
			for(int i = 0; i < _m_lTeamSkillIconList.Count; i++)
			{
				_skillIcon = _m_lTeamSkillIconList[i];
				if(_skillIcon != null)
				{
					_skillIcon.discardTexture();
				}
			}
		}
	}
	
	protected override void _onShowWnd ()
	{
	}
	
	protected override void _onWndInitDone ()
	{
		if(null == wnd)
		{
			return;
		}
		if(wnd.teamSkillIconList != null)
		{
			_m_lTeamSkillIconList = new System.Collections.Generic.List<WCGGuiWndSprite>();
			for(int i = 0; i < wnd.teamSkillIconList.Count ;i ++)
			{
				_m_lTeamSkillIconList.Add(new WCGGuiWndSprite(wnd.teamSkillIconList[i].icon));
			}
			
		}
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSwitchTeamSkill,_onClickSwitchTeamSkill);
		// Creates new empty lists, so data loaded before init is dropped.
		_m_lTeamSkillObjList = new System.Collections.Generic.List<TeamSkillObj>();
		_m_lUseTeamSkillObjList = new System.Collections.Generic.List<TeamSkillObj>();
	}
	#endregion
	/// <summary>
	/// The callback is assigned on each click, replacing any previous one rather than adding to it.
	/// </summary>
	private void _onClickSwitchTeamSkill(GameObject _go)
	{
		WCGGGUIWndSelectTeamSkill.instance.showWnd();
		WCGGGUIWndSelectTeamSkill.instance.UseTeamSkillDelegate = _onClickBackSelectTeamSkill;
	} 

	private void _onClickBackSelectTeamSkill(WCGGGUIWndSelectTeamSkill _wnd)
	{
		refreshLastTimeTeamSkill();
	}

	/// <summary>
	/// Slot i shows use-list entry i, and slots past the end of the use list are cleared. Example:
	/// 4 slots and 2 skills in use fill slots 0 and 1 and blank slots 2 and 3.
	/// </summary>
	public void refreshLastTimeTeamSkill()
	{
		if(_m_lTeamSkillIconList == null || _m_lUseTeamSkillObjList == null || null == wnd)
		{
			return;
		}
		WCGGuiWndSprite _iconSprite = null;
		TeamSkillObj _skillObj = null;
		for(int i = 0; i < _m_lTeamSkillIconList.Count; i++)
		{
			_iconSprite = _m_lTeamSkillIconList[i];
			if(_iconSprite != null && i < _m_lUseTeamSkillObjList.Count && wnd.teamSkillIconList != null && i < wnd.teamSkillIconList.Count)
			{
				_skillObj = _m_lUseTeamSkillObjList[i];
				// An in-range entry without SkillRef leaves the slot showing what it had before.
				if(_skillObj != null && _skillObj.SkillRef != null)
				{
					_iconSprite.setTexture(_skillObj.SkillRef.skill_icon);
					GarvaFen.ALUGUICommon.setLabelTxt(wnd.teamSkillIconList[i].txtName,WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skillObj.SkillRef.name));
				}
			}
			else
			{
				_iconSprite.discardTexture();
				GarvaFen.ALUGUICommon.setLabelTxt(wnd.teamSkillIconList[i].txtName,string.Empty);
			}
		}
	}

	public void loadAllTeamSkillData(long _raceId)
	{
		if(_m_lTeamSkillObjList == null)
		{
			_m_lTeamSkillObjList = new List<TeamSkillObj>();
		}
		// Clears in place instead of making a new list, so references already handed to the grid
		// and popup see the new contents.
		_m_lTeamSkillObjList.Clear();
		WCGTeamSkillMgr _teamskillMgr = new WCGTeamSkillMgr(_raceId);
		for(int i = 0; i < _teamskillMgr.Count; i++)
		{
			_m_lTeamSkillObjList.Add(_teamskillMgr[i]);
		}
	}

	/// <summary>
	/// Built like loadAllTeamSkillData, from its own WCGTeamSkillMgr for the given race id, and
	/// likewise cleared in place.
	/// </summary>
	public void loadUseTeamSkillData(long _raceId)
	{
		if(_m_lUseTeamSkillObjList == null)
		{
			_m_lUseTeamSkillObjList = new List<TeamSkillObj>();
		}
		_m_lUseTeamSkillObjList.Clear();
		WCGTeamSkillMgr _teamskillMgr = new WCGTeamSkillMgr(_raceId);
		for(int i = 0; i < _teamskillMgr.Count; i++)
		{
			_m_lUseTeamSkillObjList.Add(_teamskillMgr[i]);
		}
	}

	public System.Collections.Generic.List<TeamSkillObj> getAllTeamSkillObjList()
	{
		return _m_lTeamSkillObjList;
	}

	/// <summary>
	/// Returns the live list; callers that modify it change what refreshLastTimeTeamSkill draws.
	/// </summary>
	public System.Collections.Generic.List<TeamSkillObj> getUseTeamSkillObjList()
	{
		return _m_lUseTeamSkillObjList;
	}
}
