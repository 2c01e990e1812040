/// <summary>
/// Maps a shop type to the singleton manager that serves it, in two views: as the purchase-protocol
/// handler and as the common shop manager. Both methods map the same seven types to the same
/// instances, with GEM going to LANRARIASilverShopMgr, and return null for any other type. Callers
/// such as LANRARIAShopGoodsInfo.confirmBuy stop when they get null.
/// </summary>
public class LANRARIAShopProtocolMgr : WCGSingleton<LANRARIAShopProtocolMgr> {
	public LANRARIAShopProtocolMgr() {
	}

    /// <summary>
    /// A new shop type needs a branch here and in getShopMgr so the two mappings stay in step.
    /// </summary>
    public _IShopProtoDeal getShopProtoDeal(EWCGShopType _shopType) {
        if (_shopType == EWCGShopType.DAILY) {
            return LANRARIADailyShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.GEM) {
            return LANRARIASilverShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.GUILD) {
            return LANRARIAGuildShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.SUMMON) {
            return LANRARIASummonShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.GIFT) {
            return LANRARIAGiftShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.ARENA) {
            return LANRARIAArenaShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.COMM) {
            return LANRARIACommShopMgr.instance;
        }
		return null;
    }

    public LANRARIACommonShopMgr getShopMgr(EWCGShopType _shopType) {
		if (_shopType == EWCGShopType.DAILY) {
            return LANRARIADailyShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.GEM) {
            return LANRARIASilverShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.GUILD) {
            return LANRARIAGuildShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.SUMMON) {
            return LANRARIASummonShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.GIFT) {
            return LANRARIAGiftShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.ARENA) {
            return LANRARIAArenaShopMgr.instance;
        }
        else if (_shopType == EWCGShopType.COMM) {
            return LANRARIACommShopMgr.instance;
        }
		return null;
    }
}
