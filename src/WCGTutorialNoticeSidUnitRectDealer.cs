/*
 * Gives tutorial notices a screen point for a unit in the current battle, found by the id that
 * readVariable parses from text with Int64.Parse.
 */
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

	public override bool getRect (out Rect _rect)
	{
		// The screen point of the battle unit with this serial id, as an empty rect there.
		_rect = new Rect ();
		// A missing battle or battle manager counts as a missing actor, so the method returns
		// false with a zero rect instead of throwing.
		WCGActorLogic actor = (_AWCGGStageBattle.instance == null || _AWCGGStageBattle.instance.BattleMgr == null) ? null : _AWCGGStageBattle.instance.BattleMgr.GetActor (_m_lUnitId);
		if (actor == null)
		{
			return false;
		}
		// WorldToScreenPoint gives pixel coordinates from the screen's bottom-left corner; the
		// depth component is dropped in the conversion to Vector2.
		Vector2 screenPos = WCGCameraController.instance.controlCamera.WorldToScreenPoint (actor.ViewPos);
		_rect = new Rect (screenPos.x, screenPos.y, 0, 0);
		return true;
	}

	public static WCGTutorialNoticeSidUnitRectDealer readVariable (string _str)
	{
		return new WCGTutorialNoticeSidUnitRectDealer ()
		{
			_m_lUnitId = Int64.Parse(_str)
		};
	}
}
