/*
 * Auto-battle action that places heroes at one of several configured points. read stores a
 * random-hero flag and a list of map points. Each dealAction picks one point at random, then
 * places there either one random hero or all heroes. It fails when there are no points or no
 * heroes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 放到扣置的某个位置
/// ue name: DEPLOY_HERO_POSES
/// example: action="DEPLOY_HERO_POSES|true|PositionX|PositionZ"
/// </summary>
public class WCGABActionDeployHeroPoses : _AWCGBasicABAction
{
    // 是否随机生产英雄
    bool _m_bRandomHero;
    // 放置位置列表
    List<DLMapPos> _m_poses = new List<DLMapPos>();
    public override EWCGABActionType actionType { get { return EWCGABActionType.DEPLOY_HERO_POSES; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        if (_m_poses.Count <= 0 || _ab.Team.heroMgr.Count <= 0) { return EWCGABActionRes.FAIL; }
        // The point is drawn once per call and shared by both modes.
        int _putPosIndex = UnityEngine.Random.Range(0, _m_poses.Count);
        if (_m_bRandomHero)
        {
            int _index = UnityEngine.Random.Range(0, _ab.Team.heroMgr.Count);
            if (WCGSingleton<WCGBattleInteract>.instance.PutHero(_m_poses[_putPosIndex], _ab.Team.heroMgr[_index].actorRef.id, _ab.Team))
            {
                return EWCGABActionRes.DONE_SUC;
            }
            return EWCGABActionRes.FAIL;
        }
       
        // 生产所有的英雄
        for (int i = 0; i < _ab.Team.heroMgr.Count; i++)
        {
            // All heroes go to the same chosen point, and the first failed placement ends the
            // action with FAIL.
            if (!WCGSingleton<WCGBattleInteract>.instance.PutHero(_m_poses[_putPosIndex], _ab.Team.heroMgr[i].actorRef.id, _ab.Team))
            {
                return EWCGABActionRes.FAIL;
            }
        }
        return EWCGABActionRes.DONE_SUC;
    }

    public static WCGABActionDeployHeroPoses read(string _infoStr)
    {
        WCGABActionDeployHeroPoses _ret = new WCGABActionDeployHeroPoses();
        try 
        {
            string[] _split = _infoStr.Split(':');
            if (_split[0].Equals("true", System.StringComparison.OrdinalIgnoreCase))
            {
                _ret._m_bRandomHero = true;
            }
            else
            {
                _ret._m_bRandomHero = false;
            }

            // Fields after the flag are read as x, z pairs, and an unpaired last field is dropped.
            // For example "true:1:2:3:4:5" gives points (1, 2) and (3, 4) and ignores 5.
            for (int i = 1; i < _split.Length - 1; i+=2)
            {
                _ret._m_poses.Add(new DLMapPos(int.Parse(_split[i]), int.Parse(_split[i + 1])));
            }
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - DEPLOY_HERO_POSES example: act_id:act_lvl:map_x:map_z:num Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
