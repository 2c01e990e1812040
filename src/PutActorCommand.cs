/*
 * Deploys units a team holds onto the battle map near a requested point. Do takes the count of
 * held units for one actor id from the team's card manager and plays the appearance sound. It then
 * finds free points, deploys each unit, and reports the dispatch to the team's task manager. When
 * no placement is possible, the units are recycled back to the team. The byte-array constructor
 * and toByteBuff share a 24-byte layout.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using UnityEngine;

public class PutActorCommand : _ABasicCommand
{
    int _m_iGroupId;
    DLMapPos _m_sPos;
    long _m_lActorId;
    int _m_iCount;
    public PutActorCommand(long _startTimeMS, int _groupId, DLMapPos _pos, long _actor, int _count) : base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_sPos = _pos;
        _m_lActorId = _actor;
        _m_iCount = _count;
    }

    public PutActorCommand(long _startTimeMS, byte[] _buff)
        : base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = buf.getInt();
        _m_sPos = new DLMapPos(buf.getInt(), buf.getInt());
        _m_lActorId = buf.getLong();
        _m_iCount = buf.getInt();
    }

    public override EWCGCommandType CommandType
    {
        get { return EWCGCommandType.PUT_ACTOR; }
    }

    /// <summary>
    /// Returns quietly when the team or its produce entry for this actor id is missing.
    /// </summary>
    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam team = _mgr.GetTeam(_m_iGroupId);
        if (team == null) return;
        WCGActorCardMgr.CardProduce cp = team.CardMgr.GetProduce(_m_lActorId);
        if (cp == null) return;
        // Borrowed list, returned in the finally block on every exit path, including the early
        // returns.
        List<WCGActorLogic> aList = _mgr.popNewActorList();
        try
        {
            // Fills aList with the units taken from the team's held cards. Everything below works
            // on aList's count, not on _m_iCount.
            team.CardMgr.RemoveHave(_m_lActorId, _m_iCount, aList);
            if (aList == null || aList.Count <= 0)
            {
                if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
                {
                    UnityEngine.Debug.LogError(string.Format("客户端单位数量为0 id:{0}  需要数量:{1}  拥有数量: {2}, 生产数量:{3} 是否是当前玩家:{4}", _m_lActorId, _m_iCount, cp.ViewHaveCount, cp.ViewProduceCount, team == _mgr.SelfTeam));
                }
                return;
            }
            // The appearance sound is swapped for the skin's version when a skin is set, and plays
            // at the requested point.
            WCGBattlePlayOneAudioMonoTask.dealAction(cp.SkinPropertyRef == null ? cp.ActorData.appearance_sound : cp.SkinPropertyRef.getReplaceAudioID(cp.ActorData.appearance_sound), null, _m_sPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map));
            // A single unit takes one free point near the requested position; if none is found it
            // is not deployed and goes back to the team's held cards.
            if (_m_iCount == 1)
            {
                DLMapPos ppos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(_mgr.Map, _m_sPos.x, _m_sPos.z, cp.ActorData.move_type, _m_iGroupId, -1);
                if (object.ReferenceEquals(null, ppos))
                {
                    team.CardMgr.RecycleActor(aList[0], 0, _timeLineMS);
                    return;
                }

                // Deploys to the free point found, passing the requested point as well.
                aList[0].DeployTo(ppos, _m_sPos, 0, _timeLineMS);
            }
            else
            {
                List<DLMapPos> posList = new List<DLMapPos>();
                // Asks for as many free points as there are units in aList.
                WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetExpandEmptyPoint(_mgr.Map, _m_sPos.x, _m_sPos.z, cp.ActorData.move_type, aList.Count, posList, _m_iGroupId, -1);
                // When fewer free points are found than units, none of the units are deployed and
                // all go back to the team's held cards.
                if (posList.Count < aList.Count)
                {
                    if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
                    {
                        Debug.LogError("No Enough place for actor! count: " + _m_iCount + " pos: " + _m_sPos.x + " - " + _m_sPos.z);
                    }
                    posList.Clear();
                    for (int i = 0; i < aList.Count; ++i)
                    {
                        team.CardMgr.RecycleActor(aList[i], 0, _timeLineMS);
                    }
                    return;
                }
                // Reached only when every unit has a point.
                if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
                {
                    WCGSingleton<WCGBattleLogMgr>.instance.AddLog(_timeLineMS, "put actor: " + _m_sPos.ToString());
                }
                for (int i = 0; i < posList.Count; ++i)
                {
                    aList[i].DeployTo(posList[i], _m_sPos, 0, _timeLineMS);
                }
            }

            // Reached only after deployment succeeds, and reports the requested count rather than
            // aList's count.
            team.BattleTaskMgr.onDispatchArmy(_m_lActorId, _m_iCount, _timeLineMS);
        }
        finally
        {
            _mgr.pushBackActorList(aList);
        }
    }

    public override byte[] toByteBuff()
    {
        // Total of 24 bytes: 4 for the group, 8 for the x and z ints, 8 for the actor id and 4 for
        // the count. The byte-array constructor reads them in this order.
        ALProtocolBuf buf = ALProtocolBuf.allocate(4 + 16 + 4);
        buf.putInt(_m_iGroupId);
        buf.putInt(_m_sPos.x);
        buf.putInt(_m_sPos.z);
        buf.putLong(_m_lActorId);
        buf.putInt(_m_iCount);
        return buf.getBuf();
    }
}
