/*
 * Keeps chat, language, audio, frame-rate and recording settings in a singleton created on first
 * access. They are persisted through the base class as one '|'-separated string. _makeSettingStr
 * writes twelve fields in a fixed order and _initSettingStr reads them back by index, so the two
 * must change together and new fields belong at the end. Each setter updates its field, pushes
 * audio changes to both the general and battle audio managers, then calls saveSetting. Language
 * always goes through _setLang, which also sets the global text language.
 */
using System.Text;
using System;
using GarvaFen;

public class WCGGameSetting : _AALBasicSettingInfo
{
	public const char settingLocalSaveSplit = '|';
	private static WCGGameSetting _g_instance = null;
	/// <summary>
	/// Passed to the base constructor as its save path.
	/// </summary>
	private static string _m_sPath = "cachesetting_070927";
	// 聊天设置
	private bool _m_bDisableFaceReceived = false;            // 屏蔽它人喊话表情

	// 游戏设置
	private EWCGLanguage _m_eLang = EWCGLanguage.NONE;       // alert: 如果更改了语言，那么要把卡牌的缓存给清除掉...
	private bool _m_bUsingAudio = true;
	private bool _m_bUsingThreadDoBattleLogic = true;
	private bool _m_bUsingBgAudio = true;
	private bool _m_bUsingLowActorClarity = true;
	private bool _m_bUsingHigtFrame = false;
	private bool _m_bUsingAutoRecord = false;                // 自动录制功能
	private bool _m_bUsingReplayKit = false;
	private float _m_fBgAudioValue = 1.0f;
	private float _m_fAudioValue = 1.0f;
	private long _m_lEmailBindingCDTime = 0L;
	private bool _m_bShowCardLevel = false;					// 战斗界面是否显示卡牌等级
    
	// 构造函数
	public WCGGameSetting(string _savePath) : base(_savePath)  
	{
		
	}

