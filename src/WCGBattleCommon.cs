/*
 * Static battle helpers that work on integer map positions scaled by WCGVector.CASE_SCALE and on
 * WCGFloatValue values. Each shape filter clears its output list and copies in those candidates
 * that fall inside a circle, rectangle or sector. The shuffles draw indices through the battle
 * manager's Random with a timeline, borrowing a pooled list that finally returns. CalcDamage
 * combines the attack-defence factor from GetDamageFactor with the target's armor and reduction
 * properties. Other helpers resolve relations, targets and protocol positions, and draw editor
 * debug outlines with LineRenderer.
 */
using System.Collections.Generic;


using GarvaFen;

using UnityEngine;

public static class WCGBattleCommon
{
    /// <summary>
    /// 获取伤害因子
    /// </summary>
    /// <param name="_atkType"></param>
    /// <param name="_defType"></param>
    /// <returns></returns>
    public static long GetDamageFactor(EWCGAttackType _atkType, EWCGDefenseType _defType)
    {
        try
        {
            // The factor table is read row by row, one row per attack type and one column per
            // defence type; the index assumes both enums number from 0 without gaps. With 3
            // defence types, attack type 2 and defence type 1 give index 2*3+1 = 7. Any failure,
            // such as a table too short for the index, is logged and 10000 is returned.
            int _index = (int)_atkType * System.Enum.GetValues(typeof(EWCGDefenseType)).Length + (int)_defType;
            long _factor = WCGSingleton<WCGRefCoreMgr>.instance.general.damage_factor[_index];
            return _factor;
        }
        catch (System.Exception _exc)
        {
            UnityEngine.Debug.LogException(_exc);
            UnityEngine.Debug.LogError("攻击防御系数配置数据不足");
            return 10000;
        }
    }

    /// <summary>
    /// 对列表进行乱序处理,扰乱后的数组第一个就是
    /// 乱序处理之后_actorList保存的actor是激活后的actor且有顺序
    /// </summary>
    /// <param name="_actorList"></param>
    /// <param name="_timeline"></param>
    public static void RndActorList(WCGBattleMgr _battleMgr, List<WCGActorLogic> _actorList, long _timeline)
    {
        if (_battleMgr == null || _actorList == null)
        {
            return;
        }

        // The actors are moved into a pooled list, then drawn one at a time at a random index and
        // appended back, so each actor appears exactly once in the new order.
        List<WCGActorLogic> _monitorList = _battleMgr.popNewActorList();
        try
        {
            _monitorList.AddRange(_actorList);
            _actorList.Clear();


            int _rndIndex = 0;
            while (_monitorList.Count > 0)
            {
                _rndIndex = _battleMgr.Random(_monitorList.Count, _timeline);
                _actorList.Add(_monitorList[_rndIndex]);
                _monitorList.RemoveAt(_rndIndex);
            }
            _actorList.AddRange(_monitorList);
        }
        finally
        {
            _battleMgr.pushBackActorList(_monitorList);
        }
    }

    public static void RndActorList(WCGBattleMgr _battleMgr, List<WCGActorLogic> _actorList, int _rndCount, long _timeline)
    {
        if (_battleMgr == null || _actorList == null)
        {
            return;
        }

        List<WCGActorLogic> _monitorList = _battleMgr.popNewActorList();
        try
        {
            _monitorList.AddRange(_actorList);
            _actorList.Clear();

            int _rndIndex = 0;
            // A _rndCount of zero, a negative one, or one above the list size means a full
            // shuffle.
            if (_rndCount <= 0 || _rndCount > _monitorList.Count)
            {
                _rndCount = _monitorList.Count;
            }
            for (int i = 0; i < _rndCount; i++)
            {
                _rndIndex = _battleMgr.Random(_monitorList.Count, _timeline);
                _actorList.Add(_monitorList[_rndIndex]);
                _monitorList.RemoveAt(_rndIndex);
            }
            // Only the first _rndCount positions are drawn at random, and the rest follow in their
            // original relative order because RemoveAt keeps order. With 5 actors and _rndCount 2,
            // two random picks come first, then the other three as they were.
            _actorList.AddRange(_monitorList);
        }
        finally
        {
            _battleMgr.pushBackActorList(_monitorList);
        }
    }

