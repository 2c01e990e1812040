/*
 * Auto-battle action that places one hero, named by actor id, at a fixed map point. The result is
 * DONE_SUC or FAIL exactly as PutHero returns true or false.
 */
using UnityEngine;


/// <summary>
/// 从身上放一个指定位置英雄
/// ue name: DEPLOY_HERO
/// example: action="DEPLOY_HERO|10005|2|PositionX|PositionZ"
/// </summary>
public class WCGABActionDeployHero : _AWCGBasicABAction
{
    long _m_actorId;
    int _m_mapPosX;
    int _m_mapPosZ;
    public override EWCGABActionType actionType { get { return EWCGABActionType.DEPLOY_HERO; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        if (WCGSingleton<WCGBattleInteract>.instance.PutHero(new DLMapPos(_m_mapPosX, _m_mapPosZ), _m_actorId, _ab.Team))
        {
            return EWCGABActionRes.DONE_SUC;
        }
        return EWCGABActionRes.FAIL;
    }

    public static WCGABActionDeployHero read(string _infoStr)
    {
        WCGABActionDeployHero _ret = new WCGABActionDeployHero();
        try 
        {
            // For example "10005:3:4" places hero 10005 at (3, 4). Extra fields are ignored.
            // Missing or non-numeric fields throw, and the exception is logged and rethrown.
            string[] _split = _infoStr.Split(':');
            _ret._m_actorId = long.Parse(_split[0]);
            _ret._m_mapPosX = int.Parse(_split[1]);
            _ret._m_mapPosZ = int.Parse(_split[2]);
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - DEPLOY_HERO example: act_id:map_x:map_z Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
