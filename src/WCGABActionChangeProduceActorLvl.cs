/*
 * Auto-battle action that changes production for one randomly picked normal soldier card of the
 * team. A card qualifies when its recommend value matches the config and its ConditionActor is
 * set. dealAction gathers candidates in a pooled list and returns the list to the cache. It then
 * calls changeProduceActor with the chosen card's actor data and level. No candidate counts as
 * DONE_SUC, not FAIL.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 按规则升小兵等级
/// ue name: CHANGE_PRODUCE_ACTOR_LVL
/// example: action="CHANGE_PRODUCE_ACTOR_LVL|1|1"
/// </summary>
public class WCGABActionChangeProduceActorLvl : _AWCGBasicABAction
{
    // 推荐率
    int _m_recommendCondition;
    // 升级几级
    int _m_num;
    public override EWCGABActionType actionType { get { return EWCGABActionType.CHANGE_PRODUCE_ACTOR_LVL; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        List<WCGActorCardMgr.CardProduce> _produceList = WCGSingleton<WCGCardProduceCache>.instance.popItem();
        // The pooled list may still hold entries from an earlier user, so it is cleared first. It
        // has to be pushed back on both branches below.
        _produceList.Clear();
        for (int i = 0; i < _ab.Team.CardMgr.Count; i++)
        {
            WCGActorCardMgr.CardProduce _p = _ab.Team.CardMgr[i];
            // 小兵
            if (_p.ActorData.actor_type == EWCGActorType.NORMAL 
                && _p.ActorData.recommend_condition == _m_recommendCondition
                && _p.ConditionActor != null
                )
            {
                _produceList.Add(_p);
            }
        }

        if (_produceList.Count > 0)
        {
            int _index = UnityEngine.Random.Range(0, _produceList.Count);
            WCGActorCardMgr.CardProduce _p = _produceList[_index];
            // The chosen card is kept in _p, so the list can go back to the cache before
            // changeProduceActor runs.
            WCGSingleton<WCGCardProduceCache>.instance.pushBackCacheItem(_produceList);
            return changeProduceActor(_p.ActorData, _p.ActorLevel, _ab.Team);
        }
        else
        {
            WCGSingleton<WCGCardProduceCache>.instance.pushBackCacheItem(_produceList);
            return EWCGABActionRes.DONE_SUC;
        }
    }

    EWCGABActionRes changeProduceActor(WCGActorRefObj _refObj, WCGActorLevel _actorLevel, WCGBattleTeam _team)
    {
        // The action fails when the actor or level data is missing. It also fails when the team's
        // resources are not Enough for the level's produce cost with the configured count.
        if (_refObj == null || _actorLevel == null || !_team.ResourceMgr.Enough(_actorLevel.produce_cost, _m_num)) { return EWCGABActionRes.FAIL; }

		if (_m_num > 0)
		{
			// Adding only happens if some card of the team has a produceCount of 1 or less. With
			// no such card, or with no cards at all, the result is FAIL.
			for (int i = 0; i < _team.CardMgr.Count; i++)
			{
				if (_team.CardMgr[i].produceCount <= 1)
				{
					WCGSingleton<WCGBattleInteract>.instance.AddProduceActor(_refObj, _actorLevel, _team, _m_num);
					return EWCGABActionRes.DONE_SUC;
				}
			}
			return EWCGABActionRes.FAIL;
		}

		// Reached only with a count of zero or less, which goes to DelProduceActor unchanged.
		WCGSingleton<WCGBattleInteract>.instance.DelProduceActor(_refObj, _actorLevel, _team, _m_num);

		return EWCGABActionRes.DONE_SUC;
    }

    public static WCGABActionChangeProduceActorLvl read(string _infoStr)
    {
        WCGABActionChangeProduceActorLvl _ret = new WCGABActionChangeProduceActorLvl();
        try 
        {
            // For example "1:1" gives recommend value 1 and count 1.
            string[] _split = _infoStr.Split(':');
            _ret._m_recommendCondition = int.Parse(_split[0]);
            _ret._m_num = int.Parse(_split[1]);
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - CHANGE_PRODUCE_ACTOR example: recommendCondition:num Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
