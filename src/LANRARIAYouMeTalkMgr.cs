/*
 * Manages voice-chat rooms through the voice SDK manager, tracking joined room ids and lowering
 * game audio while voice is active. joinRoom initializes the SDK, joins a room in multi mode under
 * the player's UID and records the room. For single-room use, it also directs speech to that room.
 * Leaving the last room, or all rooms, restores the saved AudioListener volume. While the speaker
 * or microphone is on, AudioListener.volume is capped at the configured mic_on_volume. When voice
 * is disabled by configuration, every public method except clear and checkPermession returns at
 * once.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class LANRARIAYouMeTalkMgr : WCGSingleton<LANRARIAYouMeTalkMgr>
{
	public bool isDisableVoice 
    { 
        get { return _m_bIsDisableVoice; }
    }


	private List<string> 	_m_lRoomIdList;
	private bool 			_m_bIsSingleRoom 		= true;

	private Action<bool>	_m_dQuitRoomCallBack 	= null;

	private bool			_m_bIsDisableVoice;

	/// <summary>
	/// Holds the volume in effect before capping; -1 means nothing is saved. Example: volume 1.0
	/// with mic_on_volume 0.3 and the speaker on saves 1.0 and sets 0.3. Turning both speaker and
	/// microphone off restores 1.0 and resets this to -1.
	/// </summary>
	private float			_m_fMicOffVolume 		= -1;

    public LANRARIAYouMeTalkMgr()
	{
		_m_lRoomIdList 																																								= new List<string>();
		// Read once at construction; later config changes do not affect this instance.
		_m_bIsDisableVoice																																							= WCGSingleton<WCGRefCoreMgr>.instance.general.disableVoice;
	}

	/// <summary>
	/// Forgets joined rooms without leaving channels or restoring volume.
	/// </summary>
	public void clear()
	{
		if (_m_lRoomIdList != null)
		{
			_m_lRoomIdList.Clear();
		}
	}

	public void joinRoom(string _roomId, Action<bool> _joinRoomCallBack, bool _isSingleRoom = true, bool _isQuickJoin = false)
	{
		if (_m_bIsDisableVoice) return;
		// Null, empty or "0" room ids are rejected with only a log message, and the callback is
		// not called.
		if (string.IsNullOrEmpty (_roomId) || _roomId.Equals ("0"))
		{
			Debug.LogError("加入语音房间失败,roomId == 0 请把这个问题反映给Morgan");
			return;
		}
		// Already joined: reports success at once and, for single-room use, points speech at this
		// room again.
		if (_m_lRoomIdList.Contains (_roomId))
		{
			if (_joinRoomCallBack != null)
			{
				_joinRoomCallBack (true);
			}
			_joinRoomCallBack = null;
			if (_isSingleRoom)
			{
				SpeakToChannel(_roomId);
			}
			return;
		}

		string tmpRoomId = _roomId;
		Action<bool> tmpCallback = _joinRoomCallBack;
		// Stored in a field, so the completion handler reads whatever value the most recent
		// joinRoom call set.
		_m_bIsSingleRoom = _isSingleRoom;

		WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqInitSDK ((bool _isSuc) => 
		{
			if (_isSuc)
			{
				WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqJoinChannelMultiMode(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(), tmpRoomId, (bool _subIsSuc)=>
				{
					if (_subIsSuc)
					{
						// Volume is lowered only if it is above the cap and the speaker or
						// microphone is on.
						if (AudioListener.volume > WCGSingleton<WCGRefCoreMgr>.instance.general.mic_on_volume)
						{
							if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn || WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn)
							{
								_m_fMicOffVolume = AudioListener.volume;
								AudioListener.volume = WCGSingleton<WCGRefCoreMgr>.instance.general.mic_on_volume;
							}
						}

						WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqSetVadCallbackEnable(true);
						// Guarded because two overlapping joins for the same room can both
						// complete.
						if (!_m_lRoomIdList.Contains(tmpRoomId))
						{
							_m_lRoomIdList.Add(tmpRoomId);
						}
						if (_m_bIsSingleRoom)
						{
							SpeakToChannel(tmpRoomId);
						}
						if (tmpCallback != null)
						{
							tmpCallback(true);
						}
						tmpCallback = null;
					}
					else
					{
						if (tmpCallback != null)
						{
							tmpCallback(false);
						}
						tmpCallback = null;
					}
				});			
			}
			else
			{
				if (tmpCallback != null)
				{
					tmpCallback(false);
				}
				tmpCallback = null;
			}
		});
	}

	public void quitAllRoom(Action<bool> _quitRoomCallBack)
	{
		if (_m_bIsDisableVoice) return;
		if (_quitRoomCallBack != null)
		{
			_m_dQuitRoomCallBack += _quitRoomCallBack;
		}

		WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqLeaveChannelAll (_quitRoomForLeaveChannelAll);
	}

	public void SpeakToChannel(string _roomId)
	{
		if (_m_bIsDisableVoice) return;
		if (string.IsNullOrEmpty(_roomId)) return;
		if (!_m_lRoomIdList.Contains(_roomId))
		{
			return;
		}
		WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqSpeakToChannel (_roomId, this.onSpeakToChannelCallBack);
	}	
	/// <summary>
	/// Once speech is routed, reapplies the player's saved speaker and microphone settings.
	/// </summary>
	void onSpeakToChannelCallBack(bool _isSuc)
	{
		if (_isSuc)
		{
			this.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
			this.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
		}
	}

	public void quitRoomForRoomId(string _roomId, Action<bool> _quitRoomForRoomIdCallBack = null)
	{
		if (_m_bIsDisableVoice) return;
		if (string.IsNullOrEmpty(_roomId)) return;
		
		string tmpRoomId = _roomId;
		Action<bool> tmpCallback = _quitRoomForRoomIdCallBack;
		
		WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqLeaveChannelMultiMode(tmpRoomId, (bool _isSuc)=>
		{
			if (tmpCallback != null)
			{
				tmpCallback(_isSuc);
			}
			tmpCallback = null;
			
			// The list is updated only on success. The callback fires before that update, so it
			// still sees the room as joined.
			if (_isSuc)
			{
				if (_m_lRoomIdList.Contains(tmpRoomId))
				{
					_m_lRoomIdList.Remove (tmpRoomId);
				}

				// The saved volume is restored only when the last tracked room is left.
				if (_m_lRoomIdList.Count == 0)
				{
					if (_m_fMicOffVolume >= 0)
					{
						AudioListener.volume = _m_fMicOffVolume;
					}
					_m_fMicOffVolume = -1;
				}
			}
		});
	}

	/// <summary>
	/// Passing true unmutes, because the SDK receives the negated value. Volume capping follows the
	/// player's speaker and microphone flags, not this argument.
	/// </summary>
	public void setSpeakerMute(bool _isOpen)
	{
		if (_m_bIsDisableVoice) return;
		if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn || WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn)
		{
			if (AudioListener.volume > WCGSingleton<WCGRefCoreMgr>.instance.general.mic_on_volume)
			{
				_m_fMicOffVolume = AudioListener.volume;
				AudioListener.volume = WCGSingleton<WCGRefCoreMgr>.instance.general.mic_on_volume;
			}
		}
		else
		{
			if (_m_fMicOffVolume >= 0)
			{
				AudioListener.volume = _m_fMicOffVolume;
			}
			_m_fMicOffVolume = -1;
		}
		WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqSetSpeakerMute (!_isOpen);
	}

	public void setMicrophoneMute(bool _isOpen)
	{
		if (_m_bIsDisableVoice) return;
		if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn || WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn)
		{
			if (AudioListener.volume > WCGSingleton<WCGRefCoreMgr>.instance.general.mic_on_volume)
			{
				_m_fMicOffVolume = AudioListener.volume;
				AudioListener.volume = WCGSingleton<WCGRefCoreMgr>.instance.general.mic_on_volume;
			}
		}
		else
		{
			if (_m_fMicOffVolume >= 0)
			{
				AudioListener.volume = _m_fMicOffVolume;
			}
			_m_fMicOffVolume = -1;
		}
		WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqSetMicrophoneMute(!_isOpen);
	}

	public bool getSpeakerMute()
	{
		if (_m_bIsDisableVoice) return false;
		return WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqGetSpeakerMute ();
	}

	public bool getMicrophoneMute()
	{
		if (_m_bIsDisableVoice) return false;
		return WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqGetMicrophoneMute ();
	}

	public void setVolume(uint volume)
	{
		if (_m_bIsDisableVoice) return;
		WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqSetVolume (volume);
	}

	public int getVolume()
	{
		if (_m_bIsDisableVoice) return 0;
		return WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqGetVolume ();
	}
	
	/// <summary>
	/// On success, restores volume, forgets all rooms and uninitializes the voice SDK before
	/// reporting. On failure, the room list and volume stay as they were.
	/// </summary>
	private void _quitRoomForLeaveChannelAll(bool _isSuc)
	{
		if (_isSuc)
		{
			if (_m_fMicOffVolume >= 0)
			{
				AudioListener.volume = _m_fMicOffVolume;
			}
			_m_fMicOffVolume = -1;

			_m_lRoomIdList.Clear ();
			WCGSingleton<WCGYouMeTalkSDKMgr>.instance.reqUnInit (null);
			if (_m_dQuitRoomCallBack != null)
			{
				_m_dQuitRoomCallBack(true);
			}
			_m_dQuitRoomCallBack = null;
		}
		else
		{
			if (_m_dQuitRoomCallBack != null)
			{
				_m_dQuitRoomCallBack(false);
			}
			_m_dQuitRoomCallBack = null;
		}
	}

	/// <summary>
	/// Passes if either the voice SDK or the IM SDK holds record-audio permission.
	/// </summary>
	public bool checkPermession(bool _isShowTip)
	{
		if (!WCGSingleton<WCGYouMeTalkSDKMgr>.instance.isPermessionRecardAudio && !WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.isPermessionRecardAudio)
		{
			if (_isShowTip)
			{
				WCGPMesMgr.instance.showOneBtnMes (WCGSingleton<WCGTextTranslate>.instance.getLanguage ("#*youmepermessiontip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage ("#*ok"), null);
			}
			return false;
		}
		return true;
	}
}
