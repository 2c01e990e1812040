/*
 * Builds outgoing buff requests: one with no fields for the whole buff list, and one that carries
 * a single buff id set on the new message.
 */
using OBLANOR.p022_BuffOp;

public static class WCGGSWriter_022_PlayerBuffOp{

	// 请求玩家当前所有Buff

	public static OBLANOR_022_001_ReqBuffList make_001_ReqBuffList(
	){
		OBLANOR_022_001_ReqBuffList _retMSG	= new OBLANOR_022_001_ReqBuffList();

		return _retMSG;
	}

	// 请求指定 BuffId 的Buff信息

	public static OBLANOR_022_002_ReqGetBuffInfo make_002_ReqGetBuffInfo(
		long _buffID
	){
		OBLANOR_022_002_ReqGetBuffInfo _retMSG	= new OBLANOR_022_002_ReqGetBuffInfo();
		_retMSG.setBuffId(_buffID);

		return _retMSG;
	}

}
