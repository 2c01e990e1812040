/*
 * Keeps the raw action text unparsed. The action object is attached later through SetAction, so
 * AIAction stays null until that call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectForceAction : _AWCGEffectInfo
{
	/// <summary>
	/// This is typed as object, so readers must cast it to whatever SetAction received.
	/// </summary>
	public object AIAction { get { return _m_aAction; } }
	public string ActionString { get { return _m_sActionString; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.FORCE_ACTION; } }

  private object _m_aAction;
	private string _m_sActionString;

	public void SetAction( object _aiAction)
	{
		_m_aAction = _aiAction;
	}

	public static WCGEffectForceAction readVariable( string _str)
	{
		WCGEffectForceAction effectMove = new WCGEffectForceAction();
		effectMove._m_sActionString = _str;
		return effectMove;
}
}
