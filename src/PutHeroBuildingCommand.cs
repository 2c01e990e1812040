/*
 * Command that places the prerequisite building tied to a hero and pays that building's production
 * cost. Do resolves the team, then the hero info by id. It proceeds only when the team may unlock
 * heroes and the hero info has no remaining condition or premise. The building comes from
 * conditionPrimeBuildingRef and its cost from conditionPrimeBuildingLevelInfo.produce_cost. The
 * actor is created before resources are removed. The 20-byte buffer stores group id, x, z and hero
 * id.
 */
using UnityEngine;

public class PutHeroBuildingCommand : _ABasicCommand
{
    private int _m_iGroupId;
    private DLMapPos _m_sPos;
    private long _m_lHeroId;

    public PutHeroBuildingCommand(long _startTimeMS, int _groupId, DLMapPos _pos, long _actor)
        : base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_sPos = _pos;
        _m_lHeroId = _actor;
    }

    public PutHeroBuildingCommand(long _startTimeMS, byte[] _buff)
        : base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf alProtocolBuf = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = alProtocolBuf.getInt();
        // Arguments are read left to right, giving x and then z, as written by toByteBuff.
        _m_sPos = new DLMapPos(alProtocolBuf.getInt(), alProtocolBuf.getInt());
        _m_lHeroId = alProtocolBuf.getLong();
    }

    public override EWCGCommandType CommandType
    {
        get { return EWCGCommandType.PUT_HERO_BUILDING; }
    }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam team = _mgr.GetTeam(_m_iGroupId);
        if (team == null)
            return;

        WCGActorHeroMgr.WCGActorHeroInfo heroInfo = team.heroMgr.getActorHeroInfo(_m_lHeroId);
        if (heroInfo == null)
            return;

        // Both condition and premise must be null for this hero. CanUnlockHero separately gates
        // the team as a whole.
        if (!team.CanUnlockHero() || heroInfo.condition != null || heroInfo.premise != null)      //前提条件通过才能请求解锁
            return;

        // Without level info there is no cost to check, so the command stops before touching
        // resources.
        if (heroInfo.conditionPrimeBuildingLevelInfo == null)
            return;

        if (!team.ResourceMgr.Enough(heroInfo.conditionPrimeBuildingLevelInfo.produce_cost)) {
            if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug) {
                Debug.LogError("No Enough Resouce for pre hero building with actor: " + _m_lHeroId);
            }
            return;
        }
          

        // The level comes from the hero info. The skin id is 0 unless SkinPropertyInfo exists, in
        // which case it is the replacement for the building reference's id.
        _mgr.CreateActor(_m_sPos, team, heroInfo.conditionPrimeBuildingRef, heroInfo.level, heroInfo == null ? 0 : heroInfo.SkinPropertyInfo == null ? 0 : heroInfo.SkinPropertyInfo.getReplaceActorSkinID(heroInfo.conditionPrimeBuildingRef.id), null, EWCGActorOpState.DEFENCE, 0, _timeLineMS);
        // RemoveResources receives heroInfo.actorRef, not the building reference that was created.
        team.ResourceMgr.RemoveResources(heroInfo.conditionPrimeBuildingLevelInfo.produce_cost, _m_sPos, heroInfo.actorRef, _timeLineMS);
    }

    public override byte[] toByteBuff()
    {
        var buff = PelneVia.ALProtocolBuf.allocate(4 + 4 + 4 + 8);
        buff.putInt(_m_iGroupId);
        buff.putInt(_m_sPos.x);
        buff.putInt(_m_sPos.z);
        buff.putLong(_m_lHeroId);
        return buff.getBuf();
    }
}
