/*
 * Wraps the IM SDK manager for game code. Most audio calls first go through checkIsLogin. It
 * reports true at once when the user's status query says online; otherwise it logs out and back in
 * with the player UID. The audio request then runs only on success. Playing and recording lower
 * AudioListener.volume to 0.3 and keep the old volume in a shared field, which is restored when
 * the request finishes, stops or is canceled.
 */
using UnityEngine;

public class WCGYouMeIMMgr : WCGSingleton<WCGYouMeIMMgr> {
    public WCGYouMeIMMgr() {
        _m_bIsInitSuc = false;
    }

    /// <summary>
    /// Set only by the init callback; while true, initSDK returns early.
    /// </summary>
    private bool _m_bIsInitSuc;
    /// <summary>
    /// Saved listener volume while audio is lowered; a negative value means nothing is saved, so
    /// the volume is lowered only once until it is restored.
    /// </summary>
    private float _m_fMicOffVolume = -1f;
    /// <summary>
    /// Both the threshold and the target: volume is lowered to this value only when it is above it.
    /// </summary>
    private float _m_fMinMicoffVolume = 0.3f;

    public void initSDK() {
        if (_m_bIsInitSuc) {
            return;
        }
        // The audio cache path is set after init, whatever the init result.
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqInitSDK(delegate(bool _isSuc) {
            _m_bIsInitSuc = _isSuc;
            WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqSetAudioCachePath();
        });
    }

    public void loginYouMeIM(System.Action<bool> _callback) {
        string _userId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();

        // Logout always comes before login, and login runs inside the logout callback whatever the
        // logout result.
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqLogoutSDK(delegate(bool _isLogoutSuc) {
            WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqLoginSDK(_userId, delegate(bool _isLoginSuc) {
                // Nulling the callback after use keeps a repeated login reply from calling the
                // caller again.
                if (_callback != null) {
                    _callback(_isLoginSuc);
                }
                _callback = null;

                if (_isLoginSuc) {
                    string _playerName = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName;
                    // The badge and server fields both receive serverId.
                    string _badgeUrl = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
                    string _server = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
                    string _platId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId.ToString();
                    int _platLevel = (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL];
                    int _deviceLevel = 0;


                    string _uid = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();

                    WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqSetUserInfo(_playerName, _badgeUrl, _server, _platId, _platLevel, _deviceLevel, _uid);

                    YIMEngine.SpeechLanguage _lageuage = YIMEngine.SpeechLanguage.SPEECHLANG_ENGLISH;
                    // Speech recognition follows the game language: ZH_CN maps to Mandarin, ZH_TW
                    // to Traditional, and every other language to English.
                    switch (WCGGameSetting.instance.getCurrentLanguage())
                    {
                        case EWCGLanguage.ZH_CN:
                            _lageuage =YIMEngine.SpeechLanguage.SPEECHLANG_MANDARIN;
                            break;
                        case EWCGLanguage.ZH_TW:
                            _lageuage =YIMEngine.SpeechLanguage.SPEECHLANG_TRADITIONAL;
                            break;
                        default:
                            _lageuage =YIMEngine.SpeechLanguage.SPEECHLANG_ENGLISH;
                            break;
                    }

                    WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqSetSpeechRecognizeLanguage(_lageuage);

                }
                else {
                    
                }
            });
        });
    }

    public void checkIsLogin(System.Action<bool> _callback) {
        string _userId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();

        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqQueryUserStatus(_userId, delegate(bool _isSuc, string _userId2, bool _isOnline) {
            // Only a successful query that reports online skips login; a failed query or an
            // offline status triggers a fresh login, whose result reaches the same callback.
            if (_isSuc && _isOnline) {
                if (_callback != null) {
                    _callback(true);
                }
                _callback = null;
            } else {
                loginYouMeIM(_callback);
            }
        });
    }

    public void getMicIsEnable(System.Action<bool> _callback) {
        checkIsLogin(delegate(bool _isLoginSuc) {
            if (_isLoginSuc) {
                WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqGetMicrophoneStatus(delegate(YIMEngine.AudioDeviceStatus _status) {
                    bool _isEnable = false;
                    // Only STATUS_AVAILABLE counts as enabled; every other status leaves false.
                    switch (_status) {
                    case YIMEngine.AudioDeviceStatus.STATUS_AVAILABLE:
                        _isEnable = true;
                        break;
                    case YIMEngine.AudioDeviceStatus.STATUS_NO_AUTHORITY:
                        _isEnable = false;
                        break;
                    case YIMEngine.AudioDeviceStatus.STATUS_MUTE:
                        _isEnable = false;
                        break;
                    case YIMEngine.AudioDeviceStatus.STATUS_UNAVAILABLE:
                        _isEnable = false;
                        break;
                    }
                    if (_callback != null) {
                        _callback(_isEnable);
                    }
                    _callback = null;
                });
            } else {
                
            }
        });
    }

