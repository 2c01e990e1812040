/*
 * MonoBehaviour that takes everything coming back from native code and from the YouMe voice and IM
 * SDKs and forwards it unchanged to singleton managers. connectSDKToUnity hands generic SDK
 * replies to WCGSDKAccessMgr. Start registers this object with the voice SDK by its GameObject
 * name and with the IM SDK as a listener. OnApplicationPause pauses or resumes both SDKs, and each
 * listener method passes its arguments to the manager for its group. The class keeps no state of
 * its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using YouMe;
using LitJson;
using YIMEngine;


public class WCGUnitySDKAccess : MonoBehaviour, LoginListen, MessageListen, AudioPlayListen, ContactListen, DownloadListen, ReconnectListen
{
    /// <summary>
    /// Single-string entry point for SDK replies; WCGSDKAccessMgr does all parsing and routing.
    /// </summary>
    public void connectSDKToUnity(string _jsonStr)
    {
        WCGSingleton<WCGSDKAccessMgr>.instance.connectSDKToUnity(_jsonStr);
    }

    /***************** MonoBehaviour *****************/
    protected internal void Start()
    {
        // The voice SDK gets only this GameObject's name, while the IM SDK below gets this
        // instance, and only when IM is enabled.
        WCGSingleton<WCGYouMeTalkSDKMgr>.instance.SetCallback(gameObject.name);

        if (false != WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.isEnableYouMeIMSDK)
        {
            WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.SetCallback(this);
        }
    }

    protected internal void OnApplicationPause(bool isPause)
    {
        // The IM manager hears about every pause change, even with IM disabled; only the direct
        // IMAPI calls below check isEnableYouMeIMSDK.
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.OnApplicationPause(isPause);

        if (isPause == true)
        {
            // The voice channel is paused and resumed whether or not IM is enabled.
            YouMeVoiceAPI.GetInstance().PauseChannel();
            if (WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.isEnableYouMeIMSDK)
            {
                IMAPI.Instance().OnPause();
            }
        }
        else if (isPause == false)
        {
            YouMeVoiceAPI.GetInstance().ResumeChannel();
            if (WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.isEnableYouMeIMSDK)
            {
                IMAPI.Instance().OnResume();
            }
        }
    }

    //0 状态相关回调
    //当语音频道状态发生变化后，通过回调来通知用户频道状态的具体变化情况。
    private void OnEvent(string strParam)
    {
        // These three voice-SDK handlers are private and take one raw string; this class never
        // calls them itself, and each passes the string on unparsed to WCGYouMeTalkSDKCallBackMgr.
        WCGSingleton<WCGYouMeTalkSDKCallBackMgr>.instance.OnEvent(strParam);
    }

    //1 多人实时对话REST API相关回调
    //通过到游密REST API的请求后的结果回调。
    private void OnRequestRestApi(string strParam)
    {
        WCGSingleton<WCGYouMeTalkSDKCallBackMgr>.instance.OnRequestRestApi(strParam);
    }

    //2 多人实时对话频道成员变更相关回调
    private void OnMemberChange(string strParam)
    {
        WCGSingleton<WCGYouMeTalkSDKCallBackMgr>.instance.OnMemberChange(strParam);
    }


    //IM
    public void OnLogin(ErrorCode errorcode, string strYouMeID)
    {
        // Login and logout results go to the login listener manager; the error code and YouMe ID
        // are passed through unchecked.
        WCGSingleton<WCGYouMeIMSDKLoginListenMgr>.instance.OnLogin(errorcode, strYouMeID);
    }

    //登出回包
    public void OnLogout()
    {
        WCGSingleton<WCGYouMeIMSDKLoginListenMgr>.instance.OnLogout();
    }

    //文本消息发送后状态回调 
    public void OnSendMessageStatus(UInt64 iRequestID, ErrorCode errorcode, UInt32 sendTime, bool isForbidRoom, int reasonType, UInt64 forbidEndTime)
    {
        // From here to OnRecordVolume, each message-listener callback forwards its arguments in
        // the same order to LANRARIAYouMeIMSDKMessageListenMgr, including the room-forbid fields.
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnSendMessageStatus(iRequestID, errorcode, sendTime, isForbidRoom, reasonType, forbidEndTime);
    }

    // 通知业务层收到新消息
    public void OnRecvMessage(MessageInfoBase message)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnRecvMessage(message);
    }

    //开始发送语音消息回调
    public void OnStartSendAudioMessage(UInt64 iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnStartSendAudioMessage(iRequestID, errorcode, strText, strAudioPath, iDuration);
    }

    //语音消息发送后状态回调
    public void OnSendAudioMessageStatus(UInt64 iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration, UInt32 sendTime, bool isForbidRoom, int reasonType, UInt64 forbidEndTime)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnSendAudioMessageStatus(iRequestID, errorcode, strText, strAudioPath, iDuration, sendTime, isForbidRoom, reasonType, forbidEndTime);
    }

    //查询历史消息结果（如果设置来自服务器，fromServer为true，默认从本地aosqlite文件查询）
    public void OnQueryHistoryMessage(ErrorCode errorcode, string targetID, int remain, List<HistoryMsg> messageList)
    {
        // The history callbacks hand the SDK's message lists and remain count straight to the
        // manager.
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnQueryHistoryMessage(errorcode, targetID, remain, messageList);
    }

    //查询房间历史消息结果（_fromServer为true，默认从本地aosqlite文件查询）
    public void OnQueryRoomHistoryMessageFromServer(ErrorCode errorcode, string roomID, int remain, List<MessageInfoBase> messageList)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnQueryRoomHistoryMessageFromServer(errorcode, roomID, remain, messageList);
    }

    //查询单聊历史消息（从服务器查询）
    public void OnQuerySessionHistoryMsgFromServer(ErrorCode errorcode, string userID, List<MessageInfoBase> messageList)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnQuerySessionHistoryMsgFromServer(errorcode, userID, messageList);
    }

    /// <summary>
    /// Unlike the send-status callbacks, this one takes the error code before the request ID, and
    /// that order is kept when forwarding.
    /// </summary>
    public void OnStopAudioSpeechStatus(ErrorCode errorcode, UInt64 iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnStopAudioSpeechStatus(errorcode, iRequestID, strDownloadURL, iDuration, iFileSize, strLocalPath, strText);
    }

    /// <summary>
    /// Only the chat type and target ID are passed, with no message body.
    /// </summary>
    public void OnRecvNewMessage(ChatType chatType, string targetID)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnRecvNewMessage(chatType, targetID);
    }

    //举报结果通知回调
    public void OnAccusationResultNotify(AccusationDealResult result, string userID, UInt32 accusationTime)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnAccusationResultNotify(result, userID, accusationTime);
    }

    //获取被禁言用户列表回调
    public void OnGetForbiddenSpeakInfo(ErrorCode errorcode, List<ForbiddenSpeakInfo> forbiddenSpeakList)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnGetForbiddenSpeakInfo(errorcode, forbiddenSpeakList);
    }

    //听写文本返回
    public void OnGetRecognizeSpeechText(UInt64 iRequestID, ErrorCode errorcode, string text)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnGetRecognizeSpeechText(iRequestID, errorcode, text);
    }

    //屏蔽、不屏蔽结果回调
    public void OnBlockUser(ErrorCode errorcode, string userID, bool block)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnBlockUser(errorcode, userID, block);
    }

    //取消所有屏蔽的结果回调
    public void OnUnBlockAllUser(ErrorCode errorcode)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnUnBlockAllUser(errorcode);
    }

    //获取用户屏蔽列表结果回调
    public void OnGetBlockUsers(ErrorCode errorcode, List<string> userList)
    {
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnGetBlockUsers(errorcode, userList);
    }

    //当前说话音量
    public void OnRecordVolume(int volume)
    {
        // Volume values are forwarded without scaling or clamping.
        WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>.instance.OnRecordVolume(volume);
    }

    //AudioPlay
    //播放语音完成
    public void OnPlayCompletion(ErrorCode errorcode, string path)
    {
        // Playback-completion and microphone-status events go to the audio-play listener manager.
        WCGSingleton<WCGYouMeIMSDKAudioPlayListenMgr>.instance.OnPlayCompletion(errorcode, path);
    }

    //麦克风状态变化通知回调
    public void OnGetMicrophoneStatus(AudioDeviceStatus status)
    {
        WCGSingleton<WCGYouMeIMSDKAudioPlayListenMgr>.instance.OnGetMicrophoneStatus(status);
    }


    //Contact
    //获取联系人/最近会话列表
    public void OnGetContact(List<ContactsSessionInfo> contactLists)
    {
        // Contact-list, user-info and user-status results go to the contact listener manager
        // unchanged.
        WCGSingleton<WCGYouMeIMSDKContactListenMgr>.instance.OnGetContact(contactLists);
    }

    //返回查询用户信息
    public void OnGetUserInfo(ErrorCode code, string userID, IMUserInfo userInfo)
    {
        WCGSingleton<WCGYouMeIMSDKContactListenMgr>.instance.OnGetUserInfo(code, userID, userInfo);
    }

    //返回查询用户状态。
    public void OnQueryUserStatus(ErrorCode code, string userID, UserStatus status)
    {
        WCGSingleton<WCGYouMeIMSDKContactListenMgr>.instance.OnQueryUserStatus(code, userID, status);
    }


    /// Downloadm 事件监听
    //下载上传的音频或者图片等文件  
    public void OnDownload(ErrorCode errorcode, MessageInfoBase message, string strSavePath)
    {
        // Both download callbacks go to the download listener manager with the save path as the
        // SDK reports it.
        WCGSingleton<WCGYouMeIMSDKDownloadListenMgr>.instance.OnDownload(errorcode, message, strSavePath);
    }

    //通过文件url下载语音或者图片文件
    //strFromUrl下载源URL，strSavePath保存路径（可为空，即只下载，返回临时路径，3天有效），
    public void OnDownloadByUrl(ErrorCode errorcode, string strFromUrl, string strSavePath)
    {
        WCGSingleton<WCGYouMeIMSDKDownloadListenMgr>.instance.OnDownloadByUrl(errorcode, strFromUrl, strSavePath);
    }


    /// Reconnect监听
    //开始断线重连
    public void OnStartReconnect()
    {
        // The start of reconnection and each reconnect result go to the reconnect listener
        // manager.
        WCGSingleton<LANRARIAYouMeIMSDKReconnectListenMgr>.instance.OnStartReconnect();
    }

    //重新连接后，收到在线消息通知，如果有多个，这里会回调多次，业务层要处理这种情况
    public void OnRecvReconnectResult(ReconnectResult result)
    {
        // Repeated results are not merged here; each one reaches the manager as its own call.
        WCGSingleton<LANRARIAYouMeIMSDKReconnectListenMgr>.instance.OnRecvReconnectResult(result);
    }
}
