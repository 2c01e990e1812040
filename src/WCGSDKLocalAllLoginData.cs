/*
 * Records which SDK login platforms were used and when, newest first. The list is persisted as
 * "Type:seconds" entries joined by '&'. saveEverLoginType moves or inserts the platform at index
 * 0, saves, and notifies LoginTypeChgDelegate. getLastLoginType reads index 0, and
 * getIsPlatEverLogin reports whether that platform's last login falls within a week.
 */
using System.Collections.Generic;
using System.Text;
using System;
using GarvaFen;

/*=======================[SDK登陆数据相关]=============================*/
// 一个SDK的登录数据类
public class WCGEverSDKLoginData
{
	private EWCGAppLoginPlatformType _m_eLoginPlatFormType = EWCGAppLoginPlatformType.NONE;			// 此次登陆的平台类型
	private bool _m_bIsOnceLogin = false;			// 第一次登陆
	private long _m_dTime = 0;
	// 构造函数
	public WCGEverSDKLoginData(EWCGAppLoginPlatformType _type, long _time)
	{
		_m_eLoginPlatFormType = _type;
		// 604800 seconds is seven days, so a login time eight days old gives false.
		_m_bIsOnceLogin = (ALCommon.getNowTimeSec() - _time) < 604800L;		// 一周的有效期
		_m_dTime = _time;
	}

	public long getLastLoginTime
	{
		get
		{
			return _m_dTime;
		}
	}

	// 获取登陆的SDK平台
	public EWCGAppLoginPlatformType getLoginPlatFormType()
	{
		return _m_eLoginPlatFormType;
	}

	// 获取是否第一次登陆
	public bool getIsOnceLogin()
	{
		// Checked against the clock on every call, so a record ages out of the week without being
		// rewritten.
		return (_m_bIsOnceLogin && (ALCommon.getNowTimeSec() - _m_dTime < 604800L));		// 一周的有效期
	}

	// 设置为已登过
	public void setIsOnceLogin()
	{
		// The time moves and the flag is set.
		_m_bIsOnceLogin = true;
		_m_dTime = ALCommon.getNowTimeSec();
	}
}

//------------------------记录和获取每一次登陆情况的数据类------------------------
public class WCGSDKLocalAllLoginData : _AALBasicSettingInfo
{
	private static WCGSDKLocalAllLoginData _m_gInstance = new WCGSDKLocalAllLoginData();
	private const char			SDKLocalLoginSplit			= '&';
	private const char			SDKLocalEverLoginSplit		= ':';
	private List<WCGEverSDKLoginData>	_m_lEverSDKLoginDataList = null;
    public Action<EWCGAppLoginPlatformType> LoginTypeChgDelegate;
	//构造函数
	public WCGSDKLocalAllLoginData() : base("wcgsdklocalalllogindata")
	{
		_m_lEverSDKLoginDataList = new List<WCGEverSDKLoginData>();
	}

	//单例
	public static WCGSDKLocalAllLoginData instance
	{
		get
		{
			if(_m_gInstance == null)
			{
				_m_gInstance = new WCGSDKLocalAllLoginData();
			}
			return _m_gInstance;
		}
	}

	//是否有数据
	public bool haveData
	{
		get
		{
			return _m_lEverSDKLoginDataList != null && _m_lEverSDKLoginDataList.Count > 0;
		}
	}

    public EWCGAppLoginPlatformType getLastLoginType() {
        if (!haveData) {
            return EWCGAppLoginPlatformType.NONE;
        }

        // Index 0 is the latest login because saveEverLoginType inserts there.
        return _m_lEverSDKLoginDataList[0].getLoginPlatFormType();
    }
    