	public static WCGGameSetting instance 
	{ 
		get 
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGameSetting(_m_sPath);
			}
			return _g_instance; 
		}
	}

	public long EmailBindingCDTime {
		get {
			return _m_lEmailBindingCDTime;
		}
		set {
			_m_lEmailBindingCDTime = value;
		}
	}

	// 获取屏蔽它们脸滚消息
	public bool disableFaceReceived
	{
		get
		{
			return this._m_bDisableFaceReceived;
		}
	}
	
	// 使用声音
	public bool usingAudio
	{
		get
		{
			return this._m_bUsingAudio;
		}
	}

	public bool usingBgAudio
	{
		get
		{
			return this._m_bUsingBgAudio;
		}
	}

	public bool usingThreadDoBattleLogic
	{
		get
		{
			// Returns true whatever the stored flag says; the stored flag is still saved and
			// loaded.
			return true;
		}
	}
	
	public bool UsingHighFrame
	{
		get
		{
			return this._m_bUsingHigtFrame;
		}
	}

	// usingLowActorClarity
	public bool usingLowActorClarity
	{
		get
		{
			return this._m_bUsingLowActorClarity;
		}
	}

	// usingAutoRecord
	public bool usingAutoRecord
	{
		get
		{
			return this._m_bUsingAutoRecord;
		}
	}

	// usingReplayKit
	public bool usingReplayKit
	{
		get
		{
			return this._m_bUsingReplayKit;
		}
	}

	// bgAudioValue
	public float bgAudioValue
	{
		get
		{
			return this._m_fBgAudioValue;
		}
	}

	// audioValue
	public float audioValue
	{
		get
		{
			return this._m_fAudioValue;
		}
	}

	// showCardLevel
	public bool showCardLevel
	{
		get
		{
			return this._m_bShowCardLevel;
		}
	}

	public EWCGLanguage getCurrentLanguage()
	{
		if (_m_eLang != EWCGLanguage.NONE)
		{
			return _m_eLang;
		}

		return 	EWCGLanguage.EN_US;		// 默认语言
	}

	// 生成设置字符串
	protected override string _makeSettingStr()
	{
		StringBuilder	_builder = new StringBuilder();
		// Field order is: 0 face flag, 1 language name, 2 audio, 3 thread logic, 4 high frame, 5
		// low clarity, 6 auto record, 7 replay kit, 8 background audio, 9 background volume, 10
		// volume, 11 card level. Flags are written as "1" or "0".
		_builder.Append(_m_bDisableFaceReceived ? "1" : "0");
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_eLang.ToString());
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_bUsingAudio ? "1" : "0");
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_bUsingThreadDoBattleLogic ? "1" : "0");
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_bUsingHigtFrame ? "1" : "0");
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_bUsingLowActorClarity ? "1" : "0");
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_bUsingAutoRecord ? "1" : "0");
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_bUsingReplayKit ? "1" : "0");
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_bUsingBgAudio ? "1" : "0");
		_builder.Append(settingLocalSaveSplit);
		// float.ToString and the float.TryParse used on load both follow the current culture.
		_builder.Append(_m_fBgAudioValue.ToString());
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_fAudioValue.ToString());
		_builder.Append(settingLocalSaveSplit);
		_builder.Append(_m_bShowCardLevel ? "1" : "0");
		return _builder.ToString();
	}

	protected override void _initSettingStr(string _infoStr) 
	{
		if (string.IsNullOrEmpty(_infoStr))
		{
			return ;
		}

		// A shorter string keeps the defaults for the missing trailing fields; three parts set
		// only the face flag, language and audio.
		string[] _pResult = _infoStr.Split(settingLocalSaveSplit);
		if (_pResult.Length > 0)
		{
			int _value = 0;
			// An unparsable number keeps the default, and any nonzero value counts as true.
			if (int.TryParse(_pResult[0], out _value))
			{
				this._m_bDisableFaceReceived = (_value != 0);
			}
		}
		if (_pResult.Length > 1)
		{
			// Enum.Parse ignores case but throws on a name the enum lacks, so this field is not
			// skipped the way the numeric ones are.
			_setLang((EWCGLanguage)Enum.Parse(typeof(EWCGLanguage), _pResult[1], true));
		}
		if (_pResult.Length > 2)
		{
			int _value = 0;
			if (int.TryParse(_pResult[2], out _value))
			{
				this._m_bUsingAudio = (_value != 0);
			}
		}

		if (_pResult.Length > 3)
		{
			int _value = 0;
			if (int.TryParse(_pResult[3], out _value))
			{
				this._m_bUsingThreadDoBattleLogic = (_value != 0);
			}
		}
		
		if (_pResult.Length > 4)
		{
			int _value = 0;
			if (int.TryParse(_pResult[4], out _value))
			{
				this._m_bUsingHigtFrame = (_value != 0);
			}
		}

		if (_pResult.Length > 5)
		{
			int _value = 0;
			if (int.TryParse(_pResult[5], out _value))
			{
				this._m_bUsingLowActorClarity = (_value != 0);
			}
		}

		if (_pResult.Length > 6)
		{
			int _value = 0;
			if (int.TryParse(_pResult[6], out _value))
			{
				this._m_bUsingAutoRecord = (_value != 0);
			}
		}

		if (_pResult.Length > 7)
		{
			int _value = 0;
			if (int.TryParse(_pResult[7], out _value))
			{
				this._m_bUsingReplayKit = (_value != 0);
			}
		}

		if (_pResult.Length > 8)
		{
			int _value = 0;
			if (int.TryParse(_pResult[8], out _value))
			{
				this._m_bUsingBgAudio = (_value != 0);
			}
		}

		if (_pResult.Length > 9)
		{
			float _value = 0;
			if (float.TryParse(_pResult[9], out _value))
			{
				this._m_fBgAudioValue = _value;
			}
		}

		if (_pResult.Length > 10)
		{
			float _value = 0;
			if (float.TryParse(_pResult[10], out _value))
			{
				this._m_fAudioValue = _value;
			}
		}

		if (_pResult.Length > 11)
		{
			int _value = 0;
			if (int.TryParse(_pResult[11], out _value))
			{
				this._m_bShowCardLevel = (_value != 0);
			}
		}
	}

	public void setDeviceLanguage(EWCGLanguage _languageType)
	{
		// Only fills in a language not yet chosen, so a saved choice wins over the device. If the
		// device value still leaves NONE, EN_US is used instead.
		if (this._m_eLang == EWCGLanguage.NONE)
		{
			_setLang(_languageType);
			if (this._m_eLang == EWCGLanguage.NONE)
			{
				_setLang(EWCGLanguage.EN_US);
			}
		}
	}

	// 设置语言
	public void setCurrentLanguage(EWCGLanguage _lang)
	{
		// Nothing is saved when the language is unchanged.
		if (_m_eLang == _lang)
		{
			return ;
		}
		this._setLang(_lang);
		this.saveSetting();
	}

	// setUsingShowBattleCardLevel
	public void setUsingShowBattleCardLevel(bool _isShowLevel)
	{
		this._m_bShowCardLevel = _isShowLevel;
		this.saveSetting();
	}

	// 修改背景音乐
	public void setUsingBgAudio(bool _usingBgAudio)
	{
		this._m_bUsingBgAudio = _usingBgAudio;
		// Both the battle and general managers get the flag together with the current background
		// volume.
		WCGBattlePlayAudioMgr.instance.chgBgAudioValue(_m_bUsingBgAudio, _m_fBgAudioValue);
		WCGPlayAudioMgr.instance.chgBgAudioValue(_m_bUsingBgAudio, _m_fBgAudioValue);

		this.saveSetting();
	}

	// 修改声音
	public void setUsingAudio(bool _usingAudio)
	{
		this._m_bUsingAudio = _usingAudio;
		WCGPlayAudioMgr.instance.chgAudioValue(_m_bUsingAudio, _m_fAudioValue);
		WCGBattlePlayAudioMgr.instance.chgAudioValue(_m_bUsingAudio, _m_fAudioValue);

		this.saveSetting();
	}

	// 修改背景音乐
	public void setBgAudioValue(float _value)
	{
		this._m_fBgAudioValue = _value;
		WCGBattlePlayAudioMgr.instance.chgBgAudioValue(_m_bUsingBgAudio, _m_fBgAudioValue);
		WCGPlayAudioMgr.instance.chgBgAudioValue(_m_bUsingBgAudio, _m_fBgAudioValue);

		this.saveSetting();
	}

	// 修改声音
	public void setAudioValue(float _value)
	{
		this._m_fAudioValue = _value;
		WCGPlayAudioMgr.instance.chgAudioValue(_m_bUsingAudio, _m_fAudioValue);
		WCGBattlePlayAudioMgr.instance.chgAudioValue(_m_bUsingAudio, _m_fAudioValue);

		this.saveSetting();
	}

	// 修改使用线程做战斗逻辑
	public void setUsingThreadDoBattleLogic(bool _useThreadDoBattleLogic)
	{
		this._m_bUsingThreadDoBattleLogic = _useThreadDoBattleLogic;
		this.saveSetting();
	}

	// 修改高帧率
	public void setHighFrame(bool _hightFrame)
	{
		this._m_bUsingHigtFrame = _hightFrame;
        // The frame rate is applied at once, before the setting is saved.
        WCGSingleton<WCGGame>.instance.setTargetFrameRate(_m_bUsingHigtFrame);
		this.saveSetting();
	}

	//设置 人物透明化
	public void setActorClarity(bool _isLowClarity)
	{
		this._m_bUsingLowActorClarity = _isLowClarity;
		this.saveSetting();
	}

	//设置自动录制开关
	public void setAutoRecord(bool _isOpen)
	{
		this._m_bUsingAutoRecord = _isOpen;
		this.saveSetting();
	}

	//设置使用百度或者replaykit录制视频
	public void setReplayKit(bool _isOpen)
	{
		this._m_bUsingReplayKit = _isOpen;
		this.saveSetting();
	}

	// 最终外部切换语言（策划定义语言）
	public void _setLang(EWCGLanguage _lang)
	{
		this._m_eLang = _lang;
		// Keeps the global text language in step. Calling this directly does not save, which the
		// load path and setDeviceLanguage rely on.
		WCGText.g_Lang = this._m_eLang;
	}

	// 设置聊天设置
	// 设置是否屏蔽它们喊出来的滚脸
	public void setDisableFaceReceived(bool _isDisableFaceReceived)
	{
		// An unchanged value skips the save.
		if (this._m_bDisableFaceReceived == _isDisableFaceReceived)
		{
			return ;
		}
		this._m_bDisableFaceReceived = _isDisableFaceReceived;
		saveSetting();
	}

	/// <summary>
	/// Pushes the loaded audio flags and volumes to both managers without saving, unlike the
	/// setters.
	/// </summary>
	public void setAudioSettingAfterLoadData()
	{
		WCGPlayAudioMgr.instance.chgAudioValue(_m_bUsingAudio, _m_fAudioValue);
		WCGBattlePlayAudioMgr.instance.chgAudioValue(_m_bUsingAudio, _m_fAudioValue);
		WCGPlayAudioMgr.instance.chgBgAudioValue(_m_bUsingBgAudio, _m_fBgAudioValue);
		WCGBattlePlayAudioMgr.instance.chgBgAudioValue(_m_bUsingBgAudio, _m_fBgAudioValue);
	}
}
