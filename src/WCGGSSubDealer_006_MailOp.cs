/*
 * Handles mail replies and pushes: the mail list, reading a mail, taking attachments one at a time
 * or all at once, deleting one or several mails, and new mail pushed by the server. Each class
 * binds one ZALSALIO.p006_MailOp message through WCGSubDealer and passes the result to the shared
 * LANRARIAEmailMgr. Every handler logs an error and returns on a null message. Failures show
 * either a center tip or a one-button box with translated text. The mail list reply also counts a
 * step in reqBeforePlayerInfoStepCounter.
 */
using UnityEngine;

//TRC039请求玩家邮件列表
public class WCGGSSubDealer_006_001_ReqMailList : WCGSubDealer<ZALSALIO.p006_MailOp.ZALSALIO_006_001_RetMailList>
{
	public WCGGSSubDealer_006_001_ReqMailList()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p006_MailOp.ZALSALIO_006_001_RetMailList _msg)
	{
		if(_msg == null)
		{
			Debug.LogError("ZALSALIO_006_001_RetMailList msg is null!");
			return;
		}

		//mail list     
		for (int i = 0; i < _msg.getMailList().Count; i++)
		{
			// Each mail goes through addNewEmail, the same call the new-mail push uses, so both
			// paths add mail in the same way.
			WCGSingleton<LANRARIAEmailMgr>.instance.addNewEmail(_msg.getMailList()[i]);			
		}

		// The step is counted only after all mails are added; a null message returns above and is
		// not counted.
		WCGGSClientListener.reqBeforePlayerInfoStepCounter.addDoneStepCount();
	}
}

//trc040 请求阅读玩家邮件
public class WCGGSSubDealer_006_002_ReqReadMail : WCGSubDealer<ZALSALIO.p006_MailOp.ZALSALIO_006_002_RetReadMail>
{
	public WCGGSSubDealer_006_002_ReqReadMail()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p006_MailOp.ZALSALIO_006_002_RetReadMail _msg)
	{
		if(_msg == null)
		{
			Debug.LogError("ZALSALIO_006_002_RetReadMail msg is null!");
			return;
		}

		if(_msg.getErrorCode() != 0)
		{
			// The translation key is built from the error code itself, so a code of 5 looks up
			// "#*5".
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _msg.getErrorCode()));
			return;
		}			

		WCGSingleton<LANRARIAEmailMgr>.instance.setEmailRead(_msg.getMailInfo());
	}
}

//TRC041 请求领取一封你邮件的附件
public class WCGGSSubDealer_006_003_ReqPickUpMail : WCGSubDealer<ZALSALIO.p006_MailOp.ZALSALIO_006_003_RetPickUpMail>
{
	public WCGGSSubDealer_006_003_ReqPickUpMail()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p006_MailOp.ZALSALIO_006_003_RetPickUpMail _msg)
	{
		if(_msg == null)
		{
			Debug.LogError("ZALSALIO_006_003_RetPickUpMail msg is null!");
			return;
		}

		if(_msg.getErrorCode() != 0)
		{
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reward_acquisition_failure"),WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			return;
		}

		// Only the mail id from the reply is passed to getRewardResult.
		WCGSingleton<LANRARIAEmailMgr>.instance.getRewardResult(_msg.getMailId());
	}
}

//TRC042 请求领取所有附件
public class WCGGSSubDealer_006_004_ReqQuickPickUpMail : WCGSubDealer<ZALSALIO.p006_MailOp.ZALSALIO_006_004_RetQuickPickUpMail>
{
	public WCGGSSubDealer_006_004_ReqQuickPickUpMail()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p006_MailOp.ZALSALIO_006_004_RetQuickPickUpMail _msg)
	{
		if(_msg == null)
		{
			Debug.LogError("ZALSALIO_006_004_RetQuickPickUpMail msg is null!");
			return;
		}

		// This reply is judged by its id list rather than by an error code. An empty list shows
		// the failure box, and a non-empty one hands all the ids to getAllRewardResult.
		if(_msg.getMailIds().Count == 0)
		{
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reward_acquisition_failure"),WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			return;
		}
		else
		{
			WCGSingleton<LANRARIAEmailMgr>.instance.getAllRewardResult(_msg.getMailIds());
		}
	}
}


//trc043请求从玩家列表中分离一封邮件
public class WCGGSSubDealer_006_005_ReqDelmail : WCGSubDealer<ZALSALIO.p006_MailOp.ZALSALIO_006_005_RetDelMail>
{
	public WCGGSSubDealer_006_005_ReqDelmail()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p006_MailOp.ZALSALIO_006_005_RetDelMail _msg)
	{
		if(_msg == null)
		{
			Debug.LogError("ZALSALIO_006_005_RetDelMail msg is null!");
			return;
		}

		if(_msg.getErrorCode() != 0)
		{
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*email_delete_failure"),WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			return;
		}		

		// The mail is removed from the manager only after the server reports success.
		WCGSingleton<LANRARIAEmailMgr>.instance.removeEmail(_msg.getMailId());
	}
}
//trc044 快速删除邮件
public class WCGGSSubDealer_006_006_ReqQuickDelMail : WCGSubDealer<ZALSALIO.p006_MailOp.ZALSALIO_006_006_RetQuickDelMail>
{
	public WCGGSSubDealer_006_006_ReqQuickDelMail()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p006_MailOp.ZALSALIO_006_006_RetQuickDelMail _msg)
	{
		if(_msg == null)
		{
			Debug.LogError("ZALSALIO_006_006_RetQuickDelMail msg is null!");
			return;
		}		

		// No error code is read here; the id list is passed to removeEmailWithList as received.
		WCGSingleton<LANRARIAEmailMgr>.instance.removeEmailWithList(_msg.getMailIds());
	}
}


//TRC045 服务器推送新邮件 
public class WCGGSSubDealer_006_020_OnAddMail : WCGSubDealer<ZALSALIO.p006_MailOp.ZALSALIO_006_020_OnAddMail>
{
	public WCGGSSubDealer_006_020_OnAddMail()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p006_MailOp.ZALSALIO_006_020_OnAddMail _msg)
	{
		if(_msg == null)
		{
			Debug.LogError("ZALSALIO_006_020_OnAddMail msg is null!");
			return;
		}

		WCGSingleton<LANRARIAEmailMgr>.instance.addNewEmail(_msg.getMailInfo());
	}
}
