using UnityEngine;
using System.Collections.Generic;
using Common;

/// <summary>
/// Player base info.
/// </summary>
public class PlayerBaseInfo {
	//0玩家ID
	protected long _m_lUid;
	//1玩家名字
	protected string _m_sPlayerName;
	//2当前头像
	protected WCGPlayerIconRefObj _m_tCurHead;
	//3当前外饰（头框ID）
	protected WCGIconBgk  _m_cCurIconBgk;
	//4玩家参数
	protected Dictionary<int, long> _m_dPlayerParam;
	protected WCGAppLoginPlatformRefObj _m_alpfAppLoginPlatformRef;

	/// <summary>
	/// The result.
	/// </summary>
	protected long _m_lResult;



	//自己没有头像和头框时的默认值
	private WCGIconBgk _m_dDefaultIconBgk;
	/// <summary>
	/// Both defaults are loaded from the config tables on first access and then cached for the life
	/// of this object.
	/// </summary>
	private WCGGTextureIndex _m_dDefaultIcon;
	



	/// <summary>
	/// Initializes a new instance of the <see cref="PlayerBaseInfo"/> class.
	/// </summary>
	public PlayerBaseInfo() {
		_m_dPlayerParam = new Dictionary<int, long>();
	}

	/// <summary>
	/// Gets the UID.
	/// </summary>
	/// <value>The UID.</value>
	public long UID {get{return _m_lUid;}}

	/// <summary>
	/// Gets the name of the player.
	/// </summary>
	/// <value>The name of the player.</value>
	public string PlayerName {get{return _m_sPlayerName;}}

	/// <summary>
	/// Gets the default icon bg.
	/// </summary>
	/// <value>The default icon bg.</value>
	public WCGIconBgk defaultIconBgk {
		get {
			if (_m_dDefaultIconBgk == null) {
				_m_dDefaultIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(WCGSingleton<WCGRefCoreMgr>.instance.general.default_player_icon_bgk, false);
			}
			return _m_dDefaultIconBgk;
		}
	}

	/// <summary>
	/// Gets the default icon.
	/// </summary>
	/// <value>The default icon.</value>
	public WCGGTextureIndex defaultIcon {
		get {
			if (_m_dDefaultIcon == null) {
				_m_dDefaultIcon = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(WCGSingleton<WCGRefCoreMgr>.instance.general.default_player_icon).texIcon;
			}
			return _m_dDefaultIcon;
		}
	}

	/// <summary>
	/// Gets the cur icon.
	/// </summary>
	/// <value>The cur icon.</value>
	public WCGGTextureIndex CurIcon {
		get {
            // With no head icon set, the configured default icon is shown.
            if (_m_tCurHead == null) return defaultIcon;
			return _m_tCurHead.texIcon;
		}
	}

	/// <summary>
	/// Gets the cur icon back.
	/// </summary>
	/// <value>The cur icon back.</value>
	public WCGIconBgk curIconBgk {get{return _m_cCurIconBgk;}}

	/// <summary>
	/// Gets the app login platform ref.
	/// </summary>
	/// <value>The app login platform ref.</value>
	public WCGAppLoginPlatformRefObj appLoginPlatformRef {get{return _m_alpfAppLoginPlatformRef;}}

	/// <summary>
	/// Gets the app login platform.
	/// </summary>
	/// <value>The app login platform.</value>
	public EWCGAppLoginPlatformType appLoginPlatFormType {get{return _m_alpfAppLoginPlatformRef != null ? _m_alpfAppLoginPlatformRef.type : EWCGAppLoginPlatformType.NONE;}}

	/// <summary>
	/// Gets the <see cref="PlayerBaseInfo"/> with the specified _type.
	/// </summary>
	/// <param name="_type">_type.</param>
	public long this[EWCGPlayerParam _type] {
		get {
			if (_m_dPlayerParam == null)
				return 0L;
			
			// The shared _m_lResult field is overwritten, and TryGetValue sets it to 0 for a
			// missing key, so absent params read as 0.
			_m_dPlayerParam.TryGetValue((int)_type, out _m_lResult);
			return _m_lResult;
		}
	}

	/// <summary>
	/// Sets the player param.
	/// </summary>
	/// <param name="currencyList">Currency list.</param>
	 public virtual void setPlayerParam(List<ZALSALIO_PlayerParam> currencyList)
	{

	}
}
