/*
 * Wraps the YIMEngine IM SDK for the game: initialization behind a record-audio permission check,
 * login and logout, user info and status queries, audio playback, speech recording with
 * transcription, and file download. Each req method stores its callback in a delegate field and
 * calls IMAPI. The matching ret method invokes that field and clears it; the message listener, for
 * example, forwards speech results to retStartAudioSpeech and record volume to
 * retSetOnRecordVolumeDelegate. When IMAPI returns a non-success code at once, the req method
 * calls its own ret method with false. Most requests need a successful reqInitSDK first.
 */
using System;
using LitJson;
using UnityEngine;

public class LANRARIAYouMeIMSDKMgr : WCGSingleton<LANRARIAYouMeIMSDKMgr>
{
	public bool isEnableYouMeIMSDK 
    { 
        get { return _m_bIsEnableYouMeIMSDK; }
    }
    public bool isPermessionRecardAudio 
    { 
        get { return _m_bIsPermessionRecardAudio; }
    }


	//SDK回调事件缓存变量
	private bool 		_m_bIsInitSDK 							= false;
	/// <summary>
	/// Pending callbacks are combined with +=. Several requests made before a reply all fire on the
	/// first ret call and are cleared together, so later replies find the field null.
	/// </summary>
	private Action<bool> _m_dInitSDKCallBack					= null;
	private Action<bool> _m_dLoginSDKCallBack 					= null;
	private Action<bool> _m_dLogoutSDKCallBack 					= null;
	private Action<bool,string,YIMEngine.IMUserInfo> _m_dGetUserInfoSDKCallBack 	= null;
	private Action<bool,string,bool> _m_dQueryUserStatusSDKCallBack 				= null;
	private Action<YIMEngine.AudioDeviceStatus>		 _m_dGetMicStatusSDKCallBack 	= null;
	private Action<bool,string>	_m_dStartPlayAudioSDKCallBack 				= null;
	/// <summary>
	/// Set by retLoginSDK on success and emptied by retLogoutSDK on success, so it is empty while
	/// logged out.
	/// </summary>
	private string 		_m_sLoginSucYouMeIMUserId 				= string.Empty;
	private Action<bool,YouMeIMAudioInfo>		_m_dStartAudioSpeechSDKCallBack			= null;
	private Action<int> _m_dRecordVolumeSDKCallBack				= null;
	private Action<bool,string,string> _m_dDownloadFileByUrlSDKCallBack			= null;
	/// <summary>
	/// True until the first permission result arrives. After that, _reqCheckPermession skips the
	/// system request and treats permission as granted.
	/// </summary>
	private bool		_m_bIsFirstShowPermessionTip 			= true;
	private bool		_m_bIsShowPermessionTip					= true;
	private bool		_m_bIsPermessionRecardAudio				= false;
	/// <summary>
	/// Limits the microphone tip shown after a failed speech recording to once per instance.
	/// </summary>
	private bool		_m_bIsShowPermessionTipForAudioSpeech	= true;

    /// <summary>
    /// Master switch: when false, nearly every req method returns at once without calling its
    /// callback.
    /// </summary>
    private bool _m_bIsEnableYouMeIMSDK = true;

//------------------------------ SDK的相关配置 ------------------------------------

