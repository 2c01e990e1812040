// Stand-in for YouMe's IM SDK (YIMEngine.IMAPI): the client the game calls. Each call answers at
// once with an ErrorCode; what the service or the device answers later reaches the listeners in a
// later frame (SDKCallbackPump). The service is IMService; the microphone and speaker AudioDevice.
using System;
using System.IO;
using UnityEngine;
using YouMe;

namespace YIMEngine
{
    public class IMAPI
    {
        private static IMAPI _g_instance = null;

        private SDKCallbackPump _m_pPump = null;
        private bool _m_bInited = false;
        private string _m_sLoginUserID = null;

        private LoginListen _m_lLoginListen = null;
        private MessageListen _m_lMessageListen = null;
        // The audio play listener, as the calls it is told.
        private Action<ErrorCode, string> _m_dPlayCompletion = null;
        private Action<int> _m_dMicrophoneStatus = null;
        private ContactListen _m_lContactListen = null;
        private DownloadListen _m_lDownloadListen = null;

        private SpeechLanguage _m_eSpeechLanguage = SpeechLanguage.SPEECHLANG_MANDARIN;
        private string _m_sAudioCachePath = null;
        private float _m_fVolume = 1f;

        // Playback: the file playing, and a serial telling one playback from the next.
        private string _m_sPlayingPath = null;
        private int _m_iPlaySerial = 0;

        // Speech recording.
        private bool _m_bIsRecording = false;
        private UInt64 _m_ulRecordRequestID = 0;
        private UInt64 _m_ulLastRequestID = 0;
        private float _m_fRecordStartTime = 0f;
        private bool _m_bKeepRecordLocal = false;

        public static IMAPI Instance()
        {
            if (null == _g_instance)
            {
                _g_instance = new IMAPI();
            }
            return _g_instance;
        }

        private void _post(Action _call)
        {
            _post(_call, 0f);
        }

        private void _post(Action _call, float _delaySec)
        {
            if (null == _m_pPump)
            {
                _m_pPump = SDKCallbackPump.create("YIMEngineCallback");
            }
            _m_pPump.post(_call, _delaySec);
        }

        public ErrorCode Init(string strAppKey, string strSecrect, ServerZone serverZone)
        {
            if (string.IsNullOrEmpty(strAppKey) || string.IsNullOrEmpty(strSecrect))
            {
                return ErrorCode.ParamInvalid;
            }
            _m_bInited = true;
            return ErrorCode.Success;
        }

        public void SetLoginListen(LoginListen listen) { _m_lLoginListen = listen; }
        public void SetMessageListen(MessageListen listen) { _m_lMessageListen = listen; }
        // The listener's microphone status is the SDK's AudioDeviceStatus (see AudioPlayListen);
        // it is told by its number.
        public void SetAudioPlayListen<TDeviceStatus>(AudioPlayListen<TDeviceStatus> listen) where TDeviceStatus : struct, Enum
        {
            _m_dPlayCompletion = null == listen ? null : new Action<ErrorCode, string>(listen.OnPlayCompletion);
            _m_dMicrophoneStatus = null == listen ? null : new Action<int>((int _status) =>
                listen.OnGetMicrophoneStatus((TDeviceStatus)Enum.ToObject(typeof(TDeviceStatus), _status)));
        }
        public void SetContactListen(ContactListen listen) { _m_lContactListen = listen; }
        public void SetDownloadListen(DownloadListen listen) { _m_lDownloadListen = listen; }

        // The password and token are the service's business; the stand-in's service lets in any
        // user id.
        public ErrorCode Login(string strYouMeID, string strPasswd, string strToken)
        {
            if (!_m_bInited)
            {
                return ErrorCode.NotInit;
            }
            if (string.IsNullOrEmpty(strYouMeID))
            {
                return ErrorCode.ParamInvalid;
            }
            ErrorCode result = ErrorCode.Success;
            if (strYouMeID == _m_sLoginUserID)
            {
                result = ErrorCode.AlreadyLogin;
            }
            else
            {
                if (null != _m_sLoginUserID)
                {
                    IMService.logout(_m_sLoginUserID);
                }
                _m_sLoginUserID = strYouMeID;
                IMService.login(strYouMeID);
            }
            _post(() =>
            {
                if (null != _m_lLoginListen)
                {
                    _m_lLoginListen.OnLogin(result, strYouMeID);
                }
            });
            return ErrorCode.Success;
        }

