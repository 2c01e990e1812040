/// <summary>
/// Receives voice SDK event strings and parses each into an event code and a value. It forwards the
/// results of init, join, leave and speak requests, plus other speakers' voice changes, to the ret
/// methods of the WCGYouMeTalkSDKMgr singleton. Other event codes are accepted and ignored. The two
/// remaining handlers have empty bodies.
/// </summary>
public class WCGYouMeTalkSDKCallBackMgr : WCGSingleton<WCGYouMeTalkSDKCallBackMgr> {
	//引擎回调事件ID，约定为整数
	public void OnEvent(string strParam) {
		// Splits into at most four pieces, so any commas after the third stay inside the last
		// piece; for "5,a,b,c,d" the value used below is "c,d".
		string[] sSplitParam = strParam.Split(new char[]{','}, 4);
		if (null == sSplitParam) {
			return;
		}
		// The first piece is the event code as an integer; int.Parse throws if it is not numeric.
		YouMe.YouMeEvent eEventType = (YouMe.YouMeEvent)int.Parse(sSplitParam[0]);
		// The fourth piece is read for every event, though only the voice on and voice off cases
		// pass it on.
		string sValue1 = sSplitParam[3];
		
		switch (eEventType) {
			case YouMe.YouMeEvent.YOUME_EVENT_INIT_OK:// 0x0001 /* 初始化引擎成功  即可以加入通话 */
			{
				// Init results reach the manager here, which ends the reqInitSDK flow and runs the
				// callbacks waiting on it.
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retInitSDK(true);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_INIT_FAILED:// 0x0002 /* 初始化引擎失败 */
			{
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retInitSDK(false);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_JOIN_OK:// 0x0010 /* 加入房间成功 */
			{
				// Join success and join failure both go to the same manager method, which also
				// starts the next queued join or leave request.
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retJoinChannelMultiModeCallBack(true);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_LEAVED_ALL:// 0x0012 /* 离开所有频道成功 */
			{
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retLeaveChannelAll(true);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_LEAVED_ONE:// 0x0013 /* 离开某个房间成功 */
			{
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retLeaveChannelMultiMode(true);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_JOIN_FAILED:// 0x0011 /* 加入房间失败 */
			{
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retJoinChannelMultiModeCallBack(false);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_REC_FAILED:// (0x0201)
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_RECONNECTING:// 0x0020 /* 连接断开正在重连 */
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_RECONNECTED:// 0x0021 /* 重连成功 */
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_MIC_OFF:// 0x0103 /* 其他人闭麦 */
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_MIC_ON:// 0x0102 /* 其他人开麦 */
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_SPEAKER_ON:// 0x0104 /* 其他人打开扬声器 */
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_SPEAKER_OFF:// 0x0105 /* 其他人关闭扬声器 */
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_VOICE_ON:// 0x0106 /* 其他人开始说话 */
			{
				// The manager parses this value as a long before handing it to its otherVoiceOn
				// listener.
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retOthersVoiceOn(sValue1);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_VOICE_OFF:// 0x0107 /* 其他人停止说话 */
			{
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retOthersVoiceOff(sValue1);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_MY_MIC_LEVEL:
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_MIC_CTR_ON:
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_MIC_CTR_OFF:
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_SPEAKER_CTR_ON:
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_SPEAKER_CTR_OFF:
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_LISTEN_OTHER_ON:
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_LISTEN_OTHER_OFF:
			{
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_SPEAK_SUCCESS:{
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retSpeakToChannel(true);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_SPEAK_FAILED:{
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.retSpeakToChannel(false);
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_RESUMED: {
				break;
			} 
			case YouMe.YouMeEvent.YOUME_EVENT_PAUSED:{
				break;
			} 
			default:
			{
				break;
			}
		}
	}

	//请求音视频服务器用户信息回调
    public void OnRequestRestApi(string strParam) {
	}
	
	//修改用户属性回调, 填写json
	//key:userId 修改成功的用户id, key:attr修改成功的属性
    public void OnMemberChange(string strParam) {
	}
}
