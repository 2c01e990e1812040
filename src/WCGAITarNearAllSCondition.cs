/*
 * Picks one target: the nearest living actor that has the configured relation and passes a
 * condition group tested on that actor alone, with an optional range limit. selectTar and
 * selectEffectTar both borrow a pooled actor list from the battle manager's area query. They run
 * each entry through _judgeActor and hand the list back in a finally block. _judgeActor keeps the
 * best squared distance so far through its ref argument, so a true result means "closer than every
 * actor accepted before", not just "valid". read fills the fields from a colon-separated string,
 * and this must happen before any selection call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class WCGAITarNearAllSCondition : _AWCGBasicAITar
{
    /// <summary>
    /// Base search range from the config string. A value of 0 or less removes the squared-distance
    /// cap. selectTar still adds LOCK_RANGE to it.
    /// </summary>
    private int _m_iRange = 0;
    private int _m_eRelationType = 0;
    /// <summary>
    /// Condition group checked against each candidate alone. It stays null when the config string
    /// has no third part.
    /// </summary>
    private WCGSingleConditionGroupObj _m_lConditionList = null;


    public WCGAITarNearAllSCondition() {}


    public override EWCGAITarType tarType
    {
        get { return EWCGAITarType.NEAR_ALL_S_COND; }
    }


    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, long _timeline)
    {
        WCGActorLogic nearestActor = null;
        WCGActorLogic enableActor = null;

        WCGActorLogic searchActor = getSearchTarActor(_ai);
        DLMapPos searchActorPos = searchActor.CenterPos;

        // Example: _m_iRange 300 and LOCK_RANGE 50 give realRange 350 and a starting cap of
        // 122500. With _m_iRange 0 and LOCK_RANGE 50, the cap is long.MaxValue, but realRange 50
        // still drives the per-axis test in _judgeActor.
        long realRange = _m_iRange + searchActor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        long nearestSqrDis = (_m_iRange > 0) ? (realRange * realRange) : (long.MaxValue); // 此处用距离的平方进行距离比较

        //找自己
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            // The previous target is kept if it still qualifies, and the area scan is skipped. A
            // null lastTarTarget is simply rejected by _judgeActor.
            if (_judgeActor(searchActor, searchActorPos, realRange, ref nearestSqrDis, _ai.lastTarTarget, _timeline))
                return new WCGAITarAllInfoInstance(_ai.lastTarTarget);
        }

        // The borrowed list has to go back through pushBackActorList. The finally block does this
        // on every exit, including both early returns.
        List<WCGActorLogic> actorList = searchActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            searchActor.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (int)realRange, actorList);

            for (int i = 0, iend = actorList.Count; i < iend; ++i)
            {
                nearestActor = actorList[i];
                // _judgeActor only returns true for a strictly smaller squared distance, so the
                // last actor accepted is the nearest. On a tie, the earlier actor stays.
                if (_judgeActor(searchActor, searchActorPos, realRange, ref nearestSqrDis, nearestActor, _timeline))
                {
                    enableActor = nearestActor;
                }
            }

            if (enableActor == null)
            {
                return null;
            }

            return new WCGAITarAllInfoInstance(enableActor);
        }
        finally
        {
            searchActor.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }


    public override bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, long _timeline)
    {
        // Measures from the AI's own actor rather than getSearchTarActor and uses a fresh cap. The
        // answer only says whether this one target passes the filters and the range.
        long realRange = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        long nearestSqrDis = (_m_iRange > 0) ? (realRange * realRange) : (long.MaxValue); // 此处用距离的平方进行距离比较
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, realRange, ref nearestSqrDis, _tarActor, _timeline);
    }


    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, long _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;
        WCGActorLogic nearestActor = null;
        WCGActorLogic enableActor = null;

        DLMapPos searchActorPos = _searchActor.CenterPos;

        // Effect selection leaves out LOCK_RANGE. Relation is judged against the caster, while
        // distances are measured from _searchActor's position. At most one entry is added to
        // _recList.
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

                if (_judgeActor(_caster, searchActorPos, realRange, ref nearestSqrDis, nearestActor, _timeline))
                {
                    enableActor = nearestActor;
                }
            }

            if (enableActor == null)
            {
                return;
            }

            _recList.Add(new WCGAITarAllInfoInstance(enableActor));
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

        // The filters here are death, relation bits and the condition group; CannotSelect is not
        // consulted in this class.
        if (_actor.IsDeath()
            || !WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType)
            || !WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_lConditionList, _actor, null, _timeline))
        {
            return false;
        }

        DLMapPos targetPos = _actor.CenterPos;
        // Axis differences are scaled by 100 before the range test. Example: x off by 2 and z off
        // by 3 give 200 and 300, so a range of 250 rejects on z.
        long distanceX = Mathf.Abs(_searchActorPos.x - targetPos.x) * 100;
        long distanceZ = Mathf.Abs(_searchActorPos.z - targetPos.z) * 100;

        //小于０为无限制
        if (_distance > 0)
        {
            if (distanceX > _distance || distanceZ > _distance)
            {
                return false;
            }
        }

        // The box test above lets square corners through. Example: 200 and 200 against a cap of
        // 62500 (250 squared) give 80000, which is rejected here.
        long distanceSqr = distanceX * distanceX + distanceZ * distanceZ;
        if (distanceSqr < _nearestSqrDis)
        {
            _nearestSqrDis = distanceSqr;
            return true;
        }

        return false;
    }



    public static WCGAITarNearAllSCondition read(string _infoStr)
    {
        WCGAITarNearAllSCondition tar = new WCGAITarNearAllSCondition();

        // Limiting the split to three parts keeps any colons inside the condition group text
        // intact in infoArr[2].
        string[] infoArr = _infoStr.Split(new char[] { ':' }, 3);

        try
        {
            tar._m_iRange = int.Parse(infoArr[0]);
            tar._m_eRelationType = WCGResCommon.readRelationBitValue(infoArr[1]);
            if (infoArr.Length > 2)
            {
                string errMessage = "选择最近目标条件错误:" + infoArr[2];
                tar._m_lConditionList = WCGSingleConditionGroupObj.readConditionGroupList(infoArr[2], errMessage);
            }
            return tar;
        }
        catch (Exception ex)
        {
            // Any parse failure, including a missing relation part, logs the exception and the raw
            // string. The method then returns null rather than a half-filled object.
            Debug.LogException(ex);
            Debug.LogError("条件配置错误 - NEAR_ALL_S_COND near_tar_s_cond:300:enemy:v_rng:hp:-1:500 Error Str: " + _infoStr);
            return null;
        }
    }


}