        public ErrorCode Logout()
        {
            if (!_m_bInited)
            {
                return ErrorCode.NotInit;
            }
            if (null == _m_sLoginUserID)
            {
                return ErrorCode.NotLogin;
            }
            _cancelRecording();
            IMService.logout(_m_sLoginUserID);
            _m_sLoginUserID = null;
            _post(() =>
            {
                if (null != _m_lLoginListen)
                {
                    _m_lLoginListen.OnLogout();
                }
            });
            return ErrorCode.Success;
        }

        // Pausing holds back what the SDK has to tell until the application resumes.
        public void OnPause()
        {
            if (null != _m_pPump)
            {
                _m_pPump.isPaused = true;
            }
        }

        public void OnResume()
        {
            if (null != _m_pPump)
            {
                _m_pPump.isPaused = false;
            }
        }

        public ErrorCode SetUserInfo(IMUserInfo userInfo)
        {
            if (null == _m_sLoginUserID)
            {
                return ErrorCode.NotLogin;
            }
            if (null == userInfo)
            {
                return ErrorCode.ParamInvalid;
            }
            IMService.setUserInfo(_m_sLoginUserID, userInfo);
            return ErrorCode.Success;
        }

        public ErrorCode GetUserInfo(string userID)
        {
            if (null == _m_sLoginUserID)
            {
                return ErrorCode.NotLogin;
            }
            if (string.IsNullOrEmpty(userID))
            {
                return ErrorCode.ParamInvalid;
            }
            IMUserInfo info = IMService.getUserInfo(userID);
            _post(() =>
            {
                if (null != _m_lContactListen)
                {
                    _m_lContactListen.OnGetUserInfo(null != info ? ErrorCode.Success : ErrorCode.UserNotExist, userID, info);
                }
            });
            return ErrorCode.Success;
        }

        public ErrorCode QueryUserStatus(string userID)
        {
            if (!_m_bInited)
            {
                return ErrorCode.NotInit;
            }
            if (string.IsNullOrEmpty(userID))
            {
                return ErrorCode.ParamInvalid;
            }
            UserStatus status = IMService.isOnline(userID) ? UserStatus.STATUS_ONLINE : UserStatus.STATUS_OFFLINE;
            _post(() =>
            {
                if (null != _m_lContactListen)
                {
                    _m_lContactListen.OnQueryUserStatus(ErrorCode.Success, userID, status);
                }
            });
            return ErrorCode.Success;
        }

        // Recordings are silent (AudioDevice), so the language only decides how no words read: as
        // no text in any language.
        public void SetSpeechRecognizeLanguage(SpeechLanguage language)
        {
            _m_eSpeechLanguage = language;
        }

        public void SetAudioCachePath(string audioCachePath)
        {
            _m_sAudioCachePath = audioCachePath;
            if (!string.IsNullOrEmpty(audioCachePath))
            {
                Directory.CreateDirectory(audioCachePath);
            }
        }

        // Deletes the recordings and downloads kept in the audio cache folder.
        public void ClearAudioCachePath()
        {
            if (string.IsNullOrEmpty(_m_sAudioCachePath) || !Directory.Exists(_m_sAudioCachePath))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(_m_sAudioCachePath))
            {
                File.Delete(file);
            }
        }

        public void GetMicrophoneStatus()
        {
            int status = AudioDevice.microphoneStatus;
            _post(() =>
            {
                if (null != _m_dMicrophoneStatus)
                {
                    _m_dMicrophoneStatus(status);
                }
            });
        }