    /// <summary>
    /// 挑选在圆内的角色
    /// </summary>
    /// <param name="_actorList"></param>
    /// <param name="_pos"></param>
    /// <param name="_radius"></param>
    /// <param name="_actorListOut"></param>
    public static void GetCircleActorList(List<WCGActorLogic> _actorList, DLMapPos _center, long _radius, List<WCGActorLogic> _actorListOut)
    {
        // The output is cleared first, so passing the same list as input and output would leave it
        // empty.
        _actorListOut.Clear();
        WCGActorLogic _actor = null;
        for (int i = 0; i < _actorList.Count; i++)
        {
            _actor = _actorList[i];
            DLMapPos _actorPos = _actor.CenterPos;
            // Adding the actor's radius means an actor counts as inside once its edge reaches the
            // circle.
            long _mergedStandardRadius = _radius + _actor.radius; //标准范围
            // Map offsets are multiplied by CASE_SCALE to match the radius units. This per-axis
            // test rejects far actors before the squared-distance test.
            if(Mathf.Abs(_center.x - _actorPos.x) * WCGVector.CASE_SCALE > _mergedStandardRadius
                || Mathf.Abs(_center.z - _actorPos.z) * WCGVector.CASE_SCALE > _mergedStandardRadius)
            {
                continue;
            }

            long _valueX = _center.x - _actorPos.x;
            long _valueZ = _center.z - _actorPos.z;
            // Squared lengths are compared to avoid a square root, with the offsets held in long
            // for the products.
            if (_valueX * _valueX * WCGVector.CASE_SCALE_POW2
                + _valueZ * _valueZ * WCGVector.CASE_SCALE_POW2
                <= _mergedStandardRadius * _mergedStandardRadius)
            {
                _actorListOut.Add(_actor);
            }
        }
    }


    /// <summary>
    /// 挑选在长方形内的角色，判定点
    /// </summary>
    /// <param name="_actorList"></param>
    /// <param name="_pos"></param>
    /// <param name="_radius"></param>
    /// <param name="_actorListOut"></param>
    public static void GetRectActorList(List<WCGActorLogic> _constActorList, WCGVector _beginPos, WCGVector _endPos, WCGVector _forward, WCGFloatValue _width, List<WCGActorLogic> actorListOut)
    {
        actorListOut.Clear();

        // _rectLength holds the squared distance from begin to end, and a segment of zero length
        // selects nothing.
        WCGFloatValue _halfWidth = _width.div(2);
        WCGFloatValue _halfWidthPow2 = _halfWidth.pow2();
        WCGFloatValue _rectLength = WCGVector.SqrDistance(_beginPos, _endPos);
        if (_rectLength.v == 0)
        {
            return;
        }

        WCGActorLogic _actor = null;
        for (int i = 0; i < _constActorList.Count; i++)
        {
            _actor = _constActorList[i];
            DLMapPos _actorPos = _actor.CenterPos;
            // line2TargetVec, the point from WCGVector.CrossPoint, serves as the actor's
            // projection onto the line. The actor is rejected once its squared distance from that
            // point reaches half the width squared, that is, on or outside a long side.
            WCGVector line2TargetVec = WCGVector.CrossPoint(_beginPos, _endPos, _actorPos);
            if (WCGVector.SqrDistance(_actorPos, line2TargetVec).v >= _halfWidthPow2.v)
            {
                continue;
            }

            WCGFloatValue beginDistanceTarget = WCGVector.SqrDistance(_beginPos, line2TargetVec);

            // The projection must lie between the ends: its squared distance from either end may
            // exceed the squared length by at most 1.
            if (WCGVector.SqrDistance(_endPos, line2TargetVec).v - _rectLength.v > 1 || beginDistanceTarget.v - _rectLength.v > 1)
            {
                continue;
            }

            actorListOut.Add(_actor);
        }
    }


