/*
 * Auto-battle action that adds or removes production of one actor type for the acting team. read
 * turns a colon-separated config string into an actor id, a level and a count. dealAction then
 * looks up the actor reference and its level data, fails if either is missing, and passes both to
 * the battle interaction singleton.
 */
using UnityEngine;

/// <summary>
/// 改变生产随即生产一个小兵
/// ue name: CHANGE_PRODUCE_ACTOR
/// example: action="CHANGE_PRODUCE_ACTOR|1001|1|10"
/// </summary>
public class WCGABActionChangeProduceActor : _AWCGBasicABAction
{
    long _m_actorId;
    int _m_level;
    int _m_num;
    public override EWCGABActionType actionType { get { return EWCGABActionType.CHANGE_PRODUCE_ACTOR; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        WCGActorRefObj _refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_actorId); 
        if (_refObj == null) { return EWCGABActionRes.FAIL; }
        WCGActorLevel _actorLevel = _refObj.GetLevelInfo(_m_level); 
        if (_actorLevel == null) { return EWCGABActionRes.FAIL; }

		// A positive count adds production. Zero or a negative count takes the delete path with
		// that same count unchanged.
		if (_m_num > 0)
		{
			WCGSingleton<WCGBattleInteract>.instance.AddProduceActor(_refObj, _actorLevel, _ab.Team, _m_num);
		}
		else
		{
			WCGSingleton<WCGBattleInteract>.instance.DelProduceActor(_refObj, _actorLevel, _ab.Team, _m_num);
		}

        return EWCGABActionRes.DONE_SUC;
    }

    public static WCGABActionChangeProduceActor read(string _infoStr)
    {
        WCGABActionChangeProduceActor _ret = new WCGABActionChangeProduceActor();
        try 
        {
            // For example "1001:1:10" gives actor 1001, level 1 and count 10. A missing field or a
            // non-number throws, and the exception is logged and rethrown.
            string[] _split = _infoStr.Split(':');
            _ret._m_actorId = long.Parse(_split[0]);
            _ret._m_level = int.Parse(_split[1]);
            _ret._m_num = int.Parse(_split[2]);
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - CHANGE_PRODUCE_ACTOR example: act_id:act_lvl:num Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
