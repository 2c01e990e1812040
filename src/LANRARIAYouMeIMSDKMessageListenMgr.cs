using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


/// <summary>
/// Receives the IM SDK's message-listener callbacks. Only speech-to-text results and record volume
/// are forwarded to the IM manager; the other handlers are intentionally empty, so those events are
/// ignored.
/// </summary>
public class LANRARIAYouMeIMSDKMessageListenMgr : WCGSingleton<LANRARIAYouMeIMSDKMessageListenMgr>
{
	/**
     * 发送消息状态返回
     * @params iRequestID 消息请求ID，调用发送消息接口时可以获取。
     * @params errorcode 发送消息的错误码。
     * @params sendTime 消息发送的时间（服务器）分钟数。
     * @params isForbidRoom 是否被禁言自动添加的反思消息。
     * @params reasonType 禁言自动添加的反思消息禁言原因类型。
     * @params forbidEndTime 禁言自动添加的反思消息禁言结束时间。
     * @参考 <禁言机制封装string >
     */
    public void OnSendMessageStatus(UInt64 iRequestID, YIMEngine.ErrorCode errorcode, UInt32 sendTime, bool isForbidRoom, int reasonType, UInt64 forbidEndTime)
    {
    }

    /**
     * 接收文本消息回调
     * @params message 消息
     */
    public void OnRecvMessage(YIMEngine.MessageInfoBase message)
    {
    }

    /**
     * 文本信息和音频一起发送，回调文本信息发送状态以及生成该语音的requestID，以便于上层对于相应结果的对应处理
     * @params iRequestID 消息请求ID，调用发送接口时候可以获取。
     * @params errorcode 文本消息的发送状态: 0成功/1超时/7消息接口没有初始化/82不可重试错误码/83消息内容为空/84需要重试
     * @params strText 文本消息的发送内容。
     * @params strAudioPath 录制的音频文件路径。
     * @params iDuration 录制时长，0为不发送音频，上层可以对这个属性做判断。
     */
    public void OnStartSendAudioMessage(UInt64 iRequestID, YIMEngine.ErrorCode errorcode, string strText, string strAudioPath, int iDuration)
    {
    }

    /**
     * 发送音频消息回调
     * @params iRequestID 消息请求ID，调用发送消息接口时可以获取。
     * @params errorcode 发送消息的错误码
     * @params strText 发送的文本消息
     * @params strAudioPath 发送的音频文件所在路径
     * @params iDuration 音频的时长
     * @ 83消息内容为空 84需要重试
     * @params sendTime 消息发送的时间（服务器）分钟数
     * @params isForbidRoom 是否禁言
     * @params reasonType 禁言原因类型
     * @params forbidEndTime 禁言结束时间
     * @ 参考 <禁言机制封装string>
     */
    public void OnSendAudioMessageStatus(UInt64 iRequestID, YIMEngine.ErrorCode errorcode, string strText, string strAudioPath, int iDuration, UInt32 sendTime, bool isForbidRoom, int reasonType, UInt64 forbidEndTime)
    {
    }

    /**
     * 单聊拉去历史消息回调
     * @params errorcode 过滤状态
     * @params targetID 获取抽个人的历史消息
     * @params remain 剩余的单聊历史消息的条数
     * @参考<消息过滤 string>
     */
    public void OnQueryHistoryMessage(YIMEngine.ErrorCode errorcode, string targetID, int remain, List<YIMEngine.HistoryMsg> messageList)
    {
    }

    /**
     *  从服务器获取聊天室历史信息
     * @params errorcode 消息状态回调
     * @params roomID 当前房间 ID
     * @params remain 历史记录的条数
     * @params messageList 消息列表
     * @参考 <拉取上一次到第一次的消息string >
     */
    public void OnQueryRoomHistoryMessageFromServer(YIMEngine.ErrorCode errorcode, string roomID, int remain, List<YIMEngine.MessageInfoBase> messageList)
    {
    }

