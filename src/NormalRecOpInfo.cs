/*
 * A recommendation for a normal operation run by an existing actor. Confirming it finds the first
 * actor with the table id on the own team and checks the operation's show conditions. If they
 * pass, it hands the operation to WCGBattleInteract.
 */
using UnityEngine;

public class NormalRecOpInfo : Actor3DRecOpInfo
{
    public NormalRecOpInfo(long _id, int _level, WCGActorOperation _operation, WCGBattleTeam _team,bool _checkCondition, WCGGTextureIndex _textureIndex, EWCGActorType _actorType)
        : base(_id, _level, _operation, _team, _checkCondition, _textureIndex, _actorType)
    {

    }

    public override EWCGOperationType OperationType
    {
        get { return EWCGOperationType.NORMAL; }
    }

	public override void comfirmOp()
	{
		if(_m_sOperation == null)
		{
			return;
		}

		WCGActorLogic firstActor = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_m_lActorRefID);
		// With no such actor, a localized notice is shown and nothing is confirmed.
		if(firstActor == null)
		{
			_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*LACKPRODUCTIONBUILDING"));
			return;
		}
		
		// Either failing show check returns silently, without a notice.
		if(!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_sOperation.actor_condition_list_show,firstActor))
		{
			return;
		}
		
		if(!WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(_m_sOperation.share_team_show_condition,_AWCGGStageBattle.instance.BattleMgr.SelfTeam))
		{
			return;
		}
		
		WCGSingleton<WCGBattleInteract>.instance.ConfimActorOperation(firstActor,_m_sOperation, true);//会判断条件
	}
}
