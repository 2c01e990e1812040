/*
 * Command that places the prime condition building of a card unit and pays its cost. Do needs a
 * team with a card manager and a card produce entry whose ConditionActor and ConditionPrimeActor
 * are both null and whose conditionPrimeBuildingLevelInfo exists. If that level info's
 * produce_cost is affordable, it creates conditionPrimeBuildingRef at the given position in the
 * DEFENCE state, then removes the cost. A resource shortfall returns without logging. The 20-byte
 * buffer holds group id, x, z and actor id.
 */
using UnityEngine;

public class PutPreBuildingCommand : _ABasicCommand
{
    private int _m_iGroupId;
    private DLMapPos _m_sPos;
    private long _m_lActorId;

    public PutPreBuildingCommand(long _startTimeMS, int _groupId, DLMapPos _pos, long _actor)
        : base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_sPos = _pos;
        _m_lActorId = _actor;
    }

    public PutPreBuildingCommand(long _startTimeMS, byte[] _buff)
        : base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf alProtocolBuf = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = alProtocolBuf.getInt();
        _m_sPos = new DLMapPos(alProtocolBuf.getInt(), alProtocolBuf.getInt());
        _m_lActorId = alProtocolBuf.getLong();
    }

    public override EWCGCommandType CommandType
    {
        get { return EWCGCommandType.PUT_PRE_BUILDING; }
    }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam team = _mgr.GetTeam(_m_iGroupId);
        if (team == null || team.CardMgr == null)
            return;

        WCGActorCardMgr.CardProduce cardProduce = team.CardMgr.GetProduce(_m_lActorId);             //生产出来的单位
        // A card that still carries either condition actor is rejected before any level info is
        // read.
        if (cardProduce == null || cardProduce.ConditionActor != null || cardProduce.ConditionPrimeActor != null)
            return;

        if (cardProduce.conditionPrimeBuildingLevelInfo == null)
            return;

        if (!team.ResourceMgr.Enough(cardProduce.conditionPrimeBuildingLevelInfo.produce_cost))
            return;

        // The skin id is 0 without SkinPropertyRef, otherwise the replacement for the prime
        // building's id; the card's own level is used.
        _mgr.CreateActor(_m_sPos, team, cardProduce.conditionPrimeBuildingRef, cardProduce.level, cardProduce.SkinPropertyRef == null ? 0 : cardProduce.SkinPropertyRef.getReplaceActorSkinID(cardProduce.conditionPrimeBuildingRef.id), null, EWCGActorOpState.DEFENCE, 0, _timeLineMS);
        // The removal call receives the created building's reference and its position.
        team.ResourceMgr.RemoveResources(cardProduce.conditionPrimeBuildingLevelInfo.produce_cost, _m_sPos, cardProduce.conditionPrimeBuildingRef, _timeLineMS);
    }

    public override byte[] toByteBuff()
    {
        var buff = PelneVia.ALProtocolBuf.allocate(4 + 4 + 4 + 8);
        buff.putInt(_m_iGroupId);
        buff.putInt(_m_sPos.x);
        buff.putInt(_m_sPos.z);
        buff.putLong(_m_lActorId);
        return buff.getBuf();
    }
}
