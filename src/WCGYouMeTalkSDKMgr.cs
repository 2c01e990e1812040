/*
 * Wraps the voice SDK behind request and result methods. Each req method calls the SDK, and the
 * matching ret method runs and clears the stored callbacks; ret is called by the event dispatcher,
 * or directly on a synchronous error. Init first asks for microphone permission and then
 * initialises the SDK. Join and leave share one in-flight flag, and requests arriving while it is
 * set are queued. _checkAndContinueJoinOrLeave drains that queue after each result, checking
 * entries against the wanted channels so only the latest wish per channel is carried out. Speak
 * requests use their own queue and target.
 */
using System.Collections.Generic;
using System;

public class WCGYouMeTalkSDKMgr : WCGSingleton<WCGYouMeTalkSDKMgr>{
	private bool _m_bIsInitSDK = false;														//是否已经初始化完成各项参数
	private bool _m_bIsInitIng = false;														//是否正在初始化各项参数
	private Action<bool> _m_dInitSDKCallBack = null;										//初始化sdk完成后得回调
	private Action<bool> _m_dJoinChannelMultiModeCallBack = null;							//单频道加入房间后的回调
	private Action<bool> _m_dLeaveChannelAllCallBack = null;								//清除全部频道后的回调
	private Action<bool> _m_dUnInitCallBack = null;											//清空后的回调
	private Action<bool> _m_dSpeakToChannelCallBack = null;									//切换对话频道回调
	private Action<bool> _m_dLeaveChannelMultiModeCallBack = null;							//离开某个房间成功
	/// <summary>
	/// Set while a speak request waits for its result; new speak requests are queued in the
	/// meantime.
	/// </summary>
	private bool _m_bIsReqSpeakToChannel = false;											//是否正在请求制定房间那人的讲话权
	private Action<long> _m_dOtherVoiceOn = null;											//获取其他人开始说话
	private Action<long> _m_dOtherVoiceOff = null;											//获取其他人停止说话
	private bool _m_bIsFirstShowPermessionTip = true;										//是否首次弹出获取权限提示box
	private bool _m_dIsShowPermessionTip = true;											//是否显示权限提示窗口
	private bool _m_bIsPermessionRecardAudio = false;										//是否已经获得权限
	private bool _m_bIsCheckPermession = true;												//是否检测过权限获取
	/// <summary>
	/// Channels the caller last asked to be in: joins add, single leaves remove, leave-all clears.
	/// Queued requests are checked against this set when they are drained.
	/// </summary>
	private HashSet<string> _m_hsEnableChannelSet = new HashSet<string>();					//向当前的频道列表
	/// <summary>
	/// In-flight flag shared by join, single leave and leave-all; it is cleared only when the queue
	/// drains with nothing sent.
	/// </summary>
	private bool _m_bIsReqJoinToChannel = false;											//是否正在请求进入房间
	/// <summary>
	/// While set, the result handlers do not drain the queue, so the in-flight flag stays held.
	/// </summary>
	private bool _m_bIsReqLeaveAll = false;													//是否正在请求离开全部频道
	private List<WCGYouMeTalkJoinReqInfo> _m_lJoinReqList = new List<WCGYouMeTalkJoinReqInfo>();	//需要进入房间请求队列
	/// <summary>
	/// Latest channel asked to speak in; queued speak requests for any other channel fail.
	/// </summary>
	private string _m_sTargetChannelId = string.Empty;										//讲话目标的channelid
	private List<WCGYouMeTalkSpeakReqInfo> _m_lSpeakReqList = new List<WCGYouMeTalkSpeakReqInfo>(); //讲话权限的channelid的List
	public bool isPermessionRecardAudio {
		get {
			return _m_bIsPermessionRecardAudio;
		} 
	}

	/// <summary>
	/// A queued join (isJoin true) or single leave (isJoin false) with its callback; userId is
	/// empty for leaves.
	/// </summary>
	protected class WCGYouMeTalkJoinReqInfo {	//单频道多模式请求入频道的类型
		public bool isJoin;
		public string userId;
		public string channelId;
		public Action<bool> callBack;
	}

	protected class WCGYouMeTalkSpeakReqInfo {	//单频道多模式，改变讲话权限的类型
		public string channelId;
		public Action<bool> callBack;
	}
	