    /**
     * 从服务器端获取指定用户会话中的历史消息
     * @params errorcode 错误码（是否获取成功）
     * @params userID 用户 ID
     * @params messageList 消息列表
     */
    public void OnQuerySessionHistoryMsgFromServer(YIMEngine.ErrorCode errorcode, string userID, List<YIMEngine.MessageInfoBase> messageList)
    {
    }

    /**
     * 语音转文字通知
     * @params errorcode 错误码
     * @params iRequestID 录制的音频文件 ID
     * @params strDownloadURL 录制的音频文件的下载 URL
     * @params iDuration 录制时长，0为不发送音频，上层可以对这个属性做判断
     * @params iFileSize 录制音频文件大小
     * @params strLocalPath 本地存储路径
     * @params strText 录制音频转换为文本
     */
    public void OnStopAudioSpeechStatus(YIMEngine.ErrorCode errorcode, UInt64 iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText)
    {
        // Collapses the SDK error code to a bool, so the manager cannot tell one failure kind from
        // another. On failure the manager discards the other fields and hands its callback a null
        // info.
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.retStartAudioSpeech (errorcode == YIMEngine.ErrorCode.Success, iRequestID, strDownloadURL, iDuration, iFileSize, strLocalPath, strText);
    }

    /**
     * 收到新消息回调
     * @params chatType 会话类型
     * @params targetID 接收者为用户 ID 则表示一对一聊天，为房间 ID 则表示此消息来自聊天室
     */
    public void OnRecvNewMessage(YIMEngine.ChatType chatType, string targetID)
    {
    }

    /**
     * 消息举报结果通知
     * @params result 消息违规被举报的状态通知消息的结果（允许登录聊天室 ，不允许登录聊天室。）
     * @params userID 用户 ID
     * @params accusationTime  被举报时间
     */
    public void OnAccusationResultNotify(YIMEngine.AccusationDealResult result, string userID, UInt32 accusationTime)
    {
    }

    /**
     * 获取禁言信息
     * @params errorcode 错误码
     * @params forbiddenSpeakList 禁言信息列表
     * @参考 <禁言机制封装string >
     */
    public void OnGetForbiddenSpeakInfo(YIMEngine.ErrorCode errorcode, List<YIMEngine.ForbiddenSpeakInfo> forbiddenSpeakList)
    {
    }

    /**
     * 语音转写请求回调
     * @params iRequestID 录制的音频文件 ID
     * @params errorcode 错误码
     * @params text 录制音频转换为文本
     */
    public void OnGetRecognizeSpeechText(UInt64 iRequestID, YIMEngine.ErrorCode errorcode, string text)
    {
    }

    /**
     * 屏蔽某个用户的接收到的消息
     * @params errorcode 错误码
     * @params userID 指定屏蔽的用户 ID
     * @params block 是否屏蔽
     * @参考  <消息过滤 string>
     */
    public void OnBlockUser(YIMEngine.ErrorCode errorcode, string userID, bool block)
    {
    }

    /**
     * 预留接口
     * 取消屏蔽所有人的接受到的消息
     * @params errorcode 错误码
     * @参考  <屏蔽接口string >
     */
    public void OnUnBlockAllUser(YIMEngine.ErrorCode errorcode)
    {
    }

    /**
     * 预留接口
     * 获取被屏蔽的用户列表
     * @params errorcode 错误码
     * @params userList 用户 ID 集合
     * @参考 <屏蔽接口string >
     */
    public void OnGetBlockUsers(YIMEngine.ErrorCode errorcode, List<string> userList)
    {
    }

    /**
     *  消息接口录音音量回调超过 0 表示：有录音声音输入，具体声音大小代表当前音量；0
     * 表示：录音超时关闭了，Duration 达到最长录音时间
     * 或调用了 StopAudioMessage 接口之后关闭麦克风。
     * @params volume 0 最小，16 最大
     */
    public void OnRecordVolume(int volume)
    {
		// Passes the volume through unchanged. By the SDK contract above, 0 means recording
		// stopped (timeout or StopAudioMessage) and 16 is the loudest.
		WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.retSetOnRecordVolumeDelegate (volume);
    }
}
