/*
 * Singleton that passes text keys to a registered translation object and returns the key unchanged
 * while none is registered.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGTextTranslate : WCGSingleton<WCGTextTranslate>
{
	_IWCGLanguageSqliteInterface _m_toTranslateObj = null;
	public void regTranslateObj(_IWCGLanguageSqliteInterface _obj)
	{
		_m_toTranslateObj = _obj;
	}
	public string getLanguage(string _str)
	{
		if(null == _m_toTranslateObj)
		{
			return _str;
		}
		return _m_toTranslateObj.GetLanguage(_str);
	}
	public string getLanguage(string _langKey, params object[] _args)
	{
		if(null == _m_toTranslateObj)
		{
			return _langKey;
		}
		// The formatting overload calls getLanguage, which differs in case from the
		// single-argument GetLanguage.
		return _m_toTranslateObj.getLanguage(_langKey, _args);
	}
	public string getLanguage(string _langKey, List<string> _args)
	{
		// A null list throws here, because ToArray is called on it directly.
		return getLanguage(_langKey, _args.ToArray());
	}
}
