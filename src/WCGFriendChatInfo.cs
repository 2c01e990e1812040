/*
 * Builds a chat entry ready for display from a server chat record. The sender's uid, name, icon
 * and frame come from the local player or from the friend manager, voice content is decoded from
 * JSON, and the text is filtered. Entries sort by chat time through CompareTo. playAudio plays a
 * locally recorded voice directly, or downloads it first, and shows a center tip on failure.
 */
using System;
using Common;

public class WCGFriendChatInfo : IComparable<WCGFriendChatInfo>
{
    /** id */
    private long _m_lId;
    public long id { get { return _m_lId; } }

    /** 发送角色的uid */
    private long _m_lUId;
    public long uId { get { return _m_lUId; } }

    /** 发送角色的消息内容 */
    private string _m_sContent;
    public string content { get { return _m_sContent; } }

    /** 发送者类型 */
    private EWCGFriendChatSender _m_eSender;
    public EWCGFriendChatSender senderType { get { return _m_eSender; } }

    /** 发送角色名字 */
    private string _m_sName;
    public string name { get { return _m_sName; } }

    /** 发送角色头像 */
    private WCGGTextureIndex _m_tiIcon;
    public WCGGTextureIndex icon { get { return _m_tiIcon; } }

    /** 发送的时间 */
    private int _m_iChatTime;
    /// <summary>
    /// Seconds since the message was sent: server time in milliseconds divided by 1000, minus the
    /// stored send second. For example, 1,000,500 ms with a chat time of 900 gives 1000 - 900 =
    /// 100.
    /// </summary>
    public int overTime { get { return (int)(WCGFpsAndPingMgr.instance.serverTimeTag / 1000) - _m_iChatTime; } }

    /** 发送的时间 */
    private DateTime _m_dtChatTime;
    public DateTime chatTime { get { return _m_dtChatTime; } }

    /** 聊天框头饰 */
    private WCGIconBgk _m_iIconBgk;
    public WCGIconBgk iconBgk { get { return _m_iIconBgk; } }

    /** 聊天类型 */
    private EWCGChatMsgType _m_eMsgType;
    public EWCGChatMsgType msgType { get { return _m_eMsgType; } }

    /** 音频信息 */
    private WCGVoiceMsg _m_vmVoiceMsg;
    /** 音频时间长度 */
    public int audioTime { get { return _m_vmVoiceMsg != null ? _m_vmVoiceMsg.durationSec : 0; } }

    public WCGFriendChatInfo(Common.Common_FriendChatInfo _chatInfo)
    {
        _m_eSender = (EWCGFriendChatSender)_chatInfo.getType();
        // A NONE sender returns here, so id, content, time and message type keep their defaults.
        if (_m_eSender == EWCGFriendChatSender.NONE)
        {
            return;
        }
        if (_m_eSender == EWCGFriendChatSender.PLAYER)
        {
            _m_lUId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID;
            _m_sName = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName;
            _m_tiIcon = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.CurIcon;
            _m_iIconBgk = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk;
        }
        else
        {
            // When this uid is not in the friend list, only the uid is set and name, icon and
            // frame stay unset.
            _m_lUId = _chatInfo.getFuid();
            LANRARIAFriendInfo friend = WCGSingleton<WCGFriendMgr>.instance.getFriend(_m_lUId);
            if (friend != null)
            {
                _m_sName = friend.name;
                _m_tiIcon = friend.icon;
                _m_iIconBgk = friend.iconBgk;
                WCGHeadUtility.checkIconAndBgk(ref _m_tiIcon, ref _m_iIconBgk);
            }
        }

        _m_iChatTime = _chatInfo.getChatTime();
        // The chat time is in seconds; multiplying by the long 1000L gives milliseconds without
        // int overflow.
        _m_dtChatTime = LANRARIATimeUtil.FromUTC(_chatInfo.getChatTime() * 1000L);

        _m_eMsgType = (EWCGChatMsgType)_chatInfo.getMsgType();
        // Every non-text type is treated as voice JSON; if parsing fails, the content becomes
        // empty and audioTime is 0.
        if (_m_eMsgType == EWCGChatMsgType.TEXT)
        {
            _m_sContent = _chatInfo.getContent();
        }
        else
        {
            _m_vmVoiceMsg = WCGVoiceMsg.analyzeVoiceJsonData(_chatInfo.getContent());
            _m_sContent = _m_vmVoiceMsg != null ? _m_vmVoiceMsg.text : string.Empty;
        }
        _m_lId = _chatInfo.getId();

        // Runs after both branches, so typed text and voice transcripts are filtered alike.
        WCGSingleton<WCGCharacterDetermineMgr>.instance.replaceIllegalCharacter(ref _m_sContent);
    }

    /// <summary>
    /// Orders only by chat time; other must be non-null.
    /// </summary>
    public int CompareTo(WCGFriendChatInfo other)
    {
        return _m_dtChatTime.CompareTo(other.chatTime);
    }

    public override string ToString()
    {
        return string.Format("UID: {0}, Name: {1}, Chat:  {2}", _m_lUId, _m_sName, _m_sContent);
    }

    /** 播放语音 */
    public void playAudio()
    {
        // Playback needs a voice type, parsed voice data and a known sender; otherwise it only
        // logs an error.
        if (_m_eMsgType != EWCGChatMsgType.VOICE || _m_vmVoiceMsg == null || _m_eSender == EWCGFriendChatSender.NONE)
        {
            UnityEngine.Debug.LogError("Error! 不是语音聊天内容不能播放");
            return;
        }

        // 本地语音直接播放
        if (_m_eSender == EWCGFriendChatSender.PLAYER && !string.IsNullOrEmpty(_m_vmVoiceMsg.localPath))
        {
            WCGSingleton<WCGYouMeIMMgr>.instance.playAudio(_m_vmVoiceMsg.localPath, (bool isSuc) => { _onPlayAudioResult(isSuc); });
        }
        else
        {
            // 下载播放
            WCGSingleton<WCGYouMeIMMgr>.instance.downloadAudio(_m_vmVoiceMsg.url, _m_vmVoiceMsg.id, (bool isSuc, string savePath) =>
            {
                // On a failed download a tip is shown and playback is not attempted.
                if (!isSuc)
                {
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_audio_download_fail"));
                    return;
                }

                WCGSingleton<WCGYouMeIMMgr>.instance.playAudio(savePath, (bool isPlaySuc) => { _onPlayAudioResult(isPlaySuc); });
            });
        }
    }

    /// <summary>
    /// Success needs no action; only failure shows a tip.
    /// </summary>
    private void _onPlayAudioResult(bool _isSuc)
    {
        if (!_isSuc)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*play_audio_fail"));
            return;
        }
    }
}
