/*
 * Picks a dungeon in the custom battle room creation window for a tutorial step by passing the
 * effect's dungeonId to that window's selectCustomBattle.
 */
using UnityEngine;

public class TutorialEffClientCustomBattleRoomSelectDungeonDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_CUSTOM_ROOM_SELECT_DUNGEON;
		}
	}
	
	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon wcgInfo = _effectInfo as WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon;
		WCGGGUIWndCustomBattleRoomCreate.instance.selectCustomBattle (wcgInfo.dungeonId);
	}
}
