/*
 * A building-type recommendation. Confirming it asks the battle bar to select a building, using
 * the level's evolve_actor when one is set and the recommendation's own table id otherwise.
 */
using UnityEngine;

public class BuildingRecOpInfo : Actor3DRecOpInfo
{
    public BuildingRecOpInfo(long _id, int _level, WCGActorOperation _operation, WCGBattleTeam _team,bool _checkCondition, WCGGTextureIndex _textureIndex, EWCGActorType _actorType)
        : base(_id, _level, _operation, _team, _checkCondition, _textureIndex, _actorType)
    {

    }

    public override EWCGOperationType OperationType
    {
        get { return EWCGOperationType.BUILDING; }
    }

	
	public override void comfirmOp()
	{
		if(_m_sOperation == null)
		{
			return;
		}
		
		// No level info counts as evolve_actor 0, which selects _m_lActorRefID; a nonzero value
		// such as 2001 selects 2001 instead.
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