	public LANRARIAYouMeIMSDKMgr()
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		_m_bIsInitSDK 							= false;
		_m_bIsFirstShowPermessionTip 			= true;
		_m_bIsShowPermessionTip					= true;
		_m_sLoginSucYouMeIMUserId 				= string.Empty;
	}

	public void SetCallback(WCGUnitySDKAccess _gameObject)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		YIMEngine.IMAPI.Instance().SetLoginListen(_gameObject); 
		YIMEngine.IMAPI.Instance().SetMessageListen(_gameObject); 
		YIMEngine.IMAPI.Instance().SetAudioPlayListen(_gameObject); 
		YIMEngine.IMAPI.Instance().SetContactListen(_gameObject); 
		YIMEngine.IMAPI.Instance().SetDownloadListen(_gameObject); 
	}

	/// <summary>
	/// Handed to the SDK by reqSetAudioCachePath. Audio downloaded to getRecvAudioFileSavePath
	/// lands in the same folder.
	/// </summary>
	public string getAudioFileCachePath()
	{
		return Application.persistentDataPath + "/audioCachePath/";
	}

	/// <summary>
	/// For example, request id 42 gives &lt;persistentDataPath&gt;/audioCachePath/lanraria42.wav.
	/// The same id always maps to the same file.
	/// </summary>
	public string getRecvAudioFileSavePath(UInt64 _iRequestId)
	{
		return Application.persistentDataPath + "/audioCachePath/lanraria" + _iRequestId + ".wav";
	}

	/// <summary>
	/// Builds a speech request id from the current time in hundredths of a second plus the numeric
	/// user id. _userId must parse as an unsigned integer, or UInt64.Parse throws.
	/// </summary>
	public UInt64 getMessageId(string _userId)
	{
		TimeSpan epoch  = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
		// Example: 1.5 seconds since the epoch rounds to 150, times 100000000 gives 15000000000,
		// and adding user id 7 gives 15000000007. User ids below 100000000 fit in the low eight
		// decimal digits.
		UInt64 id = Convert.ToUInt64((epoch.TotalSeconds) * 100) * 100000000 + UInt64.Parse(_userId);
		return id;
	}

	public void OnApplicationPause(bool isPause)
	{
		if (isPause)
		{
			if (reqIsPlaying())
			{
				reqStopPlayAudio();
			}
		}
	}

