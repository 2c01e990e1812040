// Stand-in for YouMe's talk (voice) SDK (YouMe.YouMeVoiceAPI): the client the game calls. Each
// call answers at once with a YouMeErrorCode; what the voice service answers later is told, as the
// real SDK tells it, by calling OnEvent with "event,errorcode,channel,param" on the GameObject
// named in SetCallback, in a later frame (SDKCallbackPump). The service here is this client alone:
// it holds the channels joined, and nobody else is in them, so no other member's event comes.
using System.Collections.Generic;
using UnityEngine;

namespace YouMe
{
    public class YouMeVoiceAPI
    {
        private static YouMeVoiceAPI _g_instance = null;

        private SDKCallbackPump _m_pPump = null;
        private string _m_sCallbackObjName = null;
        private string[] _m_arrServerRegions = new string[0];
        private bool _m_bInited = false;
        private bool _m_bUseMobileNetwork = false;
        private bool _m_bVadCallbackEnabled = false;

        private readonly HashSet<string> _m_hsChannels = new HashSet<string>();
        private string _m_sSpeakChannel = null;
        private bool _m_bPaused = false;

        private bool _m_bSpeakerMute = false;
        private bool _m_bMicrophoneMute = true;
        private uint _m_uVolume = 100;

        public static YouMeVoiceAPI GetInstance()
        {
            if (null == _g_instance)
            {
                _g_instance = new YouMeVoiceAPI();
            }
            return _g_instance;
        }

        // Tells OnEvent of the callback object, looked up by name when the event is delivered.
        private void _postEvent(YouMeEvent _event, YouMeErrorCode _code, string _channelID, string _param)
        {
            if (null == _m_pPump)
            {
                _m_pPump = SDKCallbackPump.create("YouMeVoiceCallback");
            }
            string eventParam = (int)_event + "," + (int)_code + "," + _channelID + "," + _param;
            _m_pPump.post(() =>
            {
                if (string.IsNullOrEmpty(_m_sCallbackObjName))
                {
                    return;
                }
                GameObject callbackObj = GameObject.Find(_m_sCallbackObjName);
                if (null != callbackObj)
                {
                    callbackObj.SendMessage("OnEvent", eventParam);
                }
            });
        }

        // The regions the voice service may be reached in.
        public void SetServerRegion(string[] regionNames)
        {
            _m_arrServerRegions = null != regionNames ? regionNames : new string[0];
        }

        public void SetCallback(string strObjName)
        {
            _m_sCallbackObjName = strObjName;
        }

        public YouMeErrorCode Init(string strAppKey, string strAPPSecret, YOUME_RTC_SERVER_REGION serverRegionId, string strExtServerRegionName)
        {
            if (string.IsNullOrEmpty(strAppKey) || string.IsNullOrEmpty(strAPPSecret))
            {
                return YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
            }
            if (_m_bInited)
            {
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            }
            _m_bInited = true;
            _postEvent(YouMeEvent.YOUME_EVENT_INIT_OK, YouMeErrorCode.YOUME_SUCCESS, string.Empty, string.Empty);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public void SetUseMobileNetworkEnabled(bool bEnabled)
        {
            _m_bUseMobileNetwork = bEnabled;
        }

        // Joins one more channel (a user may be in several); _bCheckRoomExist asks to join only a
        // channel that exists, and every channel of this service exists once it is asked for.
        public YouMeErrorCode JoinChannelMultiMode(string strUserID, string strChannelID, bool _bCheckRoomExist)
        {
            if (!_m_bInited)
            {
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            }
            if (string.IsNullOrEmpty(strUserID) || string.IsNullOrEmpty(strChannelID))
            {
                return YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
            }
            _m_hsChannels.Add(strChannelID);
            _postEvent(YouMeEvent.YOUME_EVENT_JOIN_OK, YouMeErrorCode.YOUME_SUCCESS, strChannelID, string.Empty);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode LeaveChannelMultiMode(string strChannelID)
        {
            if (!_m_bInited)
            {
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            }
            if (!_m_hsChannels.Remove(strChannelID))
            {
                return YouMeErrorCode.YOUME_ERROR_CHANNEL_NOT_EXIST;
            }
            if (strChannelID == _m_sSpeakChannel)
            {
                _m_sSpeakChannel = null;
            }
            _postEvent(YouMeEvent.YOUME_EVENT_LEAVED_ONE, YouMeErrorCode.YOUME_SUCCESS, strChannelID, string.Empty);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode LeaveChannelAll()
        {
            if (!_m_bInited)
            {
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            }
            _m_hsChannels.Clear();
            _m_sSpeakChannel = null;
            _postEvent(YouMeEvent.YOUME_EVENT_LEAVED_ALL, YouMeErrorCode.YOUME_SUCCESS, string.Empty, string.Empty);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        // Of the channels joined, the one the microphone speaks to.
        public YouMeErrorCode SpeakToChannel(string strChannelID)
        {
            if (!_m_bInited)
            {
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            }
            if (!_m_hsChannels.Contains(strChannelID))
            {
                _postEvent(YouMeEvent.YOUME_EVENT_SPEAK_FAILED, YouMeErrorCode.YOUME_ERROR_CHANNEL_NOT_EXIST, strChannelID, string.Empty);
                return YouMeErrorCode.YOUME_SUCCESS;
            }
            _m_sSpeakChannel = strChannelID;
            _postEvent(YouMeEvent.YOUME_EVENT_SPEAK_SUCCESS, YouMeErrorCode.YOUME_SUCCESS, strChannelID, string.Empty);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        // Whether others' starting and stopping to speak is told; in this service nobody else
        // speaks.
        public YouMeErrorCode SetVadCallbackEnabled(bool enabled)
        {
            _m_bVadCallbackEnabled = enabled;
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public void SetSpeakerMute(bool mute)
        {
            _m_bSpeakerMute = mute;
        }

        public bool GetSpeakerMute()
        {
            return _m_bSpeakerMute;
        }

        public void SetMicrophoneMute(bool mute)
        {
            _m_bMicrophoneMute = mute;
        }

        public bool GetMicrophoneMute()
        {
            return _m_bMicrophoneMute;
        }

        // Speaker volume, 0 to 100.
        public void SetVolume(uint uiVolume)
        {
            _m_uVolume = uiVolume > 100 ? 100 : uiVolume;
        }

        public int GetVolume()
        {
            return (int)_m_uVolume;
        }

        public YouMeErrorCode PauseChannel()
        {
            if (!_m_bInited)
            {
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            }
            if (!_m_bPaused)
            {
                _m_bPaused = true;
                _postEvent(YouMeEvent.YOUME_EVENT_PAUSED, YouMeErrorCode.YOUME_SUCCESS, string.Empty, string.Empty);
            }
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode ResumeChannel()
        {
            if (!_m_bInited)
            {
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            }
            if (_m_bPaused)
            {
                _m_bPaused = false;
                _postEvent(YouMeEvent.YOUME_EVENT_RESUMED, YouMeErrorCode.YOUME_SUCCESS, string.Empty, string.Empty);
            }
            return YouMeErrorCode.YOUME_SUCCESS;
        }
    }
}
