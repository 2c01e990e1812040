/*
 * Handles the reply to deleting a recommendation: a null message is ignored, a nonzero error code
 * raises a one-button translated message, and success has no further effect here.
 */
using UnityEngine;

public class WCGGSSubDealer_007_007_RetDeleteRecommend : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_007_RetDeleteRecommend>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_007_RetDeleteRecommend _msg)
	{
		if (_msg == null) {
			return;
		}

		if(_msg.getErrCode() != 0)
		{
			// The key is built from the error code, so code 5 looks up "#*friend_error_5".
			WCGPMesMgr.instance.showOneBtnMes(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage(
					string.Format("#*friend_error_{0}", _msg.getErrCode())),
				WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
				null);
			return;
		}
	}
}