    /// <summary>
    /// Debug helper that builds a two-point LineRenderer between the two positions after converting
    /// them through the battle map.
    /// </summary>
    public static void drawLine(WCGVector point1, WCGVector point2)
    {
        GameObject obj = new GameObject("aaa");
        LineRenderer line = obj.gameObject.AddComponent<LineRenderer>();
        line.startWidth = 0.1f;
        line.endWidth = 0.1f;
        List<UnityEngine.Vector3> pointList = new List<UnityEngine.Vector3>();
        pointList.Add(point1.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map));
        pointList.Add(point2.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map));
        line.positionCount = pointList.Count;
        int i = 0;
        foreach (Vector3 v3 in pointList)
        {
            line.SetPosition(i++, v3);
        }

        ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() =>
        {
        }), 0.5f);
    }

    /// <summary>
    /// 挑选在长方形内的角色
    /// </summary>
    /// <param name="_actorList"></param>
    /// <param name="_pos"></param>
    /// <param name="_radius"></param>
    /// <param name="_actorListOut"></param>
    public static void GetRectActorList(
        List<WCGActorLogic> _actorList
        , DLMapPos _beginPos
        , WCGVector _forward
        , WCGFloatValue _width
        , WCGFloatValue _length
        , List<WCGActorLogic> _actorListOut
        )
    {
        // The rectangle starts at _beginPos and runs _length along _forward; endPos is derived
        // from these two.
        _actorListOut.Clear();

        WCGVector endPos = (_forward * _length).add(_beginPos);
        WCGFloatValue _halfWidth = _width.div(2);
        WCGFloatValue _halfWidthPow2 = _halfWidth.pow2();
        WCGFloatValue _rectLength = _length.pow2(); //长度平方

        WCGActorLogic _actor = null;
        for (int i = 0; i < _actorList.Count; i++)
        {
            _actor = _actorList[i];
            DLMapPos _actorPos = _actor.CenterPos;

            // A negative dot product puts the actor behind _beginPos, so it is skipped before the
            // distance tests.
            if(0 > WCGVector.Dot(_forward, _actorPos - _beginPos).v)
            {
                continue;
            }

            WCGVector line2TargetVec = WCGVector.CrossPoint(_beginPos, endPos, _actorPos);
            if(WCGVector.SqrDistance(_actorPos, line2TargetVec).v >= _halfWidthPow2.v)
            {
                continue;
            }

            WCGFloatValue beginDistanceTarget = WCGVector.SqrDistance(_beginPos, line2TargetVec);

            // && binds tighter than ||. An actor whose projection sits exactly at _beginPos is
            // rejected unless _length is zero, and one whose squared projected distance exceeds
            // _length squared lies past the far end.
            if(0 >= beginDistanceTarget.v && 0 < _rectLength.v || beginDistanceTarget.v > _rectLength.v)
            {
                continue;
            }

            _actorListOut.Add(_actor);
        }
    }

    /// <summary>
    /// Runs only with the drawDebug setting on. Each path point is raised to the map height at that
    /// point, divided by 100f.
    /// </summary>
    internal static void _drawPath(List<DLAstarPos> pathPointList)
    {
        if (!WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.drawDebug)
        {
            return;
        }

        GameObject obj = new GameObject("path");
        LineRenderer line = obj.gameObject.AddComponent<LineRenderer>();
        line.startWidth = 0.1f;
        line.endWidth = 0.1f;
        int i = 0;

        line.positionCount = pathPointList.Count;
        foreach (DLAstarPos pos in pathPointList)
        {
            line.SetPosition(i, new Vector3(pos.x, _AWCGGStageBattle.instance.BattleMgr.Map.getPointHeight(pos.x, pos.z) / 100f, pos.z));
            i++;
        }

        ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() =>
        {
        }), 0.5f);
    }

    /// <summary>
    /// 获取扇形范围内的角色
    /// </summary>
    /// <param name="_actorList"></param>
    /// <param name="_center"></param>
    /// <param name="_forward"></param>
    /// <param name="_sector"></param>
    /// <param name="_casterRadius">施术者半径，扇形范围内的单位半径小于施术者半径的2倍且在施术者范围内，则监测两单位边缘</param>
    /// <param name="_radius"></param>
    /// <param name="_actorListOut"></param>
    public static void GetSectorActorList(
        List<WCGActorLogic> _actorList
        , DLMapPos _center
        , WCGVector _forward
        , WCGFloatValue _cos
        , long _casterRadius
        , long _radius
        , List<WCGActorLogic> _actorListOut)
    {
        _actorListOut.Clear();

        WCGActorLogic _actor = null;
        for (int i = 0; i < _actorList.Count; i++)
        {
            _actor = _actorList[i];
            DLMapPos _actorPos = _actor.CenterPos;
            long _mergedStandardRadius = _radius + _actor.radius; //标准范围
            // First rejects actors farther than the range plus their own radius, comparing squared
            // scaled distances.
            if (DLMapPos.SqrDistance(_actorPos, _center) * WCGVector.CASE_SCALE_POW2 > _mergedStandardRadius * _mergedStandardRadius)
            {
                continue;
            }
            // The cosine between _forward and the direction to the actor is the dot product
            // divided by the distance, and a value at or above _cos is within the sector's angle.
            // With a unit _forward and _cos 0.5, directions up to 60 degrees from _forward pass.
            WCGFloatValue _cos2Target = WCGVector.Dot(_forward, _actorPos - _center).div(DLMapPos.Distance(_actorPos, _center));
            if(_cos2Target.v >= _cos.v)
            {
                _actorListOut.Add(_actor);
                continue;
            }
            // The fallback needs a positive cosine as well, so close actors behind the caster are
            // still excluded; 4 × radius squared is twice the caster radius, squared.
            if (DLMapPos.SqrDistance(_actorPos, _center) * WCGVector.CASE_SCALE_POW2 < _casterRadius * _casterRadius * 4	//单位半径小于施术者半径的2倍且在施术者范围内则监测边缘
                && _cos2Target.v > 0)
            {
                _actorListOut.Add(_actor);
            }
        }
    }





    //判断两点是否在范围内（都只用于角色与角色之间）.仅计算X和Z轴
    public static bool IsInSqrRange(DLMapPos _a1, DLMapPos _a2, int _distance, int _sqrDistance)
    {
        // _sqrDistance must be the square of _distance in the same scaled units. The per-axis
        // check is an early reject and the squared sum decides, all in int arithmetic.
        int _xValue = Mathf.Abs(_a1.x - _a2.x) * WCGVector.CASE_SCALE;
        int _zValue = Mathf.Abs(_a1.z - _a2.z) * WCGVector.CASE_SCALE;
        //长宽都不相等，则判断距离不够
        if (_xValue > _distance || _zValue > _distance)
        {
            return false;
        }
        //判断距离平方是否满足
        if (_xValue * _xValue + _zValue * _zValue <= _sqrDistance)
        {
            return true;
        }
        return false;
    }
    //判断特定角色是否和目标_type关系
    public static bool IsRelationship(WCGActorLogic _actor, WCGActorLogic _target, int _type)
    {
        //关系位为0则直接认为是匹配的，该关系位在SkillResCommon里面配置
        if (_type == 0)
        {
            return true;
        }
        // _type is a bit mask. The pair gets exactly one relation, checked in the order self, same
        // group (ally), friendly group, otherwise enemy, and it matches when that value shares a
        // bit with _type.
        int _dwResult = WCGResCommon.WCG_C_RELATION_ENEMY;
        if (_actor == _target)
        {
            _dwResult = WCGResCommon.WCG_C_RELATION_SELF;
        }
        else if (_actor.RelationTeam.GroupObj.id == _target.RelationTeam.GroupObj.id)
        {
            _dwResult = WCGResCommon.WCG_C_RELATION_ALLY;
        }
        else if (_actor.RelationTeam.GroupObj.isFriend(_target.RelationTeam.GroupObj.id))
        {
            _dwResult = WCGResCommon.WCG_C_RELATION_FRIEND;
        }
        return (_dwResult & _type) != 0;
    }
    /// <summary>
    /// In the team form, null teams never match unless _type is 0. There is no self case, so the
    /// same group yields 6 and a friendly group 16 before the mask test.
    /// </summary>
    public static bool IsRelationship(WCGBattleTeam _t1, WCGBattleTeam _t2, int _type)
    {
        //关系位为0则直接认为是匹配的，该关系位在SkillResCommon里面配置
        if (_type == 0)
        {
            return true;
        }
        if (_t1 == null || _t2 == null)
        {
            return false;
        }
        int _dwResult = WCGResCommon.WCG_C_RELATION_ENEMY;
        if (_t1.GroupObj.id == _t2.GroupObj.id)
        {
            _dwResult = 6;
        }
        else if (_t1.GroupObj.isFriend(_t2.GroupObj.id))
        {
            _dwResult = 16;
        }
        return (_dwResult & _type) != 0;
    }
    /// <summary>
    /// Teams in the same group always share view; otherwise the group's shared-view check decides.
    /// </summary>
    public static bool IsShareView(WCGBattleTeam _t1, WCGBattleTeam _t2)
    {
        if(_t1.GroupObj.id == _t2.GroupObj.id)
        {
            return true;
        }
        if(_t1.GroupObj.isShareViewGroup(_t2.GroupObj.id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 计算伤害值
    /// </summary>
    /// <param name="_caster"></param>
    /// <param name="_target"></param>
    /// <param name="_dmgType"></param>
    /// <param name="_dmgType"></param>
    /// <param name="_attackType"></param>
    /// <returns></returns>
    public static long CalcDamage(WCGActorLogic _caster,
        WCGActorLogic _target,
        long _value,
        EWCGDmgType _dmgType,
        EWCGAttackType _attackType,
        bool isSholdShow)
    {
        //攻击和防御的类型系数计算技能。万分比
        long _atkExtra = 0;
        //减伤计算，万分比
        long _reduceExtra = 0;
        //固定减伤数值
        long _reduceValue = 0;
        //额外伤害
        long _extraDmgRate = 0;

        // The table factor is fetched first and applied at the end, and the CHAOS branch overrides
        // it.
        _extraDmgRate = GetDamageFactor(_caster.ActorRef.attack_type, _target.ActorRef.defense_type);
        if (_dmgType == EWCGDmgType.PHYS)
        {
            //是否免疫物理攻击
            if (_target.BuffMgr.physicImmunityCount > 0)
            {
                return 0;
            }

            // Percentage penetration scales the armor, then flat penetration is subtracted, so the
            // armor can go negative.
            long _armor = _target.armor;
            //护甲穿透，万分比
            _armor = _armor * (WCGBattleManualDef.TEN_THOUSAND - _caster.GetProperty(EWCGPropertyType.ARMOR_IGNORE_PER)) / WCGBattleManualDef.TEN_THOUSAND
                //护甲穿透，固定值
                - _caster.GetProperty(EWCGPropertyType.ARMOR_IGNORE);
            long _atk = _caster.attack;
            if (_atk <= 0)
            {
                _atkExtra = WCGBattleManualDef.TEN_THOUSAND;
            }
            else
            {
                // The attack factor is TEN_THOUSAND × 0.99^(armor × 100 / atk). Armor 100 against
                // attack 100 gives about 0.366 × TEN_THOUSAND, and negative armor gives more than
                // TEN_THOUSAND. A non-positive attack skips the curve.
                _atkExtra = DLCommon.toInt(WCGBattleManualDef.TEN_THOUSAND * Mathf.Pow(0.99f, _armor * 100f / _atk));
            }
            //减伤计算,万分比
            long _reducePer1 = _target.GetProperty(EWCGPropertyType.DMG_REDUCE_RATE);
            long _reducePer2 = _target.GetProperty(EWCGPropertyType.PHYS_REDUCE_RATE);
            long _tempReduceValue = _reducePer1 + _reducePer2;
            // Positive reduction totals have diminishing returns, TEN_THOUSAND × r / (TEN_THOUSAND
            // + r), so r equal to TEN_THOUSAND halves damage rather than removing it. Negative
            // totals pass through unchanged and so increase damage.
            if (_tempReduceValue >= 0)
            {
                _reduceExtra = WCGBattleManualDef.TEN_THOUSAND * _tempReduceValue / (WCGBattleManualDef.TEN_THOUSAND + _tempReduceValue);

            }
            else
            {
                //负数代表受到_reducePer的减伤
                _reduceExtra = _tempReduceValue;
            }


            // The flat reduction adds the general value and the physical value.
            _reduceValue = _target.GetProperty(EWCGPropertyType.DMG_REDUCE) + _target.GetProperty(EWCGPropertyType.PHYS_REDUCE);



        }
        else if (_dmgType == EWCGDmgType.MAGIC)
        {
            //是否免疫魔法攻击
            if (_target.BuffMgr.magicImmunityCount > 0)
            {
                return 0;
            }

            long _armor = _target.magic_armor;
            //护甲穿透，万分比
            _armor = _armor * (WCGBattleManualDef.TEN_THOUSAND - _caster.GetProperty(EWCGPropertyType.MAGIC_ARMOR_IGNORE_PER)) / WCGBattleManualDef.TEN_THOUSAND
                                //护甲穿透，固定值
                                - _caster.GetProperty(EWCGPropertyType.MAGIC_ARMOR_IGNORE);
            long _pow = _caster.pow;
            if (_pow <= 0)
            {
                _atkExtra = WCGBattleManualDef.TEN_THOUSAND;
            }
            else
            {
                // Same curve as the physical branch, with pow in place of attack and rounding by
                // Math.Floor.
                _atkExtra = (long)System.Math.Floor(WCGBattleManualDef.TEN_THOUSAND * Mathf.Pow(0.99f, _armor * 100f / _pow));
            }
            //减伤计算,万分比
            long _reducePer1 = _target.GetProperty(EWCGPropertyType.DMG_REDUCE_RATE);
            long _reducePer2 = _target.GetProperty(EWCGPropertyType.MAGIC_REDUCE_RATE);
            long _tempReduceValue = _reducePer1 + _reducePer2;
            if (_tempReduceValue >= 0)
            {
                _reduceExtra = WCGBattleManualDef.TEN_THOUSAND * _tempReduceValue / (WCGBattleManualDef.TEN_THOUSAND + _tempReduceValue);
            }
            else
            {
                //负数代表受到_reducePer的减伤
                _reduceExtra = _tempReduceValue;
            }

            _reduceValue = _target.GetProperty(EWCGPropertyType.DMG_REDUCE) + _target.GetProperty(EWCGPropertyType.MAGIC_REDUCE);
        }
        else if (_dmgType == EWCGDmgType.CHAOS)
        {
            //是否免疫混沌攻击
            if (_target.BuffMgr.immunityChaosCount > 0)
            {
                return 0;
            }
            // Chaos damage ignores armor and reductions and also replaces the table factor with
            // TEN_THOUSAND.
            _atkExtra = WCGBattleManualDef.TEN_THOUSAND;
            //减伤计算,万分比
            _reduceExtra = 0;
            _reduceValue = 0;
            _extraDmgRate = WCGBattleManualDef.TEN_THOUSAND;
        }
        //技能伤害 = (技能效果基础值 * 攻防系数 * (1 - 伤害减免) - 伤害减免固定值) * 额外伤害系数
        long _baseDmg = _value * _atkExtra / WCGBattleManualDef.TEN_THOUSAND * (WCGBattleManualDef.TEN_THOUSAND - _reduceExtra) / WCGBattleManualDef.TEN_THOUSAND;
        // Damage at or below the flat reduction becomes 0 rather than negative. For example, value
        // 1000 with a half attack factor, no rate reduction, flat reduction 100 and a factor of
        // TEN_THOUSAND gives 500, then 400.
        if (_baseDmg <= _reduceValue)
        {
            _baseDmg = 0;
        }
        else
        {
            //技能乘算增伤是万分比的
            _baseDmg = (_baseDmg - _reduceValue) * _extraDmgRate / WCGBattleManualDef.TEN_THOUSAND;
        }
        return _baseDmg;
    }
    /// <summary>
    /// 根据目标类型获取最终目标
    /// 注：caster可能为null
    /// 这里倒技能处理必须注意！！！
    /// </summary>
    /// <param name="_caster"></param>
    /// <param name="_target"></param>
    /// <param name="_type"></param>
    /// <returns></returns>
    public static WCGActorLogic GetTarget(WCGActorLogic _caster, WCGActorLogic _target, EWCGEffectTargetType _type)
    {
        // INS and INS_OWNER read the caster; INS_OWNER dereferences it, so it needs a non-null
        // caster. Unmatched types return null.
        if (_type == EWCGEffectTargetType.INS)
        {
            return _caster;
        }
        else if (_type == EWCGEffectTargetType.TAR)
        {
            return _target;
        }
        else if (_type == EWCGEffectTargetType.INS_OWNER)
        {
            return _caster.Owner;
        }
        else if (_type == EWCGEffectTargetType.TAR_OWNER)
        {
            return _target.Owner;
        }
        return null;
    }
    /// <summary>
    /// Only the x and z values are copied, so height is not carried.
    /// </summary>
    public static Common.Common_FloatVec toFloatVec(this WCGVector vector)
    {
        Common.Common_FloatVec ret = new Common.Common_FloatVec();
        ret.setX(vector.xV);
        ret.setZ(vector.zV);
        return ret;
    }
    /// <summary>
    /// Only x and z are copied into the protocol position.
    /// </summary>
    public static Common.Common_MapPos toMapPos(this DLMapPos vector)
    {
        Common.Common_MapPos ret = new Common.Common_MapPos();
        ret.setX(vector.x);
        ret.setZ(vector.z);
        return ret;
    }
    /// <summary>
    /// ConditionalAttribute removes calls to this method unless UNITY_EDITOR is defined, and
    /// drawing also needs drawDebug.
    /// </summary>
    [System.Diagnostics.ConditionalAttribute("UNITY_EDITOR")]
    public static void OnDrawSkillRange(Vector3 _pos, Vector3 _forward, EWCGEffectRangeType _type, float _width, float _length)
    {
        if(!WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.drawDebug)
        {
            return;
        }
        //配置数据位的单体、任意范围并不需要绘制范围显示，直接返回
        if (_type == EWCGEffectRangeType.SINGLE || _type == EWCGEffectRangeType.ALL || _type == EWCGEffectRangeType.ATK_CIRCLE)
        {
            return;
        }
        GameObject obj = new GameObject(_type.ToString());
        LineRenderer line = obj.gameObject.AddComponent<LineRenderer>();
        line.startWidth = 0.1f;
        line.endWidth = 0.1f;
        List<Vector3> pointList = null;
        switch (_type)
        {
            case EWCGEffectRangeType.CIRCLE:
                pointList = GetCircleDraw(_pos, _length);
                break;
            case EWCGEffectRangeType.RECT:
            case EWCGEffectRangeType.LIMIT_RECT:
                pointList = GetLineDraw(_pos, Quaternion.LookRotation(_forward), _width, _length);
                break;
            case EWCGEffectRangeType.SECTOR:
            case EWCGEffectRangeType.LIMIT_SECTOR:
                // For sectors _width carries the cosine, so Acos turns it back into the angle from
                // forward, in radians.
                pointList = GetSectorDraw(_pos, Quaternion.LookRotation(_forward), _length, Mathf.Acos(_width));
                break;
            default:
                pointList = new List<Vector3>();
                break;
        }

        line.positionCount = pointList.Count;
        int i = 0;
        foreach (Vector3 v3 in pointList)
        {
            line.SetPosition(i++, v3);
        }

        ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() =>
        {
        }), 0.5f);
    }

    [System.Diagnostics.ConditionalAttribute("UNITY_EDITOR")]
    static void HideDrawRange(GameObject _go)
    {
        Object.Destroy(_go);
    }
    /// <summary>
    /// 绘制范围圆形点集
    /// </summary>
    /// <param name="_rangeBeginPos"></param>
    /// <param name="_radius"></param>
    /// <returns></returns>
    static List<Vector3> GetCircleDraw(Vector3 _rangeBeginPos, float _radius)
    {
        List<Vector3> _pointList = new List<Vector3>();
        // The circle is drawn as an octagon: eight points at 45 degree steps, using sqrt(2)/2 ×
        // radius on each axis for the diagonals, plus a repeat of the first point to close the
        // loop.
        float _tempRad = Mathf.Sqrt(2) / 2 * _radius;
        _pointList.Add(new Vector3(_rangeBeginPos.x + _radius, _rangeBeginPos.y, _rangeBeginPos.z));
        _pointList.Add(new Vector3(_rangeBeginPos.x + _tempRad, _rangeBeginPos.y, _rangeBeginPos.z + _tempRad));
        _pointList.Add(new Vector3(_rangeBeginPos.x, _rangeBeginPos.y, _rangeBeginPos.z + _radius));
        _pointList.Add(new Vector3(_rangeBeginPos.x - _tempRad, _rangeBeginPos.y, _rangeBeginPos.z + _tempRad));
        _pointList.Add(new Vector3(_rangeBeginPos.x - _radius, _rangeBeginPos.y, _rangeBeginPos.z));
        _pointList.Add(new Vector3(_rangeBeginPos.x - _tempRad, _rangeBeginPos.y, _rangeBeginPos.z - _tempRad));
        _pointList.Add(new Vector3(_rangeBeginPos.x, _rangeBeginPos.y, _rangeBeginPos.z - _radius));
        _pointList.Add(new Vector3(_rangeBeginPos.x + _tempRad, _rangeBeginPos.y, _rangeBeginPos.z - _tempRad));
        _pointList.Add(new Vector3(_rangeBeginPos.x + _radius, _rangeBeginPos.y, _rangeBeginPos.z));
        return _pointList;
    }

    /// <summary>
    /// 绘制范围线形点集
    /// </summary>
    /// <param name="_startPos"></param>
    /// <param name="_rotation"></param>
    /// <param name="_width"></param>
    /// <param name="_height"></param>
    /// <returns></returns>
    static List<Vector3> GetLineDraw(Vector3 _startPos, Quaternion _rotation, float _width, float _height)
    {
        // The corners sit half the width to each side of _startPos, then _height along the rotated
        // forward. The first corner is repeated to close the outline.
        float farLeft = _width / 2;
        Vector3 farLeftStartPos = _startPos + _rotation * Vector3.left * farLeft;
        Vector3 farRightStartPos = _startPos + _rotation * Vector3.right * farLeft;

        Vector3 endFarLeftPos = farLeftStartPos + _rotation * Vector3.forward * _height;
        Vector3 endFarRightPos = farRightStartPos + _rotation * Vector3.forward * _height;

        List<Vector3> _pointList = new List<Vector3>();
        _pointList.Add(farLeftStartPos);
        _pointList.Add(endFarLeftPos);
        _pointList.Add(endFarRightPos);
        _pointList.Add(farRightStartPos);
        _pointList.Add(farLeftStartPos);
        return _pointList;
    }

    /// <summary>
    /// 绘制范围扇形点集
    /// </summary>
    /// <param name="_startPos"></param>
    /// <param name="_rotation"></param>
    /// <param name="_radius"></param>
    /// <param name="_angle"></param>
    /// <returns></returns>
    static List<Vector3> GetSectorDraw(Vector3 _startPos, Quaternion _rotation, float _radius, float _angle)
    {
        // Edge points lie at _angle on each side of forward and inner points at half that angle.
        // The outline runs from the start out along one edge, across the arc through the tip, and
        // back.
        float inAngleX = _radius * Mathf.Sin(_angle);
        float inAngleZ = _radius * Mathf.Cos(_angle);
        float newAngle = _angle / 2;
        float outAngleX = _radius * Mathf.Sin(newAngle);
        float outAngleZ = _radius * Mathf.Cos(newAngle);

        Vector3 inLeftEndPos = _startPos + _rotation * Vector3.left * inAngleX + _rotation * Vector3.forward * inAngleZ;
        Vector3 outRightEndPos = _startPos + _rotation * Vector3.left * outAngleX + _rotation * Vector3.forward * outAngleZ;

        Vector3 inRightEndPos = _startPos + _rotation * Vector3.right * inAngleX + _rotation * Vector3.forward * inAngleZ;
        Vector3 outLeftEndPos = _startPos + _rotation * Vector3.right * outAngleX + _rotation * Vector3.forward * outAngleZ;
        Vector3 middleEndPos = _startPos + _rotation * Vector3.forward * _radius;

        List<Vector3> _pointList = new List<Vector3>();
        _pointList.Add(_startPos);
        _pointList.Add(inLeftEndPos);
        _pointList.Add(outRightEndPos);
        _pointList.Add(middleEndPos);
        _pointList.Add(outLeftEndPos);
        _pointList.Add(inRightEndPos);
        _pointList.Add(_startPos);
        return _pointList;
    }
}
