/*
 * A lazily created singleton shop manager for the GEM shop type, built on LANRARIACommonShopMgr;
 * the public constructor still allows other instances.
 */
using Common;

public class LANRARIASilverShopMgr : LANRARIACommonShopMgr {
	private static LANRARIASilverShopMgr												_g_instance = null;

	#region 构造函数

	public LANRARIASilverShopMgr(EWCGShopType _shopType) : base(_shopType) {
	}
	#endregion

	public static LANRARIASilverShopMgr instance {
		get {
			if (_g_instance == null) {
				_g_instance = new LANRARIASilverShopMgr(EWCGShopType.GEM);
			}
			return _g_instance;
		}
	}
}
