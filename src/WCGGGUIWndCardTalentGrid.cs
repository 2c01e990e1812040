/*
 * Lists a card's skills as a pool of talent item windows. _createItemWnd wraps each item mono and
 * subscribes the grid to that item's click, which sends a skill-detail message. The first
 * setItemsList shows special and main-city skills together, reusing pooled items in order and
 * hiding any surplus. The second shows main-city skills only, marks each one locked or unlocked
 * from the military-rank buff layer, and removes surplus items from the pool. Both lists are
 * created at init, cleared on reset and dropped on discard.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 卡牌天赋容器界面。
/// </summary>
public class WCGGGUIWndCardTalentGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCardTalentItem,WCGGGUIMonoCardTalentGrid,WCGGGUIWndCardTalentItem> {

	/// <summary>
	/// 该容器窗口的UI类型。
	/// </summary>
	private EWCGGUIActorTalentUIType _m_eUIType;
	/// <summary>
	/// Pool of item windows in display order; entries below the shown count are in use, and the
	/// rest are hidden or removed.
	/// </summary>
	private System.Collections.Generic.List<WCGGGUIWndCardTalentItem> _m_lItemList;

	/// <summary>
	/// 显示的Actor的级别静态信息。
	/// </summary>
	private WCGActorLevel _m_alActorLevel;

	/// <summary>
	/// 卡牌的等级信息。
	/// </summary>
	private int _m_iCardLevel;

	/// <summary>
	/// 技能列表的兼容封装。
	/// </summary>
	private System.Collections.Generic.List<WCGActorSkill> _m_lSkillList;

	/// <summary>
	/// 构造函数。
	/// </summary>
	public WCGGGUIWndCardTalentGrid(WCGGGUIMonoCardTalentGrid _containerMono, EWCGGUIActorTalentUIType _type) : base(_containerMono) {
		_m_eUIType = _type;
	}

	/// <summary>
	/// 创建Item窗体类。
	/// </summary>
	/// <param name="_itemMono">Item所在的Mono类。</param>
	/// <returns>Item对应的窗体类</returns>
	protected override WCGGGUIWndCardTalentItem _createItemWnd(WCGGGUIMonoCardTalentItem _itemMono) {
		// Every item created shares this grid's UI type and reports clicks to _onClickTalentItem.
		WCGGGUIWndCardTalentItem _item = new WCGGGUIWndCardTalentItem(_itemMono, _m_eUIType);
		_item.onClickTalentItem += _onClickTalentItem;
		return _item;
	}

	protected override void _onShowWnd() { }

	protected override void _onHideWnd() { }

	/// <summary>
	/// 窗口重置的事件，所有Item的父容器都重置之后调用。
	/// </summary>
	protected override void _onReset() {
		if(_m_lItemList != null) {
			WCGGGUIWndCardTalentItem _itemWnd = null;
			for(int _i = 0; _i < _m_lItemList.Count; ++_i) {
				_itemWnd = _m_lItemList[_i];
				if(_itemWnd == null) {
					continue;
				}
				// Each pooled item is reset before the pool is emptied, so the next setItemsList
				// adds fresh items.
				_itemWnd.resetWnd();
			}
			
			_m_lItemList.Clear();
		}

		_m_lSkillList.Clear();
	}

	/// <summary>
	/// 丢弃的时候调用一次，该方法里边调用孩子窗口的丢弃方法，调用时机是在父窗口“丢弃窗口”之前。
	/// </summary>
	protected override void _onDiscard() {
		if(_m_lItemList != null) {
			WCGGGUIWndCardTalentItem _itemWnd = null;
			for(int _i = 0; _i < _m_lItemList.Count; ++_i) {
				_itemWnd = _m_lItemList[_i];
				if(_itemWnd == null) {
					continue;
				}
				_itemWnd.discard();
			}

			_m_lItemList.Clear();
			// Discard sets both lists to null, so the grid must be initialised again before
			// setItemsList can run.
			_m_lItemList = null;
		}

		_m_lSkillList = null;
	}

	/// <summary>
	/// 窗口初始化完成的时候调用。
	/// </summary>
	protected override void _onWndInitDone() {
		if(wnd == null) {
			return;
		}

		_m_lItemList = new System.Collections.Generic.List<WCGGGUIWndCardTalentItem>();
		_m_lSkillList = new System.Collections.Generic.List<WCGActorSkill>();
	}

	/// <summary>
	/// 设置列表。
	/// </summary>
	/// <param name="_actorLevel">Actor的级别静态信息。</param>
	/// <param name="_cardLevel">卡牌等级。</param>
	public void setItemsList(WCGActorLevel _actorLevel, int _cardLevel) {
		if(_actorLevel == null) {
			return;
		}

		_m_alActorLevel = _actorLevel;
		_m_iCardLevel = _cardLevel;

		// 把数据列表准备好
		_m_lSkillList.Clear();
		// Special skills come first, then main-city skills; ConvertAll upcasts the main-city
		// skills so both fit one list.
		_m_lSkillList.AddRange(_actorLevel.special_skill);
		_m_lSkillList.AddRange(
			_actorLevel.main_city_skill_list_show.ConvertAll<WCGActorSkill>(
				delegate(WCGCityActorSkill _info) {
					return _info;
				}));
	
		// 重新赋值所有Item
		WCGGGUIWndCardTalentItem _item = null;
		WCGActorSkill _skill = null;
		int _index = 0;
		int _count = 0;
		for(_index = 0; _index < _m_lSkillList.Count; ++_index) {
			_skill = _m_lSkillList[_index];
			if(_skill == null) {
				continue;
			}
			
			// Item views are reused by shown count and new ones are added only past the pool's end; a
			// null skill takes no view, so the count of shown items can lag behind the index.
			if(_count >= _m_lItemList.Count) {
				_item = addItemWnd();
				if(_item == null) {
					continue;
				}
				_m_lItemList.Add(_item);
			} else {
				_item = _m_lItemList[_count];
			}
			
			// Each reused item is shown again, since an earlier call may have hidden it as
			// surplus.
			_item.showWnd();
			_item.setTalentItem(_skill, _cardLevel);
			
			_count++;
		}
		
		// Example: with a pool of five items and three non-null skills, items 3 and 4 are hidden
		// but kept for later calls.
		for(_index = _count; _index < _m_lItemList.Count; ++_index) {
			_m_lItemList[_index].hideWnd ();
		}
	}

	public void setItemsList(WCGActorRefObj _actorRef, WCGActorLevel _actorLevel, int _cardLevel, WCGActorLogic _conditionActor) {
		if(_actorRef == null || _actorLevel == null) {
			return;
		}

		// Only main-city skills are listed here; the stored card level and actor level are still
		// updated for the click message.
		System.Collections.Generic.List<WCGCityActorSkill> _mainCitySkillInfos = _actorLevel.main_city_skill_list_show;
	
		_m_alActorLevel = _actorLevel;
		_m_iCardLevel = _cardLevel;
		
		// 获得军衔加成技能等级
		int _militaryEffectLayer = 0;
		// A buff id of 0 or less means no military-rank buff is configured. The layer then stays
		// 0, so every skill with idx 0 or above shows as locked.
		if(_conditionActor != null && WCGSingleton<WCGRefCoreMgr>.instance.general.military_rank_buff_id > 0) {
			_militaryEffectLayer = _conditionActor.GetBuffLayer(WCGSingleton<WCGRefCoreMgr>.instance.general.military_rank_buff_id);
		}
		
		// 重新赋值所有Item
		WCGGGUIWndCardTalentItem _item = null;
		WCGCityActorSkill _skill = null;
		int _count = 0;
		for(int _index = 0; _index < _mainCitySkillInfos.Count; ++_index) {
			_skill = _mainCitySkillInfos[_index];
			if(_skill == null) {
				continue;
			}
			
			if(_count >= _m_lItemList.Count) {
				_item = addItemWnd();
				if(_item == null) {
					continue;
				}
				_m_lItemList.Add(_item);
			} else {
				_item = _m_lItemList[_count];
			}

			
			// A skill is unlocked when idx + 1 is at most the buff layer, that is, idx below the
			// layer. For example, layer 2 unlocks idx 0 and 1 and leaves idx 2 locked.
			_item.setTalentItem(_skill, _cardLevel, _skill.idx + 1 <= _militaryEffectLayer);
			
			_count++;
		}
		
		// Surplus items are removed from the back so RemoveAt indexes stay valid; unlike the other
		// overload, the pool shrinks to exactly the shown count.
		for(int _index = _m_lItemList.Count - 1; _index >= _count; --_index) {
			_item = _m_lItemList[_index];
			removeItemWnd(_item);
			_m_lItemList.RemoveAt(_index);
		}
	}

	/// <summary>
	/// 当点击技能按钮的时候，发送查看技能详情的消息。
	/// </summary>
	private void _onClickTalentItem(WCGGGUIWndCardTalentItem _talentItemWnd) {
		if(_talentItemWnd == null || _talentItemWnd.skillRef == null) {
			return;
		}

		// The icon's world position is turned into a screen point through the full canvas camera.
		// The message carries that point with the stored actor level's id, the card level and the
		// skill.
		Vector2 _screenPos = RectTransformUtility.WorldToScreenPoint(
			WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, 
			_talentItemWnd.wnd.imgIcon.transform.position);
		WinMsg.SendMsg(WinMsgType.ON_SELECT_VIEW_SKILL_DETAIL, _m_alActorLevel.id, _m_iCardLevel, _talentItemWnd.skillRef, _screenPos);
	}

	/// <summary>
	/// 通过技能的静态id获取对应的窗体。
	/// </summary>
	private WCGGGUIWndCardTalentItem _getCardTalentItemWnd(long _skillRefId) {
		// Only shown items are searched, so a hidden surplus item holding an old skill cannot
		// match; the first match wins.
		WCGGGUIWndCardTalentItem _itemWnd = null;
		for(int _index = 0; _index < _m_lItemList.Count; ++_index) {
			_itemWnd = _m_lItemList[_index];
			if(_itemWnd == null 
			   || !_itemWnd.isShow) {
				continue;
			}

			if(_itemWnd.skillRefId == _skillRefId) {
				return _itemWnd;
			}
		}

		return null;
	}

	/// <summary>
	/// 打开游戏技能提示。
	/// </summary>
	public void openCardSkillTip(long _skillRefId) {
		// 打开游戏技能tip
		WCGGGUIWndCardTalentItem _itemWnd = _getCardTalentItemWnd(_skillRefId);
		if(_itemWnd == null) {
			return;
		}

		// Goes through the same click path as a tap, so it sends the same detail message.
		_itemWnd.clickSelectButton();
	}
}
