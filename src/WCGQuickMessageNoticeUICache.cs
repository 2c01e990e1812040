/*
 * Pools of reusable UI items, each built on a cache controller base class: battle quick-message
 * notices, resource tips, skill release grids, skill release tips, special hurt tips and turn
 * timeline tips. Each subclass supplies the same hooks. The constructor fixes the parent transform
 * and pool bounds. _createItem clones the template under that parent and wraps it in its window
 * object. _resetItem returns an item to its idle state, and _discardItem discards it. The skill
 * release grid cache hides items and resets them through resetWnd; every other cache makes idle
 * items invisible by setting their scale to zero on reset.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// wcg game quick message notice UI窗口缓存控制器
/// </summary>
public class WCGQuickMessageNoticeUICache:GarvaFen._AALUICacheController<WCGGGUIWndBattleQuickMessageNoticeItem,WCGGGUIMonoBattleQuickMessageNoticeItem> {
	/// <summary>
	/// 显示提示框的父节点
	/// </summary>
	private Transform _m_tParentTrans;

	public WCGQuickMessageNoticeUICache(Transform _trans,int _minCount,int _maxCount):base(_minCount,_maxCount) {
		// The parent is stored only when given. Otherwise it stays null, and SetParent(null)
		// leaves clones at the scene root.
		if(null != _trans) {
			this._m_tParentTrans = _trans;
		}
	}

	protected override WCGGGUIWndBattleQuickMessageNoticeItem _createItem(WCGGGUIMonoBattleQuickMessageNoticeItem _template) {
		if (null == _template) {
			return null;
		}
		WCGGGUIMonoBattleQuickMessageNoticeItem tMonoUnit = Object.Instantiate<WCGGGUIMonoBattleQuickMessageNoticeItem>(_template);
		if (null == tMonoUnit) {
			return null;
		}
		tMonoUnit.transform.SetParent(this._m_tParentTrans);
		// Zero local position and unit scale put each clone at the parent's origin at natural
		// size, whatever the template's transform was.
		tMonoUnit.transform.localPosition = Vector3.zero;
		tMonoUnit.transform.localScale = Vector3.one;

		WCGGGUIWndBattleQuickMessageNoticeItem _p = new WCGGGUIWndBattleQuickMessageNoticeItem(tMonoUnit);
		if (null == _p) {
			ALCommon.releaseGameObj(tMonoUnit);
			return null;
		}
		// Quick-message items start out shown. Only _resetItem later hides idle ones, by zeroing
		// their scale.
		_p.showWnd();
		return _p;
	}

	protected override string _warningTxt {
		get {
			return "WCGQuickMessageNoticeUICache";
		}
	}

	protected override void _discardItem(WCGGGUIWndBattleQuickMessageNoticeItem _item) {
		if (null != _item) {
			_item.discard();
		}
	}

	protected override void _onInit(WCGGGUIMonoBattleQuickMessageNoticeItem _template) {
		
	}

	protected override void _resetItem(WCGGGUIWndBattleQuickMessageNoticeItem _item) {
		if (null != _item && null != _item.wnd) {
			// Re-parenting on reset brings back an item that was moved elsewhere while in use, and
			// places it at the parent's origin.
			_item.wnd.transform.SetParent(this._m_tParentTrans);
			_item.wnd.transform.localPosition = Vector3.zero;

			_item.setSelfScale(0);
		}
	}

	protected override void _discard() {
		
	}
}

/// <summary>
/// wcg gui wnd 奖励显示 UI窗口缓存
/// </summary>
public class WCGResourceTipUICache:_ATWCGUICacheController<WCGGGUIWndResourceTipItem,WCGGGUIMonoResourceTipInfo> {
	/// <summary>
	/// 父节点
	/// </summary>
	private Transform _m_tParent;

	/// <summary>
	/// 资源类型
	/// </summary>
	public EWCGResouceType _m_eResType;

	/// <summary>
	/// Pool bounds are fixed at 6 and 12 here rather than passed in. The resource type is given
	/// once for the whole cache.
	/// </summary>
	public WCGResourceTipUICache(Transform _trans,EWCGResouceType _resType) : base(6,12) {
		this._m_tParent = _trans;
		this._m_eResType = _resType;
	}


	protected override WCGGGUIWndResourceTipItem _createItem(WCGGGUIMonoResourceTipInfo _template) {
		if (null == _template) {
			return null;
		}

		WCGGGUIMonoResourceTipInfo _p = GameObject.Instantiate<WCGGGUIMonoResourceTipInfo>(_template);
		_p.transform.SetParent(_m_tParent);
		_p.transform.localPosition = Vector3.zero;
		_p.transform.localScale = Vector3.one;

		WCGGGUIWndResourceTipItem _p1 = new WCGGGUIWndResourceTipItem(_p);
		// A new tip starts at zero scale with its animations stopped, the same state _resetItem
		// restores.
		_p1.setScale(0);
		_p1.stopAllAni();

		// The icon is set only at creation from the cache's type, and reset does not touch it, so
		// one cache serves tips of a single resource type.
		_p1.initResIcon(_m_eResType);

		return _p1;
	}

	protected override string _warningTxt {
		get {
			return "WCGResourceTipUICache";
		}
	}

	protected override void _discardItem(WCGGGUIWndResourceTipItem _item) {
		if (null != _item) {
			_item.discard();
		}
	}

	protected override void _onInit(WCGGGUIMonoResourceTipInfo _template) {
		
	}

	protected override void _resetItem(WCGGGUIWndResourceTipItem _item) {
		if (null != _item) {
			_item.setScale(0);
			_item.stopAllAni();
		}
	}

	protected override void _discard() {
		
	}
}

/// <summary>
/// wcg skill release grid ui cache:技能释放格子
/// </summary>
public class WCGSkillReleaseGridCache:GarvaFen._AALUICacheController<WCGGGUIWndActorSkillReleaseGrid,WCGGGUIMonoActorSkillReleaseGrid> {
	/// <summary>
	/// 显示提示框的父节点
	/// </summary>
	private Transform _m_tParentTrans;

	public WCGSkillReleaseGridCache(Transform _parent,int _minCount,int _maxCount):base(_minCount,_maxCount) {
		if(null != _parent) {
			this._m_tParentTrans = _parent;
		}
	}

	protected override WCGGGUIWndActorSkillReleaseGrid _createItem(WCGGGUIMonoActorSkillReleaseGrid _template) {
		if (null == _template) {
			return null;
		}
		WCGGGUIMonoActorSkillReleaseGrid tMonoUnit = Object.Instantiate<WCGGGUIMonoActorSkillReleaseGrid>(_template);
		if (null == tMonoUnit) {
			return null;
		}
		tMonoUnit.transform.SetParent(this._m_tParentTrans);
		tMonoUnit.transform.localPosition = Vector3.zero;
		tMonoUnit.transform.localScale = Vector3.one;

		WCGGGUIWndActorSkillReleaseGrid _p = new WCGGGUIWndActorSkillReleaseGrid(tMonoUnit);
		if (null == _p) {
			ALCommon.releaseGameObj(tMonoUnit);
			return null;
		}
		// Skill release grids are created hidden rather than shrunk. Reset goes through the item's
		// own resetWnd.
		_p.hideWnd();
		return _p;
	}

	protected override string _warningTxt {
		get {
			return "WCGSkillReleaseGridCache";
		}
	}

	protected override void _discardItem(WCGGGUIWndActorSkillReleaseGrid _item) {
		if (null != _item) {
			_item.discard();
		}
	}

	protected override void _onInit(WCGGGUIMonoActorSkillReleaseGrid _template) {
		
	}

	protected override void _resetItem(WCGGGUIWndActorSkillReleaseGrid _item) {
		if (null != _item) {
			_item.resetWnd();
		}
	}

	protected override void _discard() {
		
	}
}

/// <summary>
/// wcg skill release tip ui cache:放技能时提示UI缓存
/// </summary>
public class WCGSkillReleaseTipUICache:GarvaFen._AALUICacheController<WCGGGUIWndSkillReleaseTipItem,WCGGGUIMonoSkillReleaseTipUI> {
	/// <summary>
	/// 显示提示框的父节点
	/// </summary>
	private Transform _m_tParentTrans;

	public WCGSkillReleaseTipUICache(Transform _trans,int _minCount,int _maxCount):base(_minCount,_maxCount) {
		if(null != _trans) {
			this._m_tParentTrans = _trans;
		}
	}

	protected override WCGGGUIWndSkillReleaseTipItem _createItem(WCGGGUIMonoSkillReleaseTipUI _template) {
		if (null == _template) {
			return null;
		}
		WCGGGUIMonoSkillReleaseTipUI tMonoUnit = Object.Instantiate<WCGGGUIMonoSkillReleaseTipUI>(_template);
		if (null == tMonoUnit) {
			return null;
		}
		tMonoUnit.transform.SetParent(this._m_tParentTrans);
		tMonoUnit.transform.localPosition = Vector3.zero;
		tMonoUnit.transform.localScale = Vector3.one;

		WCGGGUIWndSkillReleaseTipItem _p = new WCGGGUIWndSkillReleaseTipItem(tMonoUnit);
		if (null == _p) {
			ALCommon.releaseGameObj(tMonoUnit);
			return null;
		}
		_p.showWnd();

		// Shown and then zeroed in scale, the item stays active but invisible until it is scaled
		// up again.
		_p.setScale(0);
		return _p;
	}

	protected override string _warningTxt {
		get {
			return "WCGSkillReleaseShowTip";
		}
	}

	protected override void _discardItem(WCGGGUIWndSkillReleaseTipItem _item) {
		if (null != _item) {
			_item.discard();
		}
	}

	protected override void _onInit(WCGGGUIMonoSkillReleaseTipUI _template) {
		
	}

	protected override void _resetItem(WCGGGUIWndSkillReleaseTipItem _item) {
		if (null != _item) {
			_item.setScale(0);
		}
	}

	protected override void _discard() {
		
	}
}

/// <summary>
/// wcg special hurt tip ui cache:特殊伤害提示处理
/// </summary>
public class WCGSpecialHurtTipUICache:_ATWCGUICacheController<WCGGGUIWndSpecialHurtTipItem,WCGGGUIMonoSpecialHurtTipInfo> {
	/// <summary>
	/// 父节点
	/// </summary>
	private Transform _m_tParentTrans;

	/// <summary>
	/// Fixed arguments 4, 20 and 4 go to the base. Unlike the other caches, the parent is stored
	/// even when null.
	/// </summary>
	public WCGSpecialHurtTipUICache(Transform _trans):base(4,20,4) {
		this._m_tParentTrans = _trans;
	}

	protected override WCGGGUIWndSpecialHurtTipItem _createItem(WCGGGUIMonoSpecialHurtTipInfo _template) {
		if (null == _template) {
			return null;
		}

		WCGGGUIMonoSpecialHurtTipInfo _p = GameObject.Instantiate<WCGGGUIMonoSpecialHurtTipInfo>(_template);
		_p.transform.SetParent(_m_tParentTrans);
		_p.transform.localPosition = Vector3.zero;
		_p.transform.localScale = Vector3.one;

		WCGGGUIWndSpecialHurtTipItem _p1 = new WCGGGUIWndSpecialHurtTipItem(_p);
		_p1.showWnd();
		// The animation is stopped before the scale is zeroed; _resetItem repeats the same two
		// steps, so new and reused items start alike.
		_p1.stopAni();
		_p1.setScale(0);
		return _p1;
	}

	protected override string _warningTxt {
		get {
			return "WCGSpecialHurtTipUICache";
		}
	}

	protected override void _discardItem(WCGGGUIWndSpecialHurtTipItem _item) {
		if (null != _item) {
			_item.discard();
		}
	}

	protected override void _onInit(WCGGGUIMonoSpecialHurtTipInfo _template) {
		
	}

	protected override void _resetItem(WCGGGUIWndSpecialHurtTipItem _item) {
		if (null != _item) {
			_item.stopAni();
			_item.setScale(0);
		}
	}

	protected override void _discard() {
		
	}
}

/// <summary>
/// wcg timeline ui cache:回合TIP
/// </summary>
public class WCGTimeLineUICache:GarvaFen._AALUICacheController<WCGGGUIWndTimeLineTipItem,WCGGGUIMonoTimeLineTipUI> {
	/// <summary>
	/// 显示提示框的父节点
	/// </summary>
	private Transform _m_tParentTrans;

	public WCGTimeLineUICache(Transform _trans,int _minCount,int _maxCount):base(_minCount,_maxCount) {
		if(null != _trans) {
			this._m_tParentTrans = _trans;
		}
	}

	protected override WCGGGUIWndTimeLineTipItem _createItem(WCGGGUIMonoTimeLineTipUI _template) {
		if (null == _template) {
			return null;
		}
		WCGGGUIMonoTimeLineTipUI tMonoUnit = Object.Instantiate<WCGGGUIMonoTimeLineTipUI>(_template);
		if (null == tMonoUnit) {
			return null;
		}
		tMonoUnit.transform.SetParent(this._m_tParentTrans);
		tMonoUnit.transform.localPosition = Vector3.zero;
		tMonoUnit.transform.localScale = Vector3.one;

		WCGGGUIWndTimeLineTipItem _p = new WCGGGUIWndTimeLineTipItem(tMonoUnit);
		if (null == _p) {
			ALCommon.releaseGameObj(tMonoUnit);
			return null;
		}
		// Same start state as the skill release tip cache: active, at zero scale.
		_p.showWnd();

		_p.setScale(0);
		return _p;
	}

	protected override string _warningTxt {
		get {
			return "WCGTimeLineTipUICache";
		}
	}

	protected override void _discardItem(WCGGGUIWndTimeLineTipItem _item) {
		if (null != _item) {
			_item.discard();
		}
	}

	protected override void _onInit(WCGGGUIMonoTimeLineTipUI _template) {
		
	}

	protected override void _resetItem(WCGGGUIWndTimeLineTipItem _item) {
		if (null != _item) {
			// Only the scale is reset; reused timeline tips keep whatever content they last
			// showed.
			_item.setScale(0);
		}
	}

	protected override void _discard() {
		
	}
}