    public void playAudio(string _path, System.Action<bool> _callback) {
        checkIsLogin(delegate(bool _isLoginSuc) {
            if (_isLoginSuc) {
                // Example: at volume 1.0 with nothing saved, 1.0 is stored and volume drops to
                // 0.3; at 0.2 nothing changes and -1 stays, so no restore happens later.
                if ((UnityEngine.AudioListener.volume > _m_fMinMicoffVolume) && (_m_fMicOffVolume < 0f)) {
                    _m_fMicOffVolume = UnityEngine.AudioListener.volume;
                    UnityEngine.AudioListener.volume = _m_fMinMicoffVolume;
                }

                WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqStartPlayAudio(_path, delegate(bool _isPlaySuc, string _playPath) {
                    if (_callback != null) {
                        _callback(_isPlaySuc);
                    }
                    _callback = null;

                    // Restore, then mark the field empty, whether playback succeeded or not.
                    if (_m_fMicOffVolume >= 0f) {
                        UnityEngine.AudioListener.volume = _m_fMicOffVolume;
                    }
                    _m_fMicOffVolume = -1f;
                });
            } else {
                
            }
        });
    }

    public void stopPlayAudio() {
        checkIsLogin(delegate(bool _isLoginSuc) {
            if (_isLoginSuc) {
                WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqStopPlayAudio();
                // Stopping restores the volume at once; a later play callback then finds -1 and
                // leaves the volume alone.
                if (_m_fMicOffVolume >= 0f) {
                    UnityEngine.AudioListener.volume = _m_fMicOffVolume;
                }
                _m_fMicOffVolume = -1f;
            } else {
                
            }
        });
    }

    public void startAudioSpeech(System.Action<bool, YouMeIMAudioInfo> _callback) {
        checkIsLogin(delegate(bool _isLoginSuc) {
            if (_isLoginSuc) {
                if ((UnityEngine.AudioListener.volume > _m_fMinMicoffVolume) && (_m_fMicOffVolume < 0f)) {
                    _m_fMicOffVolume = UnityEngine.AudioListener.volume;
                    UnityEngine.AudioListener.volume = _m_fMinMicoffVolume;
                }

                // The player UID serves as the speech request id.
                string _requestId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();

                WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqStartAudioSpeech(_requestId, delegate(bool _isSuc, YouMeIMAudioInfo audioInfo) {
                    if (_callback != null) {
                        _callback(_isSuc, audioInfo);
                    }

                    if (_m_fMicOffVolume >= 0f) {
                        UnityEngine.AudioListener.volume = _m_fMicOffVolume;
                    }
                    _m_fMicOffVolume = -1f;
                });
            } else {
                
            }
        });
    }

    public void stopAudioSpeech() {
        checkIsLogin(delegate(bool _isLoginSuc) {
            if (_isLoginSuc) {
                WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqStopAudioSpeech();
                if (_m_fMicOffVolume >= 0f) {
                    UnityEngine.AudioListener.volume = _m_fMicOffVolume;
                }
                _m_fMicOffVolume = -1f;
            } else {
                
            }
        });
    }

    public void cancelAudioSpeech() {
        checkIsLogin(delegate(bool _isLoginSuc) {
            if (_isLoginSuc) {
                WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqCancelAudioSpeech();
                if (_m_fMicOffVolume >= 0f) {
                    UnityEngine.AudioListener.volume = _m_fMicOffVolume;
                }
                _m_fMicOffVolume = -1f;
            } else {
                
            }
        });
    }

    public void downloadAudio(string _strDownloadUrl, ulong _iRequestId, System.Action<bool, string> _callback) {
        checkIsLogin(delegate(bool _isLoginSuc) {
            if (_isLoginSuc) {
                // Only the save path is passed on; the URL that the SDK echoes is dropped.
                WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqDownloadFileByUrl(_strDownloadUrl, _iRequestId, delegate(bool _isSuc, string _downloadUrl, string _savePath) {
                    if (_callback != null) {
                        _callback(_isSuc, _savePath);
                    }
                    _callback = null;
                });
            } else {
                
            }
        });
    }

    public void setOnRecordVolumeDelegate(System.Action<int> _callback) {
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqSetOnRecordVolumeDelegate(_callback);
    }

    public void clearAudioCache() {
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqClearAudioCachePath();
    }

    public bool isPlaying()
    {
        return WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.reqIsPlaying();
    }

    public bool checkPermession(bool _isShowTip)
    {
        // Recording is allowed if either the talk SDK or the IM SDK reports permission; the tip
        // appears only when both say no and _isShowTip is true.
        if (!WCGSingleton<WCGYouMeTalkSDKMgr>.instance.isPermessionRecardAudio
            && !WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.isPermessionRecardAudio)
        {
            if (_isShowTip)
            {
                WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*youmepermessiontip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"));
            }
            return false;
        }
        return true;
    }

}
