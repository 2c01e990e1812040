/*
 * Parses a SWITCH_SHOP_TAB tutorial effect whose argument names an EWCGShopType value, available
 * through shopType.
 */
using System;
using UnityEngine;

public class WCGTutorialEffectTutorialSwitchShopTab : _AWCGTutorialEffectInfo
{
	private EWCGShopType _m_eShopType;

	protected WCGTutorialEffectTutorialSwitchShopTab()
	{
	}

	public EWCGShopType shopType
	{
		get
		{
			return this._m_eShopType;
		}
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.SWITCH_SHOP_TAB;
		}
	}

	public static WCGTutorialEffectTutorialSwitchShopTab readVariable(string _str)
	{
		if (string.IsNullOrEmpty(_str))
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialSwitchShopTab example: enum:EWCGShopType， Error Str: " + _str);
			return null;
		}
		WCGTutorialEffectTutorialSwitchShopTab wCGTutorialEffectTutorialSwitchShopTab = new WCGTutorialEffectTutorialSwitchShopTab();
		try
		{
			// The name is matched case-insensitively, and a name that isn't an EWCGShopType member
			// is logged and yields null. Enum.Parse also accepts a numeric string, which becomes
			// that enum value even if no member has it.
			wCGTutorialEffectTutorialSwitchShopTab._m_eShopType = (EWCGShopType)Enum.Parse(typeof(EWCGShopType), _str, true);
			return wCGTutorialEffectTutorialSwitchShopTab;
		}
		catch (Exception)
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialSwitchShopTab example: enum:EWCGShopType， Error Str: " + _str);
		}
		return null;
	}
}
