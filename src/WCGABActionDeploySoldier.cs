/*
 * Auto-battle action that puts a given count of one soldier type, at a given level, at a fixed map
 * point. dealAction first confirms that the actor reference and its level data exist. It then
 * passes the level number, not the level data, to PutActor and reports DONE_SUC or FAIL from its
 * result.
 */
using UnityEngine;


/// <summary>
/// 操作更小兵
/// ue name: DEPLOY_SOLDIER
/// example: action="DEPLOY_SOLDIER|10005|2|PositionX|PositionZ|1"
/// </summary>
public class WCGABActionDeploySoldier : _AWCGBasicABAction
{
    long _m_actorId;
    int _m_level;
    int _m_mapPosX;
    int _m_mapPosZ;
    int _m_num;
    public override EWCGABActionType actionType { get { return EWCGABActionType.DEPLOY_SOLDIER; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        WCGActorRefObj _refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_actorId); 
        if (_refObj == null) { return EWCGABActionRes.FAIL; }
        WCGActorLevel _actorLevel = _refObj.GetLevelInfo(_m_level); 
        if (_actorLevel == null) { return EWCGABActionRes.FAIL; }

        if (WCGSingleton<WCGBattleInteract>.instance.PutActor(new DLMapPos(_m_mapPosX, _m_mapPosZ), _refObj, _m_level,  _ab.Team, _m_num))
        {
            return EWCGABActionRes.DONE_SUC;
        }
        return EWCGABActionRes.FAIL;
    }

    public static WCGABActionDeploySoldier read(string _infoStr)
    {
        WCGABActionDeploySoldier _ret = new WCGABActionDeploySoldier();
        try 
        {
            // For example "10005:2:3:4:1" gives actor 10005, level 2, point (3, 4) and count 1.
            // Fewer than five fields throws, and the exception is logged and rethrown.
            string[] _split = _infoStr.Split(':');
            _ret._m_actorId = long.Parse(_split[0]);
            _ret._m_level = int.Parse(_split[1]);
            _ret._m_mapPosX = int.Parse(_split[2]);
            _ret._m_mapPosZ = int.Parse(_split[3]);
            _ret._m_num = int.Parse(_split[4]);
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - DEPLOY_SOLDIER example: act_id:act_lvl:map_x:map_z:num Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
