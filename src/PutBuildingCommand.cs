/*
 * Command that places a building on the map for a team and charges its card's production cost. Do
 * finds the team and the card produce entry, then reads premise_building from that card's level
 * data. A value of 0 ends the command. Any other value is looked up in the global actor reference
 * map, and that reference is the actor created, in the DEFENCE state. The 20-byte buffer holds
 * group id, x, z and building id.
 */
using UnityEngine;

public class PutBuildingCommand : _ABasicCommand
{
	private int _m_iGroupId;
	private DLMapPos _m_sPos;
	private long _m_lBuildingId;

	public PutBuildingCommand(long _startTimeMS, int _groupId, DLMapPos _pos, long _buildingActor) : base(_startTimeMS)
	{
		_m_iGroupId = _groupId;
		_m_sPos = _pos;
		_m_lBuildingId = _buildingActor;
	}

	public PutBuildingCommand(long _startTimeMS, byte[] _buff) : base(_startTimeMS)
	{
		PelneVia.ALProtocolBuf alProtocolBuf = new PelneVia.ALProtocolBuf(_buff);
		_m_iGroupId = alProtocolBuf.getInt();
		// C# evaluates arguments left to right, so the first int read becomes x and the second z,
		// matching toByteBuff.
		_m_sPos = new DLMapPos(alProtocolBuf.getInt(), alProtocolBuf.getInt());
		_m_lBuildingId = alProtocolBuf.getLong();
	}

	public override EWCGCommandType CommandType
	{
		get { return EWCGCommandType.PUT_BUILDING; }
	}

	public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
	{
		WCGBattleTeam team = _mgr.GetTeam(_m_iGroupId);
		if (team == null)
		{
			return;
		}
		//检查是否拥有该建筑
		WCGActorCardMgr.CardProduce cardProduce = team.CardMgr.GetProduce(_m_lBuildingId);         //生产出来的单位
		if (cardProduce == null)
		{
			return;
		}

		//检查前提建筑
		if (cardProduce.ActorLevel.premise_building == 0)
		{
			//无前提建筑要求
			return;
		}


		WCGActorRefObj buildingref = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(cardProduce.ActorLevel.premise_building);
		if (buildingref == null)
			return;

		//检查资源
		if(!team.ResourceMgr.Enough(cardProduce.ActorLevel.produce_cost))
		{
			if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug) {
				Debug.LogError("No Enough Resouce for building with actor: " + _m_lBuildingId);
			}
			return;
		}

		// The skin id falls back to 0 when the card has no SkinPropertyRef; otherwise the
		// replacement for buildingref.id is requested.
		_mgr.CreateActor(_m_sPos, team, buildingref, cardProduce.level, cardProduce.SkinPropertyRef == null ? 0 : cardProduce.SkinPropertyRef.getReplaceActorSkinID(buildingref.id), null, EWCGActorOpState.DEFENCE, 0, _timeLineMS);
		// Resources are removed after CreateActor, with the placement position and the card's
		// ActorData passed along.
		team.ResourceMgr.RemoveResources(cardProduce.ActorLevel.produce_cost, _m_sPos, cardProduce.ActorData, _timeLineMS);
	}

	public override byte[] toByteBuff()
	{
		var buff = PelneVia.ALProtocolBuf.allocate(4 + 4 + 4 + 8);
		buff.putInt(_m_iGroupId);
		buff.putInt(_m_sPos.x);
		buff.putInt(_m_sPos.z);
		buff.putLong(_m_lBuildingId);
		return buff.getBuf();
	}
}
