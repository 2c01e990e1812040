/*
 * Shows one skill in a talent list. setTalentItem looks the skill up by id, sets the icon, name
 * and a level-formatted description, then fills the condition area according to the UI type fixed
 * at construction. A click on the select button, or clickSelectButton called by the grid, raises
 * onClickTalentItem with this item. The icon helper exists only if the prefab has an icon image.
 * Its texture is released on reset, and discard drops the helper and the click subscribers.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 卡牌天赋界面。
/// </summary>
public class WCGGGUIWndCardTalentItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCardTalentItem> {
	/// <summary>
	/// 图片的辅助类。
	/// </summary>
	private WCGGuiWndSprite _m_wIconSubWnd;

	/// <summary>
	/// 窗口显示类型。
	/// </summary>
	private EWCGGUIActorTalentUIType _m_eUIType;

	/// <summary>
	/// 窗口显示的技能静态类。
	/// </summary>
	private LANRARIASkillRefObj _m_srSkillRef;
	public LANRARIASkillRefObj skillRef {
		get {
			return _m_srSkillRef;
		}
	}

	/// <summary>
	/// 技能静态数据id。
	/// </summary>
	public long skillRefId {
		get {
			// Returns 0 while no skill is loaded.
			return _m_srSkillRef != null ? _m_srSkillRef.id : 0;
		}
	}

	/// <summary>
	/// 当技能按钮被点击时。
	/// </summary>
	public System.Action<WCGGGUIWndCardTalentItem> onClickTalentItem;

	/// <summary>
	/// 构造函数。
	/// </summary>
	public WCGGGUIWndCardTalentItem(WCGGGUIMonoCardTalentItem _wnd, EWCGGUIActorTalentUIType _type) : base(_wnd) {
		_m_eUIType = _type;
	}

	/// <summary>
	/// 窗口显示的时候调用一次。
	/// </summary>
	protected override void _onShowWnd () { }

	/// <summary>
	/// 窗口隐藏的时候调用一次。
	/// </summary>
	protected override void _onHideWnd () { }

	/// <summary>
	/// 窗口重置的时候调用一次，该方法里边调用孩子窗口的重置窗口方法，调用时机是在父窗口“重置窗口”之前。
	/// </summary>
	protected override void _onReset() {
		if(_m_wIconSubWnd != null) {
			_m_wIconSubWnd.discardTexture();
		}
	}

	/// <summary>
	/// 丢弃的时候调用一次，该方法里边调用孩子窗口的丢弃方法，调用时机是在父窗口“丢弃窗口”之前。不需要执行时设置为null。
	/// </summary>
	protected override void _onDiscard() {
		if(_m_wIconSubWnd != null) {
			_m_wIconSubWnd.discard();
		}
		_m_wIconSubWnd = null;

		onClickTalentItem = null;
	}


	/// <summary>
	/// 窗口初始化完成的时候调用。
	/// </summary>
	protected override void _onWndInitDone() {
		if(null == wnd) {
			return;
		}

		// 图标的辅助类
		if(null != wnd.imgIcon) {
			_m_wIconSubWnd = new WCGGuiWndSprite(wnd.imgIcon);
		}

		// 选择技能
		ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
	}


	#region 相关方法


	/// <summary>
	/// 创建TalentItem
	/// </summary>
	public void setTalentItem(WCGActorSkill _skill, int _cardLevel, bool _unlock = false) {
		if(wnd == null) {
			return;
		}

		if(_skill == null) {
			return;
		}

		// For an id with no static data, an error is logged and the method returns before any icon
		// or label is changed.
		_m_srSkillRef = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_skill.skillId);
		if(_m_srSkillRef == null) {
			Debug.LogError("找不到id： " + _skill.skillId + "的技能的静态数据。");
			return;
		}

		// 设置天赋图标。
		if(_m_wIconSubWnd != null) {
			_m_wIconSubWnd.setTexture(_m_srSkillRef.icon);
		}


		// 设置技能名称
		wnd.txtName.setLabelTxt(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_srSkillRef.name));

		// 设置描述参数 
		string _info = string.Empty;
		try {
			_info = string.Format(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_srSkillRef.desc),
				_m_srSkillRef.getDescArgsList(_cardLevel).ToArray());
		} catch(System.Exception _e) {
			// The log gives the skill id, the translated description and the sizes of both
			// argument lists, so a placeholder count mismatch can be traced.
			Debug.LogError(string.Format("参数错误, skillId: {0}, desc:  {1}, 参数数量: {2}, 等级增量的参数: {3}, \n异常信息: {4}",
				_skill.skillId,
				WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_srSkillRef.desc), 
				_m_srSkillRef.desc_args.Count,
				_m_srSkillRef.desc_args_up.Count,
				_e.ToString()));

			// On a format failure the translated text is shown with its placeholders unfilled
			// instead of an empty label.
			_info = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_srSkillRef.desc);
		}

		wnd.txtDesc.setLabelTxt (_info);


		// CARD_DETAIL shows the static unlock condition and hides the state label. CARD_TOOLTIP
		// hides the condition and shows a locked or unlocked state instead. Other types leave both
		// labels as they were.
		if(_m_eUIType == EWCGGUIActorTalentUIType.CARD_DETAIL) {
			// 显示技能解锁条件
			if(_m_srSkillRef.condition_desc == string.Empty) {
				wnd.txtCondition.setGameObjEnable(false);
			} else {
				wnd.txtCondition.setGameObjEnable(true);
				wnd.txtCondition.setLabelTxt(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_srSkillRef.condition_desc));
			}

			if (wnd.txtConditionState != null) {
				wnd.txtConditionState.setGameObjEnable(false);
			}
		} else if(_m_eUIType == EWCGGUIActorTalentUIType.CARD_TOOLTIP) {
			wnd.txtCondition.gameObject.setGameObjEnable(false);

			if(wnd.txtConditionState != null) {
				wnd.txtConditionState.setGameObjEnable(true);
			}

			// _unlock is used only here: it picks one of two translation keys and colours the
			// label green when unlocked and red otherwise.
			wnd.txtConditionState.setLabelTxt(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage(
					_unlock ? "#*alreay_unlock" : "#*lock"));
			
			wnd.txtConditionState.setUIObjColor(_unlock ? Color.green : Color.red);
		}

	}

	/// <summary>
	/// 点击选择按钮。
	/// </summary>
	private void _onClickSelectButton(GameObject _go) {
		if(onClickTalentItem != null) {
			onClickTalentItem(this);
		}
	}

	/// <summary>
	/// 点击方法暴露给容器窗口。
	/// </summary>
	public void clickSelectButton() {
		// Passes null as the clicked object, which the handler does not use.
		_onClickSelectButton(null);
	}
	#endregion
}
