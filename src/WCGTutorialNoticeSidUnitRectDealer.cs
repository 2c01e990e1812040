using System;
using UnityEngine;

public partial class WCGTutorialNoticeSidUnitRectDealer : _AWCGTutorialNoticeRectDealer
{
	private long _m_lUnitId = 0;

	public override EWCGTutorialNoticeRectType noticeRectType
	{
		get
		{
			return EWCGTutorialNoticeRectType.ACTOR_SCR_P;
		}
	}

	/// <summary>
	/// The text is the numeric unit id.
	/// </summary>
	public static WCGTutorialNoticeSidUnitRectDealer readVariable (string _str)
	{
		return new WCGTutorialNoticeSidUnitRectDealer ()
		{
			_m_lUnitId = Int64.Parse(_str)
		};
	}
}
