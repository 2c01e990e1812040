/*
 * Turns one guild chat message from the server into a display entry with the sender's profile,
 * guild post, time and text. Voice messages are parsed from their JSON, and their transcript is
 * used as the text. playAudio plays a voice message: it uses the local file for the player's own
 * message when one exists, and otherwise downloads the clip first. Messages sort by chat time.
 */
using System;
using UnityEngine;

public class WCGGuildChatInfo : WCGPlayerBase, IComparable<WCGGuildChatInfo>
{
    private long                _m_lId;
    private string              _m_sContent;
    /// <summary>
    /// Raw chat time in server seconds, kept for overTime. _m_dtChatTime holds the same moment as a
    /// DateTime.
    /// </summary>
    private int                 _m_iChatTime;
    private DateTime            _m_dtChatTime;
    private EWCGGuildPost       _m_eGuildPost;
    private bool                _m_bIsSelf;
    private EWCGChatMsgType     _m_eMsgType;
    private WCGVoiceMsg         _m_vmVoiceMsg;

    public WCGGuildChatInfo(Common.Common_GuildChatInfo _data)
    : base(_data.getUid(), _data.getPlayerLevel(),
    _data.getPlayerName(), _data.getPlayerIcon(),
    (int)_data.getGrades(), _data.getStarhoner(),
    (int)_data.getLegendscore(), _data.getPlayerIconBgk())
    {
        _m_iChatTime    = _data.getChatTime();
        // Seconds are scaled to milliseconds before conversion. For example, 90 becomes 90,000.
        _m_dtChatTime   = LANRARIATimeUtil.FromUTC(_data.getChatTime() * 1000L);
        _m_eGuildPost   = (EWCGGuildPost)_data.getGuildPost();
        // Whether the message is the current player's own is decided once, at construction.
        _m_bIsSelf      = WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_m_lUid);
        _m_eMsgType     = (EWCGChatMsgType)_data.getMsgType();

        // TEXT means plain text. Any other type is treated as voice JSON, and its transcript
        // becomes the shown content.
        if (_m_eMsgType == EWCGChatMsgType.TEXT)
        {
            _m_sContent = _data.getContent();
        }
        else
        {
            _m_vmVoiceMsg = WCGVoiceMsg.analyzeVoiceJsonData(_data.getContent());
            // When the voice JSON can't be parsed, the shown content becomes empty and audioTime
            // returns 0.
            _m_sContent   = _m_vmVoiceMsg != null ? _m_vmVoiceMsg.text : string.Empty;
        }
        _m_lId          = _data.getId();
        // The filter runs after both branches, so voice transcripts are filtered as well as plain
        // text.
        WCGSingleton<WCGCharacterDetermineMgr>.instance.replaceIllegalCharacter(ref _m_sContent);
    }

    public long         id              { get { return _m_lId; } }
    public string       chatContent     { get { return _m_sContent; } }
    public DateTime     chatTime        { get { return _m_dtChatTime; } }
    public EWCGGuildPost guildPost       { get { return _m_eGuildPost; } }
    public bool         isSelf          { get { return _m_bIsSelf; } }
    /// <summary>
    /// Seconds since the message was sent. The server time in ms is divided by 1000, then the chat
    /// time in seconds is subtracted. Example: 125,000 ms and a chat time of 100 give 25.
    /// </summary>
    public int          overTime        { get { return (int)(WCGFpsAndPingMgr.instance.serverTimeTag / 1000L) - _m_iChatTime; } }
    public EWCGChatMsgType    msgType     { get { return _m_eMsgType; } }
    public int          audioTime       { get { return _m_vmVoiceMsg != null ? _m_vmVoiceMsg.durationSec : 0; } }

    /// <summary>
    /// Sorts in ascending order, oldest message first.
    /// </summary>
    public int CompareTo(WCGGuildChatInfo other)
    {
        return chatTime.CompareTo(other.chatTime);
    }

    public void playAudio()
    {
        if(_m_eMsgType != EWCGChatMsgType.VOICE || _m_vmVoiceMsg == null)
        {
            Debug.LogError("Error! 不是语音聊天内容不能播放");
            return;
        }

        // The player's own voice message plays from the saved local path. Other messages, or own
        // messages without a local path, are downloaded by url and id first.
        if(_m_bIsSelf && !string.IsNullOrEmpty(_m_vmVoiceMsg.localPath))
        {
            WCGSingleton<WCGYouMeIMMgr>.instance.playAudio(_m_vmVoiceMsg.localPath, (isSuc) => {
                _onPlayAudioResult(isSuc);
            });
        }
        else
        {
            WCGSingleton<WCGYouMeIMMgr>.instance.downloadAudio(_m_vmVoiceMsg.url, _m_vmVoiceMsg.id, (isSuc, savePath) => {
                // A failed download shows a tip and skips playback.
                if(!isSuc)
                {
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_audio_download_fail"));
                    return;
                }
                WCGSingleton<WCGYouMeIMMgr>.instance.playAudio(savePath, (isPlaySuc) => {
                    _onPlayAudioResult(isPlaySuc);
                });
            });
        }
    }

    /// <summary>
    /// Only a failed playback gives feedback, as a tip. Success does nothing.
    /// </summary>
    private void _onPlayAudioResult(bool _isSuc)
    {
        if(!_isSuc)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*play_audio_fail"));
            return;
        }
    }
}
