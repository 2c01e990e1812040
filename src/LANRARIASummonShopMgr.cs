/*
 * A lazily created singleton shop manager for the SUMMON shop type, built on
 * LANRARIACommonShopMgr; the public constructor still allows other instances.
 */
using Common;

public class LANRARIASummonShopMgr : LANRARIACommonShopMgr {
	private static LANRARIASummonShopMgr												_g_instance = null;

	#region 构造函数

	public LANRARIASummonShopMgr(EWCGShopType _shopType) : base(_shopType) {
	}
	#endregion

	public static LANRARIASummonShopMgr instance {
		get {
			if (_g_instance == null) {
				_g_instance = new LANRARIASummonShopMgr(EWCGShopType.SUMMON);
			}
			return _g_instance;
		}
	}
}
