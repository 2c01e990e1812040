/*
 * Singleton popup describing one team skill. initTeamSkillData reads the skill's SkillRef and
 * pushes icon, translated name, reset cost, initial cooldown and translated description into
 * labels through the small setter methods. The back button only hides the popup.
 */
using UnityEngine;

public class WCGGGUIWndTeamSkillDetails : _AWCGGGUIBasicWnd <WCGGGUIMonoTeamSkillDetails>
{
	private static WCGGGUIWndTeamSkillDetails _g_instance;

	private WCGGuiWndSprite _m_iTeamSkillIcon;

	#region implement
	public WCGGGUIWndTeamSkillDetails () : base(GarvaFen.EALUIWndLayer.NORMAL)
	{

	}

	public static WCGGGUIWndTeamSkillDetails instance
	{
		get
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGGUIWndTeamSkillDetails();
			}
			return _g_instance;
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
			return WCGGGUIMonoTeamSkillDetails.assetPath;
		}
	}
	
	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoTeamSkillDetails.objName;
		}
	}

	protected override void _onWndInitDone ()
	{
		if(null == wnd)
		{
			return;
		}
		_m_iTeamSkillIcon = new WCGGuiWndSprite(wnd.imgIcon);
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnBack,_onClickClose);
	}

	/// <summary>
	/// Reset releases only the texture, while discard also drops the wrapper.
	/// </summary>
	protected override void _onReset ()
	{
		if(_m_iTeamSkillIcon != null)
		{
			_m_iTeamSkillIcon.discardTexture();
		}
	}

	protected override void _onShowWnd ()
	{
	}
	protected override void _onDiscard ()
	{
		if(_m_iTeamSkillIcon != null)
		{
			_m_iTeamSkillIcon.discard();
		}
		_m_iTeamSkillIcon = null;
	}
	protected override void _onHideWnd ()
	{
	}
	#endregion

	private void _onClickClose(GameObject _go)
	{
		hideWnd();
	}

	/// <summary>
	/// 初始化面板试用的控件
	/// </summary>
	/// <param name="_teamskillObj">Teamskill object.</param>
	public void initTeamSkillData(TeamSkillObj _teamskillObj)
	{
		// A null object, or one without SkillRef, leaves every field as it was.
		if(_teamskillObj == null)
		{
			return;
		}
		if(_teamskillObj.SkillRef != null)
		{
			setTeamSkillIcon(_teamskillObj.SkillRef.skill_icon);
			setTeamSkillName(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_teamskillObj.SkillRef.name));
			// Without a reset_cost list, the cost label keeps its previous text.
			if(_teamskillObj.SkillRef.reset_cost != null)
			{
				// CDIndex is clamped to 1..Count and used one-based. With 3 entries, CDIndex 0
				// reads entry 0, CDIndex 2 reads entry 1 and CDIndex 5 reads entry 2.
				int _cdIndex = Mathf.Clamp(_teamskillObj.CDIndex,1,_teamskillObj.SkillRef.reset_cost.Count);
				setExpendNum(_teamskillObj.SkillRef.reset_cost[_cdIndex-1].produce_cost.ToString());
			}
			setCDTime(_teamskillObj.SkillRef.init_cd.ToString());
			// desc_args is passed as an argument array for the translated description text.
			setTeamSkillDetails(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_teamskillObj.SkillRef.desc,_teamskillObj.SkillRef.desc_args.ToArray()));
		}
	}

	/// <summary>
	/// A null icon is ignored, so the previous texture stays.
	/// </summary>
	public void setTeamSkillIcon(WCGGSpriteIndex _icon)
	{
		if(_m_iTeamSkillIcon != null && _icon != null)
		{
			_m_iTeamSkillIcon.setTexture(_icon);
		}
	}

	public void setTeamSkillName(string _name)
	{
		if(null != wnd)
		{
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName,_name);
		}
	}

	public void setExpendNum(string _num)
	{
		if(null != wnd)
		{
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtExpend,_num);
		}
	}

	public void setCDTime(string _time)
	{
		if(null != wnd)
		{
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtCDTime,_time);
		}
	}

	public void setTeamSkillDetails(string _details)
	{
		if(null != wnd)
		{
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtDetails,_details);
		}
	}
}
