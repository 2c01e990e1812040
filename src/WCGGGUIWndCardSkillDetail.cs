/*
 * Shows a singleton popup with a card skill's name, description, unlock condition and icon, placed
 * next to the screen point that opened it. showWnd fills the text and icon, moves the window, then
 * calls the base show. Hiding restores the position and scale captured at init, so each opening
 * starts from the same reference before _setWndPos offsets it. The icon helper exists only if the
 * prefab has an icon image; its texture is released on reset and the helper is dropped on discard.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 卡牌技能详细窗口。
/// </summary>
public class WCGGGUIWndCardSkillDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoCardSkillDetail> {
	protected WCGGGUIWndCardSkillDetail() : base(EALUIWndLayer.ADDITION) { }
	private static WCGGGUIWndCardSkillDetail _g_instance = new WCGGGUIWndCardSkillDetail();
	public static WCGGGUIWndCardSkillDetail instance {
		get {
			if(_g_instance == null) {
				_g_instance = new WCGGGUIWndCardSkillDetail();
			}

			return _g_instance;
		}
	}

	/// <summary>
	/// 卡牌技能详细图标的窗口，当前窗口的子窗口。
	/// </summary>
	private WCGGuiWndSprite _m_wSkillIconWnd;

	/// <summary>
	/// 主窗口的初始化位置。
	/// </summary>
	private Vector2 refPos;

	/// <summary>
	/// 窗口Prefab的资源路径。
	/// </summary>
	protected override string _monoAssetPath {
		get {
			return WCGGGUIMonoCardSkillDetail.assetPath;
		}
	}

	protected override string _monoObjName {
		get {
			return WCGGGUIMonoCardSkillDetail.objName;
		}
	}

	/// <summary>
	/// 使用的图片资源。
	/// </summary>
	protected override ALResourceCore _resourceCore {
		get {
			return WCGGameResCore.instance;
		}
	}


	/// <summary>
	/// 窗口显示的时候调用一次。
	/// </summary>
	protected override void _onShowWnd() { }

	/// <summary>
	/// 窗口隐藏的时候调用一次。
	/// </summary>
	protected override void _onHideWnd() { 
		// 重置窗口
		_reset();
	}

	/// <summary>
	/// 重置窗口位置等。
	/// </summary>
	private void _reset() {
		ALUGUICommon.setUIPos(wnd.rectWindow, refPos);
		wnd.rectWindow.localScale = Vector3.one;
	}

	/// <summary>
	/// 显示窗口。
	/// </summary>
	public void showWnd(long _cardId, int _cardLevel, LANRARIASkillRefObj _skillRef, Vector2 _showPo) {
		// 初始化
		_setSkillDetail(_cardId, _cardLevel, _skillRef);
		// The position is set before base.showWnd, so the window appears already placed.
		_setWndPos(_showPo);

		// 调用基类方法显示窗口
		base.showWnd();
	}

	/// <summary>
	/// 窗口重置的时候调用一次，该方法里边调用孩子窗口的重置窗口方法，调用时机是在父窗口“重置窗口”之前。
	/// </summary>
	protected override void _onReset() {
		if(_m_wSkillIconWnd != null) {
			_m_wSkillIconWnd.discardTexture();
		}
	}

	/// <summary>
	/// 丢弃的时候调用一次，该方法里边调用孩子窗口的丢弃方法，调用时机是在父窗口“丢弃窗口”之前。不需要执行时设置为null。
	/// </summary>
	protected override void _onDiscard() {
		if(_m_wSkillIconWnd != null) {
			_m_wSkillIconWnd.discard();
		}
		_m_wSkillIconWnd = null;
	}


	/// <summary>
	/// 窗口初始化完成的时候调用。
	/// </summary>
	protected override void _onWndInitDone() {
		if(wnd == null) {
			return;
		}

		// 绑定按钮点击事件
		ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);

		// 技能图标 辅助类
		if(wnd.imgSkillIcon != null) {
			_m_wSkillIconWnd = new WCGGuiWndSprite(wnd.imgSkillIcon);
		}

		// 记录主窗口初始位置
		refPos = wnd.rectWindow.anchoredPosition;
	}


	#region 相关方法


	/// <summary>
	/// 设置技能详情。
	/// </summary>
	private void _setSkillDetail(long _cardId, int _cardLevel, LANRARIASkillRefObj _skillRef) {
		if(_skillRef == null) {
			return;
		}

		// If formatting fails, for example when the translated text has a {2} placeholder but only
		// two arguments come back for this level, the error is logged and the description stays
		// empty.
		string _descInfo = string.Empty;
		try {
			_descInfo = string.Format(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skillRef.desc), 
				_skillRef.getDescArgsList(_cardLevel).ToArray());
		} catch(System.Exception _e) {
			Debug.LogError(_e.ToString());
		}

		wnd.txtDesc.setLabelTxt(_descInfo);
		wnd.txtSkillName.setLabelTxt(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skillRef.name));
		wnd.txtCondition.setLabelTxt(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skillRef.condition_desc));

		if(_m_wSkillIconWnd != null) {
			_m_wSkillIconWnd.setTexture(_skillRef.icon);
		}

		// A NORMAL actor enables only the card marker and a HERO actor only the hero marker; any
		// other type, or an id with no actor data, hides both.
		WCGActorRefObj _actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_cardId);
		wnd.whenIsCardShow.setGameObjEnable(_actorRef != null && _actorRef.actor_type == EWCGActorType.NORMAL);
		wnd.whenIsHeroShow.setGameObjEnable(_actorRef != null && _actorRef.actor_type == EWCGActorType.HERO);
	}

	/// <summary>
	/// 设置窗口的屏幕位置。
	/// </summary>
	private void _setWndPos(Vector2 _screenPos) {
		if(wnd == null) {
			return;
		}

		// 适配率
		float _fAdaptation = Screen.width / _AALMonoMain.instance.uiRootRectTrans.rect.width;
		// A missing width or height rect counts as 0, so no size offset or overflow correction is
		// applied on that axis.
		float _w = wnd.wightRect == null ? 0 : wnd.wightRect.rect.width;
		float _h = wnd.hightRect == null ? 0 : wnd.hightRect.rect.height;
		Vector2 _localPoint;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(
			wnd.rectWindow, _screenPos, 
			WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, 
			out _localPoint);
		// _wR and _hR are the space left to the right of and above the window when it is drawn at
		// the tapped point, in screen pixels; a negative value means it overflows. Example: screen
		// 1920, tap x 1700, width 200 units at ratio 1.5 and anchored x 0 give 1920 - 1700 - 300 =
		// -80.
		float _wR = Screen.width - _screenPos.x - _w * _fAdaptation + wnd.rectWindow.anchoredPosition.x * _fAdaptation;
		float _hR = Screen.height - _screenPos.y - _h * _fAdaptation + wnd.rectWindow.anchoredPosition.y * _fAdaptation;

		// X moves right by half the scaled width and then back by any overflow; Y moves only back
		// by its overflow. With the -80 example, x shifts by 150 - 80 = 70.
		_localPoint.Set(
			_localPoint.x + _w * _fAdaptation / 2f + (_wR <= 0 ? _wR : 0),
			_localPoint.y + (_hR <= 0 ? _hR : 0));

		// 设置窗体的位置
		wnd.rectWindow.setUIPos(wnd.rectWindow.anchoredPosition + _localPoint);
	}
	#endregion


	#region UI 响应


	/// <summary>
	/// 点击关闭按钮。
	/// </summary>
	private void _onClickCloseBtn(GameObject _go) {
		// Closing goes through the UI queue's Esc rollback instead of hiding this window directly.
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
	}


	#endregion
}