	// Use this for initialization
	public WCGYouMeTalkSDKMgr() {
		// The region list is set when the singleton is built, before any init call.
		YouMe.YouMeVoiceAPI.GetInstance().SetServerRegion(new string[]{"US","HK","RU","JP","CN","TR","KR","TW"});
	}
	
	public Action<long> otherVoiceOn {	//获取其他人开始说话
		get {
			return _m_dOtherVoiceOn;
		} 
		set {
			_m_dOtherVoiceOn = value;
		} 
	}
	
	public Action<long> otherVoiceOff {	//获取其他人停止说话
		get {
			return _m_dOtherVoiceOff;
		} 
		set {
			_m_dOtherVoiceOff = value;
		} 
	}

	//设置回调gameobject名字 继承自monobehaviour
	public void SetCallback(string gameObjectName) {	
        YouMe.YouMeVoiceAPI.GetInstance().SetCallback(gameObjectName);
	}

	/// <summary>
	/// Once initialised, this answers true at once. Otherwise the callback joins a multicast
	/// delegate, and only a call made while no init is running starts the permission check, so
	/// several callers share one attempt and its result.
	/// </summary>
	public void reqInitSDK(Action<bool> _initCallBack) {
		if (_m_bIsInitSDK) {
			if(null != _initCallBack) {
				_initCallBack(true);
			}
			_initCallBack = null;
			return;
		}
		if(null != _initCallBack) {
			_m_dInitSDKCallBack += _initCallBack;
		}
		if (!_m_bIsInitIng) {
			_m_bIsInitIng = true;
			_reqCheckPermession ();
		}
	}

	public void retInitSDK(bool _isSuc) {
		// Clearing the in-progress flag lets a later reqInitSDK start a new attempt after a
		// failure.
		_m_bIsInitIng = false;
		_m_bIsInitSDK = _isSuc;
		if (_isSuc) {
			YouMe.YouMeVoiceAPI.GetInstance().SetUseMobileNetworkEnabled(true);
		}
		// Every caller gathered since the attempt began gets the same result, and then the
		// callbacks are dropped.
		if(null != _m_dInitSDKCallBack){
			_m_dInitSDKCallBack(_isSuc);
			_m_dInitSDKCallBack = null;
		}
	}

	public void reqJoinChannelMultiMode(string _userId, string _roomId, Action<bool> _joinChannelMultiModeCallBack) {
		if(!_m_bIsInitSDK) {
			if(null != _joinChannelMultiModeCallBack) {
				_joinChannelMultiModeCallBack(false);
			}
			return;
		}
		// The channel is marked as wanted before queuing, so a later leave for it can cancel this
		// join while it waits.
		_m_hsEnableChannelSet.Add (_roomId);
		if (_m_bIsReqJoinToChannel) {
			WCGYouMeTalkJoinReqInfo _reqInfo = new WCGYouMeTalkJoinReqInfo();
			_reqInfo.isJoin = true;
			_reqInfo.userId = _userId;
			_reqInfo.channelId = _roomId;
			_reqInfo.callBack = _joinChannelMultiModeCallBack;

			_m_lJoinReqList.Add (_reqInfo);
			return;
		}
		_m_bIsReqJoinToChannel = true;
        if (null != _joinChannelMultiModeCallBack) {
			_m_dJoinChannelMultiModeCallBack += _joinChannelMultiModeCallBack;
		}
		// A synchronous error goes straight through the result path, which calls the callback with
		// false and drains the queue.
		YouMe.YouMeErrorCode _errorCode = YouMe.YouMeVoiceAPI.GetInstance().JoinChannelMultiMode (_userId, _roomId, false);
		if( YouMe.YouMeErrorCode.YOUME_SUCCESS != _errorCode) {
			retJoinChannelMultiModeCallBack(false);
		}
	}

