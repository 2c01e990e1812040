/*
 * Auto-battle action that builds a configured number of houses for the team. It collects every
 * card whose actor is a building of the house unit type into a pooled list and picks one at
 * random. That building is created once per count, each copy at a spot from
 * getBuildAbleDLMapPosAroundCity. The list goes back to the cache in a finally block.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 创建房子
/// ue name: CREATE_HOUSE
/// example: action="CREATE_HOUSE|1"
/// </summary>
public class WCGABActionCreateHouse : _AWCGBasicABAction
{
    int _m_num;
    public override EWCGABActionType actionType { get { return EWCGABActionType.CREATE_HOUSE; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        List<WCGActorCardMgr.CardProduce> tmpCardProduceList = WCGSingleton<WCGCardProduceCache>.instance.popItem();
        try
        {
            // 先找一张生产建筑卡
            // 获取所有的可创建卡
            for (int i = 0; i < _ab.Team.CardMgr.Count; i++)
            {
                WCGActorCardMgr.CardProduce _card = _ab.Team.CardMgr[i];
                if (_card.ActorData.actor_type == EWCGActorType.BUILDING && _card.ActorData.actor_unit_type == EWCGActorUnitType.HOUSE)
                {
                    tmpCardProduceList.Add(_card);
                }
            }

            // No house card means FAIL, and nothing is built.
            if (tmpCardProduceList.Count == 0)
            {
                // 没有可上的卡
                return EWCGABActionRes.FAIL; 
            }

            // 则去随机创建哦一个
            int _index = UnityEngine.Random.Range(0, tmpCardProduceList.Count);
            WCGActorCardMgr.CardProduce _produce = tmpCardProduceList[_index];
            // Every copy uses the same chosen card with a freshly searched position. A count of
            // zero or less builds nothing yet still returns DONE_SUC.
            for (int j = 0; j < _m_num; j++)
            {
                WCGSingleton<WCGBattleInteract>.instance.CreateBuilding(
                    getBuildAbleDLMapPosAroundCity(_ab.Team, _produce.ActorData, -1), _produce.ActorData, 
                    _produce.level, _produce.ActorLevel, 
                    _ab.Team);
            }
            return EWCGABActionRes.DONE_SUC;
        }
        finally
        {
            WCGSingleton<WCGCardProduceCache>.instance.pushBackCacheItem(tmpCardProduceList);
        }
    }

    public static WCGABActionCreateHouse read(string _infoStr)
    {
        WCGABActionCreateHouse _ret = new WCGABActionCreateHouse();
        try 
        {
            // The whole string is the count; for example "3" builds three houses of one kind.
            _ret._m_num = int.Parse(_infoStr);
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - CREATE_HOUSE example: num Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
