/*
 * Auto-battle action that sends the team's whole force to the point given by GetBeAttackedMapPos
 * once enough soldiers are available. It sums RealHaveCount over normal soldier cards and stops
 * with FAIL below the configured threshold. It then places every soldier card with a count above
 * zero, and after that every hero. Any failed placement ends the action with FAIL.
 */
using System;
using UnityEngine;


/// <summary>
/// 放到距离中央点位置最近的可以放的范围内
/// 以敌方典型为基准
/// ue name: DEPLOY_SOLDIER_ATTACKED
/// example: action="DEPLOY_SOLDIER_ATTACKED|10"
/// </summary>
public class WCGABActionDeploySoldierAttacked : _AWCGBasicABAction
{
    // 符合此数量以上才会处理
    int _m_enoughCount;
    public override EWCGABActionType actionType { get { return EWCGABActionType.DEPLOY_SOLDIER_ATTACKED; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        int _totalHaveCount = 0;
        WCGActorCardMgr.CardProduce _temp;
        for (int i = 0; i < _ab.Team.CardMgr.Count; i++)
        {
            _temp = _ab.Team.CardMgr[i];
            if (_temp == null) { continue; }
            if (_temp.ActorData.actor_type != EWCGActorType.NORMAL) { continue; }
            _totalHaveCount += _temp.RealHaveCount;
        }

        // For example, a threshold of 10 with two soldier cards holding 4 and 7 gives 11, so
        // deployment goes ahead. With 4 and 5 the sum is 9, and nothing is placed.
        if (_totalHaveCount < _m_enoughCount) { return EWCGABActionRes.FAIL; }

        DLMapPos _putPos = GetBeAttackedMapPos(_ab.Team);

        // 生产所有的小兵
        for (int i = 0; i < _ab.Team.CardMgr.Count; i++)
        {
            _temp = _ab.Team.CardMgr[i];
            if (_temp == null) { continue; }
            if (_temp.ActorData.actor_type != EWCGActorType.NORMAL) { continue; }
            if (_temp.RealHaveCount <= 0) { continue; }
            if (!WCGSingleton<WCGBattleInteract>.instance.PutActor(_putPos, _temp.ActorData, _temp.level,  _ab.Team, _temp.RealHaveCount))
            {
                return EWCGABActionRes.FAIL;
            }
        }

        // 也生产所有的英雄
        if (_ab.Team.heroMgr.Count <= 0) { return EWCGABActionRes.FAIL; }
        // Heroes are reached only after every soldier placement succeeded. A team without heroes
        // returns FAIL just above, after its soldiers are already out.
        for (int i = 0; i < _ab.Team.heroMgr.Count; i++)
        {
            if (!WCGSingleton<WCGBattleInteract>.instance.PutHero(_putPos, _ab.Team.heroMgr[i].actorRef.id, _ab.Team))
            {
                return EWCGABActionRes.FAIL;
            }
        }

        return EWCGABActionRes.DONE_SUC;
    }

    public static WCGABActionDeploySoldierAttacked read(string _infoStr)
    {
        WCGABActionDeploySoldierAttacked _ret = new WCGABActionDeploySoldierAttacked();
        try 
        {
            string[] _split = _infoStr.Split(':');
            _ret._m_enoughCount = int.Parse(_split[0]);
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - DEPLOY_SOLDIER_ATTACKED example: enoughCount Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
