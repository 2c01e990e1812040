/*
 * Selects one nearest target that is alive, selectable, has the configured relation and passes a
 * condition group judged on the candidate alone. selectTar, selectEffectTar and judgeTarEnable all
 * funnel into _judgeActor. That method keeps a running minimum squared distance through its ref
 * argument, so in the scans the last actor accepted is the nearest. The area list comes from the
 * battle manager's pool and goes back in finally on every exit. read must run first to set range,
 * relation and, optionally, the condition group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class WCGAITarNearestSCondition : _AWCGBasicAITar
{
    private int _m_iRange = 0;
    private int _m_eRelationType = 0;
    /// <summary>
    /// Single-sided condition group. It stays null when the config has no third part.
    /// </summary>
    private WCGSingleConditionGroupObj _m_lConditionList = null;


    public WCGAITarNearestSCondition() {}


    public override EWCGAITarType tarType
    {
        get { return EWCGAITarType.NEAR_TAR_S_COND; }
    }


    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, long _timeline)
    {
        WCGActorLogic nearestActor = null;
        WCGActorLogic enableActor = null;

        WCGActorLogic searchActor = getSearchTarActor(_ai);
        DLMapPos searchActorPos = searchActor.CenterPos;

        long realRange = _m_iRange + searchActor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        // Example: _m_iRange 0 with LOCK_RANGE 80 sets no squared cap, yet the per-axis test still
        // limits each axis to 80.
        long nearestSqrDis = (_m_iRange > 0) ? (realRange * realRange) : (long.MaxValue); // 此处用距离的平方进行距离比较

        //找自己
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            // When inheriting, a still-valid previous target wins outright, even if another actor
            // is closer.
            if (_judgeActor(searchActor, searchActorPos, realRange, ref nearestSqrDis, _ai.lastTarTarget, _timeline))
                return new WCGAITarInfoInstance(_ai.lastTarTarget);
        }

        // Borrowed pool list; pushBackActorList in finally must stay paired with this call.
        List<WCGActorLogic> actorList = searchActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            searchActor.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (int)realRange, actorList);

            for (int i = 0, iend = actorList.Count; i < iend; ++i)
            {
                nearestActor = actorList[i];
                // Strict comparison inside _judgeActor means ties keep the earlier actor in
                // area-list order.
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
        // Distance is measured from the AI's own actor, which may differ from the searcher that
        // selectTar uses.
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, realRange, ref nearestSqrDis, _tarActor, _timeline);
    }


    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, long _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;
        WCGActorLogic nearestActor = null;
        WCGActorLogic enableActor = null;

        DLMapPos searchActorPos = _searchActor.CenterPos;

        // Effect range is the configured value without LOCK_RANGE. _ignoreActor is skipped, and at
        // most one entry is appended to _recList.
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
            || !WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_lConditionList, _actor, null, _timeline))
        {
            return false;
        }

        DLMapPos targetPos = _actor.CenterPos;
        long distanceX = Mathf.Abs(_searchActorPos.x - targetPos.x) * 100;
        // Scaled axis differences. Example: 2 and 1 become 200 and 100, and a range of 150 rejects
        // on x.
        long distanceZ = Mathf.Abs(_searchActorPos.z - targetPos.z) * 100;
        
        //小于０为无限制
        if (_distance > 0)
        {
            if (distanceX > _distance || distanceZ > _distance)
            {
                return false;
            }

        }

        // Example: 100 and 100 give 20000. That replaces a cap of 22500, so any later actor must
        // be under 20000.
        long distanceSqr = distanceX * distanceX + distanceZ * distanceZ;
        if (distanceSqr < _nearestSqrDis)
        {
            _nearestSqrDis = distanceSqr;
            return true;
        }
        
        return false;
    }



    public static WCGAITarNearestSCondition read(string _infoStr)
    {
        WCGAITarNearestSCondition tar = new WCGAITarNearestSCondition();

        // Limit of three keeps colons inside the condition text together.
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
            // The error path logs the exception message and the raw string, then returns null so
            // callers get no partly set object.
            Debug.LogError(ex.Message);
            Debug.LogError("条件配置错误 - NEAR_TAR_S_COND near_tar_s_cond:300:enemy:v_rng:hp:-1:500 Error Str: " + _infoStr);
            return null;
        }
    }


}