	//返回给定的平台在目前是否是第一次登陆
	public bool getIsPlatEverLogin(EWCGAppLoginPlatformType _platType)
	{
		if(_m_lEverSDKLoginDataList == null)
		{
			return false;
		}

		WCGEverSDKLoginData _everSDKLogin;
		for(int i = 0; i <_m_lEverSDKLoginDataList.Count; ++i)
		{
			_everSDKLogin = _m_lEverSDKLoginDataList[i];
			if(_everSDKLogin == null)
			{
				continue;
			}
			if(_everSDKLogin.getLoginPlatFormType() == _platType)
			{
				// The first matching entry decides; saveEverLoginType keeps a platform in at most
				// one place when it re-logs it.
				return _everSDKLogin.getIsOnceLogin();
			}
		}
		return false;
	}

	//从本地数据初始化
	protected override void _initSettingStr(string _infoStr)
	{
		if (_infoStr == null || _infoStr.Length < 1 || _m_lEverSDKLoginDataList == null)
		{
			return;
		}

		// Cleared before parsing, so a string with no valid entries leaves the list empty.
		_m_lEverSDKLoginDataList.Clear();
		long _version;
		string[]	_pResult = _infoStr.Split(SDKLocalLoginSplit);
		foreach (string _pTemp in _pResult)
		{
			string[]	_pTempArray = _pTemp.Split(SDKLocalEverLoginSplit);
			if (_pTempArray.Length < 2)
			{
				continue;
			}

			// An entry whose time fails to parse is skipped; the platform name goes through
			// Enum.Parse, which throws on an unknown name.
			if(long.TryParse(_pTempArray[1], out _version))
			{
				_m_lEverSDKLoginDataList.Add(new WCGEverSDKLoginData((EWCGAppLoginPlatformType)Enum.Parse(typeof(EWCGAppLoginPlatformType), _pTempArray[0], true), _version));
			}
		}
	}

	//把数据转换为字符串，用于存本地
	protected override string _makeSettingStr()
	{
		StringBuilder	_builder = new StringBuilder();
		WCGEverSDKLoginData _pTemp;
		for(int i = 0; i < _m_lEverSDKLoginDataList.Count; ++i)
		{
			_pTemp = _m_lEverSDKLoginDataList[i];
			if(_pTemp == null)
			{
				continue;
			}
			if(i != 0)
			{
				_builder.Append(SDKLocalLoginSplit.ToString());
			}

			_builder.Append(_pTemp.getLoginPlatFormType().ToString());
			_builder.Append(SDKLocalEverLoginSplit.ToString());
			_builder.Append(_pTemp.getLastLoginTime);
		}
		return _builder.ToString();
	}

	//清掉数据
	public void clear()
	{
		_m_lEverSDKLoginDataList.Clear();
		saveSetting();
	}

	//记录该平台登陆过了
	//平台记录的排序是按登陆时间从大到小排
	public void saveEverLoginType(EWCGAppLoginPlatformType _loginType)
	{
		if(_m_lEverSDKLoginDataList == null)
		{
			return;
		}

		WCGEverSDKLoginData _temp;
		for(int i = 0; i < _m_lEverSDKLoginDataList.Count; ++i)
		{
			_temp = _m_lEverSDKLoginDataList[i];
			if(_temp == null ||	_temp.getLoginPlatFormType() != _loginType)
			{
				continue;
			}
			
			//替换到索引第0位, 排序登陆最先
			_m_lEverSDKLoginDataList.Insert(0, new WCGEverSDKLoginData(_loginType, ALCommon.getNowTimeSec()));
			// Inserting first shifts the old entry from i to i + 1. For example, logging B in [A,
			// B, C] gives [B', A, B, C], and removing index 2 leaves [B', A, C].
			_m_lEverSDKLoginDataList.RemoveAt(i + 1);
			saveSetting();

            if(LoginTypeChgDelegate != null) {
                LoginTypeChgDelegate(_loginType);
            }
            return ;
		}
		
		// A platform not yet in the list goes to the front.
		_m_lEverSDKLoginDataList.Insert(0, new WCGEverSDKLoginData(_loginType, ALCommon.getNowTimeSec()));
		saveSetting();

        if(LoginTypeChgDelegate != null) {
            LoginTypeChgDelegate(_loginType);
        }
	}
}

/*============================[SDK登陆数据相关]================================*/