	public void retJoinChannelMultiModeCallBack(bool _isSuc) {
		if (null != _m_dJoinChannelMultiModeCallBack) {
			_m_dJoinChannelMultiModeCallBack (_isSuc);
		}
		// Cleared even when null so the next queued join starts with only its own callback.
		_m_dJoinChannelMultiModeCallBack = null;
		_checkAndContinueJoinOrLeave ();
	}
	//判断是否需要继续应答请求进入或者关闭频道
	protected void _checkAndContinueJoinOrLeave() {
		// While leave-all is pending, the in-flight flag stays set until its result arrives.
		if (_m_bIsReqLeaveAll) {
			return;
		}
		// Each pass either answers an entry at once and moves on, or sends one SDK call that
		// succeeds and returns to wait for its event. Example: with join A and then leave A
		// queued, A is no longer wanted, so the join gets false and the leave is sent.
		while (_m_lJoinReqList.Count > 0) {
			WCGYouMeTalkJoinReqInfo _reqInfo = _m_lJoinReqList[0];
			_m_lJoinReqList.RemoveAt(0);
			if(null == _reqInfo) {
				//什么都不做
			} else if(_reqInfo.isJoin) {	//是加入请求，判断是否已经退出了channel
				// A channel left after this join was queued is no longer wanted, so the join is
				// answered false without calling the SDK.
				if(!_m_hsEnableChannelSet.Contains (_reqInfo.channelId)) {
					if(null != _reqInfo.callBack) {
						_reqInfo.callBack(false);
					}
					continue;
				}
				if (null != _reqInfo.callBack) {
					_m_dJoinChannelMultiModeCallBack += _reqInfo.callBack;
				}
				YouMe.YouMeErrorCode _errorCode = YouMe.YouMeVoiceAPI.GetInstance().JoinChannelMultiMode (_reqInfo.userId, _reqInfo.channelId, false);
				if(YouMe.YouMeErrorCode.YOUME_SUCCESS != _errorCode) {
					if(null != _m_dJoinChannelMultiModeCallBack) {
						_m_dJoinChannelMultiModeCallBack(false);
					}
					_m_dJoinChannelMultiModeCallBack = null;
				} else {
					return;
				}
			} else {	//是退出请求，判断是否已经进入了那人的channel
				// A channel joined again after this leave was queued is still wanted, so the leave
				// is answered false.
				if(_m_hsEnableChannelSet.Contains (_reqInfo.channelId)) {
					if(null != _reqInfo.callBack) {
						_reqInfo.callBack(false);
					}
				} else {
					if (null != _reqInfo.callBack) {
						_m_dLeaveChannelMultiModeCallBack += _reqInfo.callBack;
					}
					YouMe.YouMeErrorCode _errorCode = YouMe.YouMeVoiceAPI.GetInstance().LeaveChannelMultiMode (_reqInfo.channelId);
					if(YouMe.YouMeErrorCode.YOUME_SUCCESS != _errorCode) {
						if(null != _m_dLeaveChannelMultiModeCallBack) {
							_m_dLeaveChannelMultiModeCallBack(false);
						}
						_m_dLeaveChannelMultiModeCallBack = null;
					} else {
						return;
					}
				}
			}
		}
		// Reached only with an empty queue and no call pending, so new requests go straight to the
		// SDK again.
		_m_bIsReqJoinToChannel = false;
	}

	public void reqLeaveChannelMultiMode(string _channelId, Action<bool> _LeaveChannelMultiModeCallBack) {
		if(!_m_bIsInitSDK) {
			if(null != _LeaveChannelMultiModeCallBack) {
				_LeaveChannelMultiModeCallBack(false);
			}
			return;
		}
		// Removed before queuing, so a queued join for the same channel is cancelled when the
		// queue drains.
		_m_hsEnableChannelSet.Remove (_channelId);
		if (_m_bIsReqJoinToChannel) {
			WCGYouMeTalkJoinReqInfo _reqInfo = new WCGYouMeTalkJoinReqInfo();
			_reqInfo.isJoin = false;
			_reqInfo.userId = string.Empty;
			_reqInfo.channelId = _channelId;
			_reqInfo.callBack = _LeaveChannelMultiModeCallBack;
			
			_m_lJoinReqList.Add (_reqInfo);
			return;
		}
		_m_bIsReqJoinToChannel = true;
		if (null != _LeaveChannelMultiModeCallBack) {
			_m_dLeaveChannelMultiModeCallBack += _LeaveChannelMultiModeCallBack;
		}
		YouMe.YouMeErrorCode _errorCode = YouMe.YouMeVoiceAPI.GetInstance().LeaveChannelMultiMode (_channelId);
		if (YouMe.YouMeErrorCode.YOUME_SUCCESS != _errorCode) {
			retLeaveChannelMultiMode(false);
		}
	}

	public void retLeaveChannelMultiMode(bool _isSuc) {
		if (null != _m_dLeaveChannelMultiModeCallBack) {
			_m_dLeaveChannelMultiModeCallBack(_isSuc);			
		}
		_m_dLeaveChannelMultiModeCallBack = null;
		_checkAndContinueJoinOrLeave ();
	}