        // Plays a WAV file; OnPlayCompletion comes once it has played to its end, or at once when
        // it is stopped (PTT_PlayStopped).
        public ErrorCode StartPlayAudio(string path)
        {
            if (!_m_bInited)
            {
                return ErrorCode.NotInit;
            }
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return ErrorCode.FileNotExist;
            }
            float seconds = AudioDevice.playSeconds(path);
            if (seconds < 0f)
            {
                return ErrorCode.ParamInvalid;
            }
            StopPlayAudio();
            _m_sPlayingPath = path;
            int serial = ++_m_iPlaySerial;
            _post(() =>
            {
                if (serial != _m_iPlaySerial || null == _m_sPlayingPath)
                {
                    return;
                }
                _m_sPlayingPath = null;
                if (null != _m_dPlayCompletion)
                {
                    _m_dPlayCompletion(ErrorCode.Success, path);
                }
            }, seconds);
            return ErrorCode.Success;
        }

        public ErrorCode StopPlayAudio()
        {
            if (null == _m_sPlayingPath)
            {
                return ErrorCode.Success;
            }
            string path = _m_sPlayingPath;
            _m_sPlayingPath = null;
            _m_iPlaySerial++;
            _post(() =>
            {
                if (null != _m_dPlayCompletion)
                {
                    _m_dPlayCompletion(ErrorCode.PTT_PlayStopped, path);
                }
            });
            return ErrorCode.Success;
        }

        public bool IsPlaying()
        {
            return null != _m_sPlayingPath;
        }

        // Playback volume, 0 to 1.
        public void SetVolume(float volume)
        {
            // The clamped level is only kept and nothing here reads it again, since playback in
            // this stub is a timer over the clip's length with no sound, unlike the SDK, where the
            // volume sets how loud clips play.
            _m_fVolume = Mathf.Clamp01(volume);
        }

        // Starts recording speech under a request id of its own, counted from 1 and given back in
        // requestID. When it stops, the recording is uploaded to the service; with isDownload it
        // is also kept in the audio cache folder.
        public ErrorCode StartAudioSpeech(ref UInt64 requestID, bool isDownload)
        {
            if (!_m_bInited)
            {
                return ErrorCode.NotInit;
            }
            if (null == _m_sLoginUserID)
            {
                return ErrorCode.NotLogin;
            }
            if (_m_bIsRecording)
            {
                return ErrorCode.PTT_IsRecording;
            }
            _m_bIsRecording = true;
            requestID = ++_m_ulLastRequestID;
            _m_ulRecordRequestID = requestID;
            _m_fRecordStartTime = Time.realtimeSinceStartup;
            _m_bKeepRecordLocal = isDownload;
            return ErrorCode.Success;
        }

        public ErrorCode StopAudioSpeech()
        {
            if (!_m_bIsRecording)
            {
                return ErrorCode.PTT_NotStartRecord;
            }
            _m_bIsRecording = false;
            UInt64 requestID = _m_ulRecordRequestID;
            float seconds = Time.realtimeSinceStartup - _m_fRecordStartTime;

            string cacheDir = string.IsNullOrEmpty(_m_sAudioCachePath) ? Application.persistentDataPath : _m_sAudioCachePath;
            string localPath = Path.Combine(cacheDir, requestID + ".wav");
            int fileSize = AudioDevice.writeRecording(localPath, seconds);
            string url = IMService.upload(localPath);
            if (!_m_bKeepRecordLocal)
            {
                File.Delete(localPath);
                localPath = string.Empty;
            }
            int duration = (int)Math.Round(seconds);
            _post(() =>
            {
                if (null != _m_lMessageListen)
                {
                    // Volume 0: the microphone has closed.
                    _m_lMessageListen.OnRecordVolume(0);
                    _m_lMessageListen.OnStopAudioSpeechStatus(ErrorCode.Success, requestID, url, duration, fileSize, localPath, string.Empty);
                }
            });
            return ErrorCode.Success;
        }

        // Drops the running recording: nothing is uploaded and no result is told.
        public ErrorCode CancleAudioMessage()
        {
            if (!_m_bIsRecording)
            {
                return ErrorCode.PTT_NotStartRecord;
            }
            _cancelRecording();
            return ErrorCode.Success;
        }

        private void _cancelRecording()
        {
            if (!_m_bIsRecording)
            {
                return;
            }
            _m_bIsRecording = false;
            _post(() =>
            {
                if (null != _m_lMessageListen)
                {
                    _m_lMessageListen.OnRecordVolume(0);
                }
            });
        }

        public ErrorCode DownloadFileByUrl(string strFromUrl, string strSavePath)
        {
            if (!_m_bInited)
            {
                return ErrorCode.NotInit;
            }
            if (string.IsNullOrEmpty(strFromUrl) || string.IsNullOrEmpty(strSavePath))
            {
                return ErrorCode.ParamInvalid;
            }
            _post(() =>
            {
                bool isSuc = IMService.download(strFromUrl, strSavePath);
                if (null != _m_lDownloadListen)
                {
                    _m_lDownloadListen.OnDownloadByUrl(isSuc ? ErrorCode.Success : ErrorCode.FileNotExist, strFromUrl, strSavePath);
                }
            });
            return ErrorCode.Success;
        }
    }
}
