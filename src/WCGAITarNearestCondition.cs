/*
 * Finds a single nearest actor within range, both for AI targeting and for effects. The pooled
 * area list it borrows is always returned in a finally block. selectTar first re-checks the
 * previous target and only scans when that fails. judgeTarEnable checks one target from the AI's
 * own actor. _judgeActor removes dead, unselectable and wrongly related actors and those failing
 * the two-sided condition group. It then applies a per-axis box and a strict squared-distance
 * minimum shared by ref. read needs a range and a relation; the condition group is optional.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// Picks the nearest actor whose conditions are judged on both the searcher and the target, through
/// WCGBothConditionDealerMgr.
/// </summary>
public class WCGAITarNearestCondition : _AWCGBasicAITar
{
    private int _m_iRange = 0;
    private int _m_eRelationType = 0;
    /// <summary>
    /// Stays null when the config string has only range and relation.
    /// </summary>
    private WCGBothConditionGroupObj _m_lConditionList = null;


    public WCGAITarNearestCondition() {}


    public override EWCGAITarType tarType
    {
        get { return EWCGAITarType.NEAR_TAR_D_COND; }
    }


    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, long _timeline)
    {
        WCGActorLogic nearestActor = null;
        WCGActorLogic enableActor = null;

        WCGActorLogic searchActor = getSearchTarActor(_ai);
        DLMapPos searchActorPos = searchActor.CenterPos;

        long realRange = _m_iRange + searchActor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        // The cap is realRange squared only when _m_iRange is positive; otherwise any distance can
        // win. Example: _m_iRange 200 and LOCK_RANGE 100 give a cap of 90000.
        long nearestSqrDis = (_m_iRange > 0) ? (realRange * realRange) : (long.MaxValue); // 此处用距离的平方进行距离比较

        //找自己
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            // Returning the still-valid previous target keeps the AI on it without comparing
            // against closer actors.
            if (_judgeActor(searchActor, searchActorPos, realRange, ref nearestSqrDis, _ai.lastTarTarget, _timeline))
                return new WCGAITarInfoInstance(_ai.lastTarTarget);
        }

        // The finally block returns this list to the pool on every path out of the try.
        List<WCGActorLogic> actorList = searchActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            searchActor.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (int)realRange, actorList);

            for (int i = 0, iend = actorList.Count; i < iend; ++i)
            {
                nearestActor = actorList[i];
                // A true result always means a new strict minimum, so after the loop enableActor
                // holds the closest accepted actor, or null if none passed.
                if (_judgeActor(searchActor, searchActorPos, realRange, ref nearestSqrDis, nearestActor, _timeline))
                {
                    enableActor = nearestActor;
                }
            }

            if (enableActor == null)
            {
                return null;
            }

            return new WCGAITarInfoInstance(enableActor);
        }
        finally
        {
            searchActor.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }


    public override bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, long _timeline)
    {
        long realRange = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        long nearestSqrDis = (_m_iRange > 0) ? (realRange * realRange) : (long.MaxValue); // 此处用距离的平方进行距离比较
        // Only filters and range are tested here; the fresh cap cannot reject a target that is
        // inside the range.
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, realRange, ref nearestSqrDis, _tarActor, _timeline);
    }


    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, long _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;
        WCGActorLogic nearestActor = null;
        WCGActorLogic enableActor = null;

        DLMapPos searchActorPos = _searchActor.CenterPos;

        // Without LOCK_RANGE, a configured range of 0 or less means no distance limit at all for
        // effects.
        long realRange = _m_iRange;
        long nearestSqrDis = (_m_iRange > 0) ? (realRange * realRange) : (long.MaxValue); // 此处用距离的平方进行距离比较

        List<WCGActorLogic> actorList = _caster.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            _caster.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (int)realRange, actorList);

            for (int i = 0, iend = actorList.Count; i < iend; ++i)
            {
                nearestActor = actorList[i];

                //忽略目标
                if (nearestActor == _ignoreActor) continue;

                // The caster is passed as the searcher for relation and conditions, while
                // distances come from _searchActor's position.
                if (_judgeActor(_caster, searchActorPos, realRange, ref nearestSqrDis, nearestActor, _timeline))
                {
                    enableActor = nearestActor;
                }
            }

            if (enableActor == null)
            {
                return;
            }

            _recList.Add(new WCGAITarInfoInstance(enableActor));
        }
        finally
        {
            _caster.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }


    protected bool _judgeActor(WCGActorLogic _searchActor,
                               DLMapPos _searchActorPos,
                               long _distance,
                               ref long _nearestSqrDis,
                               WCGActorLogic _actor, long _timeline)
    {
        if (_actor == null) return false;

        if (_actor.IsDeath()
            || _actor.CannotSelect()
            || !WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType)
            || !WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_searchActor, _actor, _m_lConditionList, _timeline))
        {
            return false;
        }

        DLMapPos targetPos = _actor.CenterPos;
        long distanceX = Mathf.Abs(_searchActorPos.x - targetPos.x) * 100;
        // Example: differences of 1 and 2 scale to 100 and 200. Both pass a range of 250, and the
        // squared sum is 50000.
        long distanceZ = Mathf.Abs(_searchActorPos.z - targetPos.z) * 100;
        
        //小于０为无限制
        if (_distance > 0)
        {
            if (distanceX > _distance || distanceZ > _distance)
            {
                return false;
            }

        }

        // With a cap of 62500, the 50000 above is accepted and becomes the new cap, so later
        // actors must be under 50000.
        long distanceSqr = distanceX * distanceX + distanceZ * distanceZ;
        if (distanceSqr < _nearestSqrDis)
        {
            _nearestSqrDis = distanceSqr;
            return true;
        }
        
        return false;
    }



    public static WCGAITarNearestCondition read(string _infoStr)
    {
        WCGAITarNearestCondition tar = new WCGAITarNearestCondition();

        // At most three parts, so colons inside the condition group text stay in infoArr[2].
        string[] infoArr = _infoStr.Split(new char[] { ':' }, 3);

        try
        {
            tar._m_iRange = int.Parse(infoArr[0]);
            tar._m_eRelationType = WCGResCommon.readRelationBitValue(infoArr[1]);
            if (infoArr.Length > 2)
            {
                tar._m_lConditionList = WCGBothConditionGroupObj.readConditionGroupList(infoArr[2]);
            }
            return tar;
        }
        catch (Exception)
        {
            // The exception itself is not logged here, only the raw config string. The method
            // returns null.
            Debug.LogError("条件配置错误 - NEAR_TAR_D_COND example: enum:range:enemy_type Error Str: " + _infoStr);
            return null;
        }
    }
}