	public void reqLeaveChannelAll(Action<bool> _leaveChannelAllCallBack) {
		if(!_m_bIsInitSDK) {
			if(null != _leaveChannelAllCallBack) {
				_leaveChannelAllCallBack(false);
			}
			return;			
		}		
		// Throws away queued join and leave requests without calling their callbacks. It also
		// holds the in-flight flag, so new requests queue until the leave-all result arrives.
		_m_hsEnableChannelSet.Clear ();
		_m_lJoinReqList.Clear ();
		_m_bIsReqJoinToChannel = true;
		_m_bIsReqLeaveAll = true;
		if (null != _leaveChannelAllCallBack) {
			_m_dLeaveChannelAllCallBack += _leaveChannelAllCallBack;
		}
		YouMe.YouMeErrorCode _errorCode = YouMe.YouMeVoiceAPI.GetInstance().LeaveChannelAll();
		if( YouMe.YouMeErrorCode.YOUME_SUCCESS != _errorCode) {
			retLeaveChannelAll(false);
		}
	}

	public void retLeaveChannelAll(bool _isSuc) {
		if (null != _m_dLeaveChannelAllCallBack) {
			_m_dLeaveChannelAllCallBack (_isSuc);
		}
		_m_dLeaveChannelAllCallBack = null;
		// Cleared before draining; otherwise _checkAndContinueJoinOrLeave would return at once and
		// the in-flight flag would stay set.
		_m_bIsReqLeaveAll = false;
		_checkAndContinueJoinOrLeave ();
	}

	public void reqSpeakToChannel(string _channelId, Action<bool> _SpeakToChannelCallBack) {
		if(!_m_bIsInitSDK) {
			if(null != _SpeakToChannelCallBack) {
				_SpeakToChannelCallBack(false);
			}
			return;			
		}	
		// Recorded even when the request is queued, so the most recent call decides which queued
		// request survives.
		_m_sTargetChannelId = _channelId;
		if (_m_bIsReqSpeakToChannel) {
			WCGYouMeTalkSpeakReqInfo  _reqInfo = new WCGYouMeTalkSpeakReqInfo();
			_reqInfo.channelId = _channelId;
			_reqInfo.callBack = _SpeakToChannelCallBack;
			_m_lSpeakReqList.Add(_reqInfo);
			return;
		}
		_m_bIsReqSpeakToChannel = true;
		if (null != _SpeakToChannelCallBack) {
			_m_dSpeakToChannelCallBack += _SpeakToChannelCallBack;
		}
		YouMe.YouMeErrorCode _errorCode = YouMe.YouMeVoiceAPI.GetInstance().SpeakToChannel (_channelId);
		if(YouMe.YouMeErrorCode.YOUME_SUCCESS != _errorCode) {
			retSpeakToChannel(false);
		}
	}

	public void retSpeakToChannel(bool _isSuc) {
		if (null != _m_dSpeakToChannelCallBack) {
			_m_dSpeakToChannelCallBack (_isSuc);
		}
		_m_dSpeakToChannelCallBack = null;
		// Example: while a speak to A is pending, B and then A are queued. The target is A, so B
		// gets false, A is sent, and the loop returns to wait for its result.
		while (_m_lSpeakReqList.Count > 0) {
			WCGYouMeTalkSpeakReqInfo _reqInfo = _m_lSpeakReqList[0];
			_m_lSpeakReqList.RemoveAt(0);
			if(null == _reqInfo) {
				continue;
			}
			if(!_reqInfo.channelId.Equals(_m_sTargetChannelId)) {
				if(null != _reqInfo.callBack) {
					_reqInfo.callBack(false);
				}
				continue;
			}
			if (null != _reqInfo.callBack) {
				_m_dSpeakToChannelCallBack += _reqInfo.callBack;
			}
			YouMe.YouMeErrorCode _errorCode = YouMe.YouMeVoiceAPI.GetInstance().SpeakToChannel (_reqInfo.channelId);
			if( YouMe.YouMeErrorCode.YOUME_SUCCESS != _errorCode) {
				if(null != _m_dSpeakToChannelCallBack) {
					_m_dSpeakToChannelCallBack(false);
				}
				_m_dSpeakToChannelCallBack = null;
			} else {
				return;
			}
		}
		// Cleared only when nothing was sent, so later requests call the SDK directly.
		_m_bIsReqSpeakToChannel = false;
	}

