using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text that swaps a key marked with '*' for its translation whenever g_Lang differs from the
/// language last applied, except when loading from local.
/// </summary>
public class WCGText : Text
{
	string _m_sMainText;
	public static EWCGLanguage g_Lang = EWCGLanguage.EN_US;
	EWCGLanguage _m_eLanguage = EWCGLanguage.EN_US;
	public override string text
	{
		get
		{
			if(GarvaFen.ALUIWndLoaderMgr.instance.isLoadFromLocal)
			{
				return base.text;
			}
			//check language
			if(_m_eLanguage == g_Lang)
			{
				return base.text;
			}
			// Keep the first text seen, or the text last assigned, as the key, so later language
			// switches translate from it and not from an earlier translation.
			if(_m_sMainText == null)
			{
				_m_sMainText = base.text;
			}
			_m_eLanguage = g_Lang;
			if(string.IsNullOrEmpty(_m_sMainText))
			{
				return base.text;
			}
			// Only text with '*' as its first or second character is treated as a translation key.
			if(_m_sMainText.Length >= 2)
			{
				if(_m_sMainText[0].Equals('*') || _m_sMainText[1].Equals('*'))
				{
                    m_Text = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sMainText);
				}
			}
			return base.text;
		}
		set
		{
			base.text = value;
			_m_sMainText = value;
		}
	}
	protected override void Awake ()
	{
		base.Awake ();
		//check load
		if(GarvaFen.ALUIWndLoaderMgr.instance.isLoadFromLocal)
		{
			return;
		}
		//check language
		if(_m_eLanguage != g_Lang)
		{
			if(_m_sMainText == null)
			{
				_m_sMainText = base.text;
			}
			_m_eLanguage = g_Lang;
			if(string.IsNullOrEmpty(_m_sMainText))
			{
				return;
			}
			if(_m_sMainText.Length >= 2)
			{
				if(_m_sMainText[0].Equals('*') || _m_sMainText[1].Equals('*'))
				{
					base.text = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sMainText);
				}
			}
		}
	}
}
