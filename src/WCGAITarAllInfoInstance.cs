/*
 * Wraps one battle actor as an all-info AI target, so target selectors can return it and battle
 * messages can carry it. Each getter returns a zero value when the actor is null. enable() reports
 * whether the actor can still be used. toByteBuff() packs only the actor's Sid, which readTarInfo
 * in the base class turns back into an actor.
 */
using UnityEngine;using System;using System.Collections;using System.Collections.Generic;
using WCGEffectType = System.Int32;
using WCGActorType = System.Int32;
using WCGActorSubType = System.Int32;
using WCGGroup = System.Int32;
using WCGCamp = System.Int32;
using WCGCampType = System.Int32;
using WCGMirrorCamp = System.Int32;
using WCGBufferType = System.Int32;
using WCGAbleType = System.Int64;
using WCGExclusionType = System.Int32;
using WCGSourceType = System.Int32;
using WCGAriseType = System.Int32;
using WCGScreenType = System.Int32;
using WCGGameMissionState = System.Int32;
using WCGSkillType = System.Int32;
using PelneVia;

public class WCGAITarAllInfoInstance : _AWCGAIBasicTarInfo
{
    private WCGActorLogic _m_aTarActor;
    public WCGAITarAllInfoInstance(WCGActorLogic _actor) { _m_aTarActor = _actor; }

    public override EWCGTarInfoType InfoType { get { return EWCGTarInfoType.ALL_INFO; } }
    public override Int64 radius { get { return (_m_aTarActor == null) ? 0 : _m_aTarActor.radius; } }
    public override WCGActorLogic tarInstance { get { return _m_aTarActor; } }
    public override DLMapPos tarPos { get { return (_m_aTarActor == null) ? DLMapPos.createZero : _m_aTarActor.CenterPos; } }
    public override UnityEngine.Vector3 tarViewPos { get { return (_m_aTarActor == null) ? UnityEngine.Vector3.zero : _m_aTarActor.ViewPos; } }
    /// <summary>
    /// False for a null or dead actor, true otherwise.
    /// </summary>
    public override bool enable() { if (_m_aTarActor == null)return false; if (_m_aTarActor.IsDeath()) return false; return true; }
    protected override byte[] toByteBuff()
    {
        // Eight bytes hold the single long Sid. A null actor is written as 0, so the decoding side
        // looks up Sid 0.
        var tPack = PelneVia.ALProtocolBuf.allocate(8);
        tPack.putLong(_m_aTarActor != null ? _m_aTarActor.Sid : 0);
        return tPack.getBuf();
    }
    /// <summary>
    /// Reports a null actor as "null", like the other members allow.
    /// </summary>
    public override String ToString() { if (_m_aTarActor == null) return "info_all  null"; return "info_all  id:" + _m_aTarActor.ActorRef.id + ",sid:" + _m_aTarActor.Sid; }
    
} 
