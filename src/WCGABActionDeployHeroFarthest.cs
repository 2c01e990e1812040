/*
 * Auto-battle action that places heroes at the point given by GetFarthestMapPos. The flag from
 * read chooses between one random hero and all heroes. Having no heroes or no point gives FAIL.
 */
using UnityEngine;


/// <summary>
/// 放到距离中央点位置最远出
/// 以己方典型为基准
/// ue name: DEPLOY_HERO_FARTHEST
/// example: action="DEPLOY_HERO_FARTHEST|true"
/// </summary>
public class WCGABActionDeployHeroFarthest : _AWCGBasicABAction
{
    bool _m_bRandom;
    public override EWCGABActionType actionType { get { return EWCGABActionType.DEPLOY_HERO_FARTHEST; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        if (_ab.Team.heroMgr.Count <= 0) { return EWCGABActionRes.FAIL; }

        DLMapPos _putPos = GetFarthestMapPos(_ab.Team);
        if (_putPos == null) { return EWCGABActionRes.FAIL; }
        if (_m_bRandom)
        {
            // Only one hero, picked uniformly from the hero manager, is placed.
            int _index = UnityEngine.Random.Range(0, _ab.Team.heroMgr.Count);
            if (WCGSingleton<WCGBattleInteract>.instance.PutHero(_putPos, _ab.Team.heroMgr[_index].actorRef.id, _ab.Team))
            {
                return EWCGABActionRes.DONE_SUC;
            }
            return EWCGABActionRes.FAIL;
        }
       
        // 生产所有的英雄
        for (int i = 0; i < _ab.Team.heroMgr.Count; i++)
        {
            if (!WCGSingleton<WCGBattleInteract>.instance.PutHero(_putPos, _ab.Team.heroMgr[i].actorRef.id, _ab.Team))
            {
                return EWCGABActionRes.FAIL;
            }
        }
        return EWCGABActionRes.DONE_SUC;
    }

    public static WCGABActionDeployHeroFarthest read(string _infoStr)
    {
        WCGABActionDeployHeroFarthest _ret = new WCGABActionDeployHeroFarthest();
        try 
        {
            // Only "true", in any letter case, sets random mode; any other text, including empty,
            // means all heroes. A null string throws, and the exception is logged.
            if (_infoStr.Equals("true", System.StringComparison.OrdinalIgnoreCase))
	        {
                _ret._m_bRandom = true;
	        }
            else
            {
                _ret._m_bRandom = false;
            }
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - DEPLOY_HERO example: isRandom Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
