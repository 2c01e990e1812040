/*
 * Builds the two social lookup requests by copying each id of the given list, in order and with
 * duplicates kept, into the message's own list.
 */
using System.Collections.Generic;
using OBLANOR.p023_SocialOp;

public static class WCGGSWriter_023_SocialOp{

	// 根据uid获取facebook账号

	public static OBLANOR_023_001_ReqFBInfoByUidList make_001_ReqFBInfoByUidList(
		List<long> _uids
	){
		OBLANOR_023_001_ReqFBInfoByUidList _retMSG	= new OBLANOR_023_001_ReqFBInfoByUidList();
		// A null list throws here, and an empty one yields a request with no ids.
		for(int i=0;i<_uids.Count;i++) {
			_retMSG.getUids().Add(_uids[i]);
		}

		return _retMSG;
	}

	// 根据facebookId获取账号

	public static OBLANOR_023_002_ReqFBInfoByFbIdList make_002_ReqFBInfoByFbIdList(
		List<long> _fbIds
	){
		OBLANOR_023_002_ReqFBInfoByFbIdList _retMSG	= new OBLANOR_023_002_ReqFBInfoByFbIdList();
		for(int i=0;i<_fbIds.Count;i++) {
			_retMSG.getFbIds().Add(_fbIds[i]);
		}

		return _retMSG;
	}

}
