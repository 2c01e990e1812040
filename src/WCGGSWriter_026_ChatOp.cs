/*
 * Builds chat requests. Each one creates a new message and copies its arguments onto it:
 * other-user lookup, report fetch and end-time update by report uid, normal and big-horn sends by
 * session id and text, a session switch by index, and a user report.
 */
using OBLANOR.p026_ChatOp;

public static class WCGGSWriter_026_ChatOp{

	// 请求其他玩家信息

	public static OBLANOR_026_001_ReqOtherUser make_001_ReqOtherUser(
		long			_gameUid
	){
		OBLANOR_026_001_ReqOtherUser	_retMSG = new OBLANOR_026_001_ReqOtherUser();
		_retMSG.setOtherGameUid(_gameUid);

		return _retMSG;
	}

	// 根据report id获取report数据

	public static OBLANOR_026_002_ReqChatReport make_002_ReqChatReport(
		long			_reportUid
	){
		OBLANOR_026_002_ReqChatReport	_retMSG = new OBLANOR_026_002_ReqChatReport();
		_retMSG.setReportUid(_reportUid);

		return _retMSG;
	}

	// 修改report的结束时间

	public static OBLANOR_026_003_ReqSetChatReportEndTime make_003_ReqSetChatReportEndTime(
		long			_reportUid
	){
		OBLANOR_026_003_ReqSetChatReportEndTime	_retMSG = new OBLANOR_026_003_ReqSetChatReportEndTime();
		_retMSG.setReportUid(_reportUid);

		return _retMSG;
	}

	// 发送聊天

	public static OBLANOR_026_004_ReqPushMsg make_004_ReqPushMsg(
		long			_sessionId,
		string			_content
	){
		OBLANOR_026_004_ReqPushMsg	_retMSG = new OBLANOR_026_004_ReqPushMsg();
		_retMSG.setSessionId(_sessionId);
		// Content is copied as given, with no length or empty check before sending.
		_retMSG.setContent(_content);

		return _retMSG;
	}

	// 发送聊天

	public static OBLANOR_026_005_ReqPushBigHornMsg make_005_ReqPushBigHornMsg(
		long			_sessionId,
		string			_content
	){
		// These fields match make_004_ReqPushMsg; only the message class marks this as a big-horn
		// send.
		OBLANOR_026_005_ReqPushBigHornMsg	_retMSG = new OBLANOR_026_005_ReqPushBigHornMsg();
		_retMSG.setSessionId(_sessionId);
		_retMSG.setContent(_content);

		return _retMSG;
	}

	// 切换session

	public static OBLANOR_026_006_ReqChgSession make_006_ReqChgSession(
		int				_oldSessionIdx,
		int				_newSessionIdx
	){
		// Session switches use int indices, not the long session ids that the send builders take.
		OBLANOR_026_006_ReqChgSession	_retMSG = new OBLANOR_026_006_ReqChgSession();
		_retMSG.setOldSessionIdx(_oldSessionIdx);
		_retMSG.setNewSessionIdx(_newSessionIdx);

		return _retMSG;
	}

	// 举报

	public static OBLANOR_026_007_ReqReport make_007_ReqReport(
		long			_targetUid,
		int				_types,
		string			_content
	){
		OBLANOR_026_007_ReqReport	_retMSG = new OBLANOR_026_007_ReqReport();
		_retMSG.setTargetUid(_targetUid);
		// _types goes to the report-type field unchanged.
		_retMSG.setReportType(_types);
		_retMSG.setContent(_content);

		return _retMSG;
	}

}