//-------------------------- SDK的Api调用 --------------------------------

	public void reqInitSDK(Action<bool> _callback)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		// Once initialized, the callback fires at once with true and nothing is queued.
		if (_m_bIsInitSDK)
		{
			if (_callback != null)
			{
				_callback(true);
			}
			_callback = null;
			return;
		}

		if (_callback != null)
		{
			_m_dInitSDKCallBack += _callback;
		}
		// Initialization continues through the permission check, which always ends in retInitSDK.
		_reqCheckPermession();
	}

	public void retInitSDK(bool _isSuc)
	{
		// A failed attempt leaves the flag false, so a later reqInitSDK runs the permission path
		// again.
		_m_bIsInitSDK = _isSuc;
		if (_m_dInitSDKCallBack != null)
		{
			_m_dInitSDKCallBack(_isSuc);
		}
		_m_dInitSDKCallBack = null;
	}

	public void reqSetSpeechRecognizeLanguage(YIMEngine.SpeechLanguage language)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		YIMEngine.IMAPI.Instance().SetSpeechRecognizeLanguage(language);
	}

	public void reqSetAudioCachePath()
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		YIMEngine.IMAPI.Instance().SetAudioCachePath(getAudioFileCachePath());
	}

	public void reqClearAudioCachePath()
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		YIMEngine.IMAPI.Instance().ClearAudioCachePath();
	}

	/// <summary>
	/// Volume listeners accumulate and are never cleared here. Each registration adds another
	/// receiver for every later volume report.
	/// </summary>
	public void reqSetOnRecordVolumeDelegate(Action<int> _callback)
	{
		if (_callback != null)
		{
			_m_dRecordVolumeSDKCallBack += _callback;
		}
	}
	public void retSetOnRecordVolumeDelegate(int _volume)
	{
		if (_m_dRecordVolumeSDKCallBack != null)
		{
			_m_dRecordVolumeSDKCallBack(_volume);
		}
	}

	public void reqGetMicrophoneStatus(Action<YIMEngine.AudioDeviceStatus> _callback)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		// Unlike login or user-info requests, this method, reqStartAudioSpeech and
		// reqDownloadFileByUrl return without calling the callback when not initialized.
		if (!_m_bIsInitSDK) return;

		if (_callback != null)
		{
			_m_dGetMicStatusSDKCallBack += _callback;
		}
		YIMEngine.IMAPI.Instance().GetMicrophoneStatus();
	}

	public void retGetMicrophoneStatus(YIMEngine.AudioDeviceStatus _status)
	{
		if (_m_dGetMicStatusSDKCallBack != null)
		{
			_m_dGetMicStatusSDKCallBack(_status);
		}
		_m_dGetMicStatusSDKCallBack = null;
	}

	public void reqLoginSDK(string _userId, Action<bool> _callback)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		if (!_m_bIsInitSDK)
		{
			if (_callback != null)
			{
				_callback(false);
			}
			return;
		}
		if (_callback != null)
		{
			_m_dLoginSDKCallBack += _callback;
		}
		// The user id serves as both the login id and the password, with an empty token.
		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance ().Login (_userId, _userId, string.Empty);
		// Only a synchronous failure is reported here. Success arrives later through retLoginSDK.
		if (code != YIMEngine.ErrorCode.Success)
		{
			retLoginSDK (false, string.Empty);
			return;
		}
	}

	public void retLoginSDK(bool _isLoginSuc, string _youmeIMUserId)
	{
		if (_isLoginSuc)
		{
			_m_sLoginSucYouMeIMUserId 			= _youmeIMUserId;
		}
		if (_m_dLoginSDKCallBack != null)
		{
			_m_dLoginSDKCallBack(_isLoginSuc);
		}
		_m_dLoginSDKCallBack = null;
	}

	public void reqLogoutSDK(Action<bool> _callback)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		if (!_m_bIsInitSDK)
		{
			if (_callback != null)
			{
				_callback(false);
			}
			return;
		}
		if (_callback != null)
		{
			_m_dLogoutSDKCallBack += _callback;
		}
		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance ().Logout ();
		if (code != YIMEngine.ErrorCode.Success)
		{
			retLogoutSDK (false);
			return;
		}
	}

	public void retLogoutSDK(bool _isSuc)
	{
		if (_isSuc)
		{
			_m_sLoginSucYouMeIMUserId = string.Empty;
		}
		if (_m_dLogoutSDKCallBack != null)
		{
			_m_dLogoutSDKCallBack(_isSuc);
		}
		_m_dLogoutSDKCallBack = null;
	}

	public void reqSetUserInfo(string _name, string _serverName, string _serverId, string _platformid, int _level, int _vipLevel, string _extInfo)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		// No callback is taken, and a failing code from SetUserInfo is ignored.
		if (!_m_bIsInitSDK) return;
		YIMEngine.IMUserInfo userInfo 	= new YIMEngine.IMUserInfo();
		userInfo.NickName 				= _name;
		userInfo.ServerArea 			= _serverName;
		userInfo.ServerAreaID 			= _serverId;
		userInfo.PlatformID 			= _platformid;
		userInfo.Level 					= _level;
		userInfo.VipLevel 				= _vipLevel;
		userInfo.Extra 					= _extInfo;
		YIMEngine.ErrorCode code 		= YIMEngine.IMAPI.Instance().SetUserInfo(userInfo);

		if (code != YIMEngine.ErrorCode.Success)
		{
			return;
		}
	}

	public void reqGetUserInfo(string _userId, Action<bool, string, YIMEngine.IMUserInfo> _callback)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		if (!_m_bIsInitSDK)
		{
			if (_callback != null)
			{
				_callback(false, string.Empty, null);
			}
			return;
		}

		if (_callback != null)
		{
			_m_dGetUserInfoSDKCallBack += _callback;
		}

		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance ().GetUserInfo (_userId);
		if (code != YIMEngine.ErrorCode.Success)
		{
			retGetUserInfo(false, string.Empty, null);
			return;
		}
	}

	public void retGetUserInfo(bool _isSuc, string _userId, YIMEngine.IMUserInfo _userInfo)
	{
		if (_m_dGetUserInfoSDKCallBack != null)
		{
			_m_dGetUserInfoSDKCallBack(_isSuc, _userId, _userInfo);
		}
		_m_dGetUserInfoSDKCallBack = null;
	}

	public void reqQueryUserStatus(string _userId, Action<bool,string, bool> _callback)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		if (!_m_bIsInitSDK)
		{
			if (_callback != null)
			{
				_callback(false, string.Empty, false);
			}
			return;
		}

		if (_callback != null)
		{
			_m_dQueryUserStatusSDKCallBack += _callback;
		}
		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance ().QueryUserStatus (_userId);

		if (code != YIMEngine.ErrorCode.Success)
		{
			retQueryUserStatus(false, string.Empty, false);
			return;
		}
	}

	public void retQueryUserStatus(bool _isSuc, string _userId, bool _isOnline)
	{
		if (_m_dQueryUserStatusSDKCallBack != null)
		{
			_m_dQueryUserStatusSDKCallBack(_isSuc, _userId, _isOnline);
		}
		_m_dQueryUserStatusSDKCallBack = null;
	}

	public void reqStartPlayAudio(string _path, Action<bool,string> _callback)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		if (!_m_bIsInitSDK)
		{
			if (_callback != null)
			{
				_callback(false, string.Empty);
			}
			return;
		}

		if (_callback != null)
		{
			_m_dStartPlayAudioSDKCallBack += _callback;
		}

		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance().StartPlayAudio(_path);

		if (code != YIMEngine.ErrorCode.Success)
		{
			retStartPlayAudio(false, _path);
			return;
		}
	}

	public void retStartPlayAudio(bool _isSuc, string _path)
	{
		if (_m_dStartPlayAudioSDKCallBack != null)
		{
			_m_dStartPlayAudioSDKCallBack(_isSuc, _path);
		}
		_m_dStartPlayAudioSDKCallBack = null;
	}

	public void reqStopPlayAudio()
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		if (!_m_bIsInitSDK) return;
		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance().StopPlayAudio();

		if (code != YIMEngine.ErrorCode.Success)
		{
			return;
		}
	}

	public void reqSetPlayAudioVolume(float _volume)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		if (!_m_bIsInitSDK) return;
		YIMEngine.IMAPI.Instance().SetVolume(_volume);
	}

	/// <summary>
	/// Returns false when disabled or not initialized, so OnApplicationPause skips stopping
	/// playback in that case.
	/// </summary>
	public bool reqIsPlaying()
	{
        if (!_m_bIsEnableYouMeIMSDK) return false;
		if (!_m_bIsInitSDK) return false;
		return YIMEngine.IMAPI.Instance().IsPlaying();
	}

	public void reqStartAudioSpeech(string _userId, Action<bool, YouMeIMAudioInfo> _callback)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		if (!_m_bIsInitSDK) return;

		// The id is passed by ref to StartAudioSpeech. The result is matched to the callback
		// through the single pending delegate, not through this id.
		UInt64 id 				= getMessageId(_userId);
		bool isDownload			= true;

		if (_callback != null)
		{
			_m_dStartAudioSpeechSDKCallBack += _callback;
		}
		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance().StartAudioSpeech(ref id, isDownload);

		if (code != YIMEngine.ErrorCode.Success)
		{
			// On a synchronous failure, zeros and empty strings fill the audio fields, and the
			// callback receives null info.
			retStartAudioSpeech(false, 0, string.Empty, 0, 0, string.Empty, string.Empty);
			return;
		}
	}

	public void retStartAudioSpeech(bool _isSuc, UInt64 iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText)
	{
		// On failure, the microphone status is queried to see whether missing authority caused it.
		// reqGetMicrophoneStatus does nothing when the SDK is not initialized, so no tip appears
		// then.
		if (!_isSuc)
		{
			if (_m_bIsShowPermessionTipForAudioSpeech)
			{
				reqGetMicrophoneStatus((YIMEngine.AudioDeviceStatus status)=>
				{
					if (status == YIMEngine.AudioDeviceStatus.STATUS_NO_AUTHORITY)
					{
						// Checked again inside the reply because several queued status callbacks
						// can fire together. Only the first one shows the tip.
						if (_m_bIsShowPermessionTipForAudioSpeech)
						{
							_m_bIsShowPermessionTipForAudioSpeech = false;
							WCGPMesMgr.instance.showOneBtnMes (WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*youmeimpermessiontip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"), null);
						}
					}
				});
			}
		}
		if (_m_dStartAudioSpeechSDKCallBack != null)
		{
			YouMeIMAudioInfo info = null;
			if (_isSuc)
			{
				info = new YouMeIMAudioInfo(iRequestID, strDownloadURL, iDuration, iFileSize, strLocalPath, strText);
			}
			_m_dStartAudioSpeechSDKCallBack(_isSuc, info);
			_m_dStartAudioSpeechSDKCallBack = null;
		}
	}

	public void reqStopAudioSpeech()
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		// Neither this method nor reqCancelAudioSpeech checks initialization. Recording results
		// reach retStartAudioSpeech from the listener's OnStopAudioSpeechStatus.
		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance().StopAudioSpeech();

		if (code != YIMEngine.ErrorCode.Success)
		{
			return;
		}
	}

	public void reqCancelAudioSpeech()
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance().CancleAudioMessage();

		if (code != YIMEngine.ErrorCode.Success)
		{
			return;
		}
	}

	public void reqDownloadFileByUrl(string _strDownloadUrl, UInt64 _iRequestId, Action<bool, string, string> _callback)
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		if (!_m_bIsInitSDK) return;

		string savePath 						= this.getRecvAudioFileSavePath(_iRequestId);

		if (_callback != null)
		{
			_m_dDownloadFileByUrlSDKCallBack += _callback;
		}
		// The callback later receives the URL and save path from retDownloadFileByUrl. A
		// synchronous failure passes empty strings for both.
		YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance().DownloadFileByUrl(_strDownloadUrl, savePath);

		if (code != YIMEngine.ErrorCode.Success)
		{
			retDownloadFileByUrl(false, string.Empty, string.Empty);
			return;
		}
	}
	public void retDownloadFileByUrl(bool _isSuc, string _downloadUrl, string _savePath)
	{
		if (_m_dDownloadFileByUrlSDKCallBack != null)
		{
			_m_dDownloadFileByUrlSDKCallBack(_isSuc, _downloadUrl, _savePath);
		}
		_m_dDownloadFileByUrlSDKCallBack = null;
	}

	void _reqCheckPermession()
	{
        if (!_m_bIsEnableYouMeIMSDK) return;
		// After the first result, later calls skip the system request, treat permission as granted
		// and turn off the failure tip.
		if (!_m_bIsFirstShowPermessionTip)
		{
			_m_bIsShowPermessionTip = false;
			_retCheckPermession (true);
		}
		else
		{
			// Asks for the Android record-audio permission through the protocol manager, which
			// answers through _retCheckPermession.
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqPermessions ("android.permission.RECORD_AUDIO", _retCheckPermession);
		}
	}

	void _retCheckPermession(bool _isSuc)
	{
		// Cleared whether or not permission was granted, so a denial is not asked again and the
		// next reqInitSDK proceeds as if granted.
		_m_bIsFirstShowPermessionTip = false;
		if (_isSuc)
		{			
			_m_bIsPermessionRecardAudio = true;
            // Initializes IMAPI with the configured app key and secret in the China server zone.
            // retInitSDK reports the outcome either way.
            YIMEngine.ErrorCode code = YIMEngine.IMAPI.Instance().Init(WCGYouMeIMSDKConfig.YouMeIMSDK_AppKey, WCGYouMeIMSDKConfig.YouMeIMSDK_AppSecret, YIMEngine.ServerZone.China);
			if (code != YIMEngine.ErrorCode.Success)
			{
				retInitSDK(false);
				return;
			}
			retInitSDK(true);
		}
		else
		{
			retInitSDK(false);
			// A denied permission fails initialization and shows the tip at most once.
			if (_m_bIsShowPermessionTip)
			{
				_m_bIsShowPermessionTip = false;
				WCGPMesMgr.instance.showOneBtnMes (WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*youmeimpermessiontip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"), null);
			}
		}
	}
}
