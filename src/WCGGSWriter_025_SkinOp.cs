/*
 * Builds skin requests. The set-using and update variants fill the same actor and skin id pair and
 * differ only in the message class they create.
 */
using OBLANOR.p025_SkinOp;

public static class WCGGSWriter_025_SkinOp{

	// 请求用户所有皮肤信息

	public static OBLANOR_025_001_ReqAllSkinInfoList make_001_ReqAllSkinInfoList(
	){
		return new OBLANOR_025_001_ReqAllSkinInfoList();
	}

	// 设置当前使用皮肤

	public static OBLANOR_025_002_ReqSetUsingSkin make_002_ReqSetUsingSkin(
		long			_actorId,
		long			_skinId
	){
		OBLANOR_025_002_ReqSetUsingSkin	_retMSG = new OBLANOR_025_002_ReqSetUsingSkin();

		// Actor and skin ids pass through unchanged.
		_retMSG.setActorID(_actorId);
		_retMSG.setSkinID(_skinId);
		return _retMSG;
	}

	// 更新皮肤信息（新手引导之用）

	public static OBLANOR_025_003_ReqUpdateSkinInfo make_003_ReqUpdateSkinInfo(
		long			_actorId,
		long			_skinId
	){
		OBLANOR_025_003_ReqUpdateSkinInfo	_retMSG = new OBLANOR_025_003_ReqUpdateSkinInfo();

		// These are the same field setters as make_002_ReqSetUsingSkin; only the message class
		// differs.
		_retMSG.setActorID(_actorId);
		_retMSG.setSkinID(_skinId);
		return _retMSG;
	}

	// 购买皮肤

	public static OBLANOR_025_004_ReqBuySkin make_004_ReqBuySkin(
		long			_skinId
	){
		OBLANOR_025_004_ReqBuySkin	_retMSG = new OBLANOR_025_004_ReqBuySkin();

		// Buying sends only the skin id, with no actor.
		_retMSG.setSkinID(_skinId);
		return _retMSG;
	}

}