	public void reqUnInit(Action<bool> _unInitCallBack) {
	}
	
	public void retUnInit(bool _isSuc) {
		if (null != _m_dUnInitCallBack) {
			_m_dUnInitCallBack (_isSuc);
			_m_dUnInitCallBack = null;
		}
	}

	public void reqSetVadCallbackEnable(bool _isEnable){
		// Before init these setters do nothing, while the mute getters below report true.
		if (!_m_bIsInitSDK) {
			return;
		}
		YouMe.YouMeVoiceAPI.GetInstance().SetVadCallbackEnabled (_isEnable);
	}

	public void retOthersVoiceOn(string _param) {
		if (null != _m_dOtherVoiceOn) {
			// The event value is parsed as a long before listeners get it; with no listener it is
			// not parsed.
			_m_dOtherVoiceOn(long.Parse(_param));
		}
	}

	public void retOthersVoiceOff(string _param) {
		if (null != _m_dOtherVoiceOff) {
			_m_dOtherVoiceOff(long.Parse(_param));
		}
	}

	public void reqSetSpeakerMute(bool _isClose){
		if (!_m_bIsInitSDK) {
			return;
		}
        YouMe.YouMeVoiceAPI.GetInstance().SetSpeakerMute(_isClose);
	}

	public void reqSetMicrophoneMute(bool _isClose){
		if (!_m_bIsInitSDK) {
			return;
		}
        YouMe.YouMeVoiceAPI.GetInstance().SetMicrophoneMute(_isClose);
	}

	public bool reqGetSpeakerMute(){
		if (!_m_bIsInitSDK) {
			return true;
		}
        return YouMe.YouMeVoiceAPI.GetInstance().GetSpeakerMute();
	}

	public bool reqGetMicrophoneMute(){
		if (!_m_bIsInitSDK) {
			return true;
		}
        return YouMe.YouMeVoiceAPI.GetInstance().GetMicrophoneMute();
	}

	public void reqSetVolume(uint volume){
		if (!_m_bIsInitSDK) {
			return;
		}
        // Volumes above 100 are ignored, not clamped.
        if (volume <= 100)
        {
            YouMe.YouMeVoiceAPI.GetInstance().SetVolume(volume);
        }
	}

	public int reqGetVolume(){
        // Unlike the other calls, this one does not check for init first.
        return YouMe.YouMeVoiceAPI.GetInstance().GetVolume();
	}

	public void setShowPermessionTip() {
		// Lets the permission-denied message show once more on the next failed check.
		_m_dIsShowPermessionTip = true;
	}

	private void _reqCheckPermession(){	//检查权限
		// The permission request runs once per session; every later init attempt reuses its
		// result.
		if (_m_bIsCheckPermession) {
			_m_bIsCheckPermession = false;
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqPermessions ("android.permission.RECORD_AUDIO", _retCheckPermession);
		} else {
			_retCheckPermession(_m_bIsPermessionRecardAudio);
		}
	}

	private void _retCheckPermession(bool _isSuc) {	//检查权限应答
		_m_bIsFirstShowPermessionTip = false;
		if (_isSuc) {
			_m_bIsPermessionRecardAudio = true;
			// Success here only means the request was accepted; retInitSDK runs later, when the
			// init event arrives through the callback manager's OnEvent.
			YouMe.YouMeErrorCode _errorCode = YouMe.YouMeVoiceAPI.GetInstance ().Init (WCGYouMeTalkSDKConfig.YouMeTalkSDK_AppKey, WCGYouMeTalkSDKConfig.YouMeTalkSDK_AppSecret, YouMe.YOUME_RTC_SERVER_REGION.RTC_CN_SERVER, string.Empty);
			if( YouMe.YouMeErrorCode.YOUME_SUCCESS != _errorCode) {
				retInitSDK(false);
			}
		} else {
			retInitSDK(false);
			// The denial message shows at most once until setShowPermessionTip allows it again.
			if (_m_dIsShowPermessionTip) {
				_m_dIsShowPermessionTip = false;
				WCGPMesMgr.instance.showOneBtnMes (WCGSingleton<WCGTextTranslate>.instance.getLanguage ("#*youmepermessiontip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage ("#*ok"), null);
			}
		}
	}
}
