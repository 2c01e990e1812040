/*
 * Auto-battle action that places the team's soldier and hero-type cards at the point given by
 * GetFarthestMapPos, then optionally the heroes from the hero manager. A missing point fails
 * before anything is placed. Any failed placement ends the action with FAIL.
 */
using System;
using UnityEngine;


/// <summary>
/// 放到距离中央点位置最远边
/// 以己方典型为基准
/// ue name: DEPLOY_SOLDIER_FARTHEST
/// example: action="DEPLOY_SOLDIER_FARTHEST"
/// </summary>
public class WCGABActionDeploySoldierFarthest : _AWCGBasicABAction
{
    // 英雄出不
    bool m_isHeroOut;

    public override EWCGABActionType actionType { get { return EWCGABActionType.DEPLOY_SOLDIER_FARTHEST; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        DLMapPos _putPos = GetFarthestMapPos(_ab.Team);
        if (_putPos == null) { return EWCGABActionRes.FAIL; }

        int _totalHaveCount = 0;
        WCGActorCardMgr.CardProduce _temp = null;
        for (int i = 0; i < _ab.Team.CardMgr.Count; i++)
        {
            _temp = _ab.Team.CardMgr[i];
            // Cards of type NORMAL and of type HERO are both placed here, each with its own
            // RealHaveCount. The variable holds one card's count, not a running total.
            if (_temp.ActorData.actor_type != EWCGActorType.NORMAL && _temp.ActorData.actor_type != EWCGActorType.HERO) { continue; }
            _totalHaveCount = _temp.RealHaveCount;
            if (_totalHaveCount <= 0) { continue; }
            if (!WCGSingleton<WCGBattleInteract>.instance.PutActor(_putPos, _temp.ActorData, _temp.level,  _ab.Team, _totalHaveCount))
            {
                return EWCGABActionRes.FAIL;
            }
        }

        // With heroes required but none present, the action returns FAIL even after soldiers were placed.
        if (m_isHeroOut && _ab.Team.heroMgr.Count <= 0) { return EWCGABActionRes.FAIL; }
        // Heroes are placed in order at the same point, and the first failure ends the action.
        if (m_isHeroOut)
        {
            for (int i = 0; i < _ab.Team.heroMgr.Count; i++)
            {
                if (!WCGSingleton<WCGBattleInteract>.instance.PutHero(_putPos, _ab.Team.heroMgr[i].actorRef.id, _ab.Team))
                {
                    return EWCGABActionRes.FAIL;
                }
            }
            return EWCGABActionRes.DONE_SUC;
        }

        return EWCGABActionRes.DONE_SUC;
    }

    public static WCGABActionDeploySoldierFarthest read(string _infoStr)
    {
        WCGABActionDeploySoldierFarthest _ret = new WCGABActionDeploySoldierFarthest();
        try
        {
            // An empty or null string means heroes also go out. Otherwise bool.Parse accepts
            // "true" or "false" in any letter case and throws on anything else; the exception is
            // logged and rethrown.
            if (string.IsNullOrEmpty(_infoStr))
            {
                _ret.m_isHeroOut = true;
                return _ret;
            }
            _ret.m_isHeroOut = bool.Parse(_infoStr);
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - DEPLOY_SOLDIER example: true_or_false:min_percent:max_percent Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
