/*
 * A hero-building recommendation that follows the same selection path as BuildingRecOpInfo but is
 * tagged HEROBUILDING, so the battle bar receives that operation type with the chosen id.
 */
using UnityEngine;

public class HeroBuildingRecOpInfo : Actor3DRecOpInfo
{
    public HeroBuildingRecOpInfo(long _id, int _level, WCGActorOperation _operation, WCGBattleTeam _team,bool _checkCondition, WCGGTextureIndex _textureIndex, EWCGActorType _actorType)
        : base(_id, _level, _operation, _team, _checkCondition, _textureIndex, _actorType)
    {

    }

    public override EWCGOperationType OperationType
    {
        get { return EWCGOperationType.HEROBUILDING; }
    }
	
	public override void comfirmOp()
	{
		if(_m_sOperation == null)
		{
			return;
		}
		
		// A missing level entry is treated like evolve_actor 0 and falls back to the table id.
		long heroId = _m_alActorLevel == null ? 0 : _m_alActorLevel.evolve_actor;
        if (heroId == 0)
        {
            WCGGGUIWndBattleBar.instance.setSelectBuilding(_m_lActorRefID, OperationType);
        }
        else
        {
            WCGGGUIWndBattleBar.instance.setSelectBuilding(heroId, OperationType);
        }
	}
}
