/*
 * Simulates, in integer logic time, a bullet that flies out to a fixed point, stops briefly and
 * then flies back to its caster, applying effects to actors it sweeps over. The factory places the
 * target point and calls initCal, which derives the outbound duration that getSpeedByTime uses to
 * map elapsed time to speed. Each logic tick, CheckEnd calls updateBullet to advance the position,
 * tests a rectangle from the last tested position to the new one, and decides whether the bullet
 * ends. TickFrame moves the scene object by the same speed curve in floating point. toByteBuff and
 * fromByteBuff carry the tick state so a restored bullet resumes where it stopped.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGBackForthBullet : WCGBasicBullet
{
    /// <summary>
    /// Scene height where the outbound leg ends; set in _beforeCreateBullet and forced onto the
    /// view end point in TickFrame.
    /// </summary>
    protected float _m_fEndPosY = 0;

    /// <summary>
    /// Targets counted so far; compared with max_target_quantity by _isExceedMaxHittingQuantity.
    /// </summary>
    protected int _m_iHittingCount = 0;

    /// <summary>
    /// Logic time of the last updateBullet call. It starts at the creation time and is restored
    /// from the byte buffer.
    /// </summary>
    private long _m_preTickTime;
    /// <summary>
    /// Time of the last TickFrame move. It is not serialized, and a value of zero or less makes
    /// TickFrame seed it from the current frame.
    /// </summary>
    private long _m_preFrameTime;

    private WCGVector _m_vPrePos = WCGVector.createZero();
    /// <summary>
    /// Start of the next collision sweep. CheckEnd moves it up to _m_vCurPos after each sweep.
    /// </summary>
    private WCGVector _m_vPreCalPos = WCGVector.createZero();
    private WCGVector _m_vCurPos = WCGVector.createZero();

    protected long _m_lSenderRadius;
    /// <summary>
    /// Outbound duration in milliseconds. The return leg takes the same time to reach full speed.
    /// </summary>
    private long _m_lForthTime;
    /// <summary>
    /// Return acceleration, in speed units per second.
    /// </summary>
    private long _m_lAccSpeed;
    /// <summary>
    /// Squared distance to the caster's center within which the returning bullet counts as arrived.
    /// </summary>
    private long _m_lDisableSqrRange;

    /// <summary>
    /// Read by CheckEnd as the stored back state and written to the byte buffer.
    /// </summary>
    private bool _m_bIsBulletBack;

    public WCGBackForthBullet()
    {
    }

    /// <summary>
    /// Needs bulletRef, caster and _m_lSenderRadius to be set first. Example: speed 1000,
    /// bullet_length 500, both radii 0 give forth time (1000 - 0 - 0) * 1000 / 1000 = 1000 ms,
    /// acceleration 1000 * 1000 / 1000 = 1000, and arrival range 1000 * 1000 / 10000 = 100.
    /// </summary>
    private void initCal()
    {
        _m_lForthTime = (2 * _m_sBulletRef.bullet_length - _m_lSenderRadius - _m_sCaster.radius) * 1000 / _m_sBulletRef.speed;
        _m_lAccSpeed = _m_sBulletRef.speed * 1000 / _m_lForthTime;
        _m_lDisableSqrRange = _m_sBulletRef.speed * _m_sBulletRef.speed / 10000;
    }

    /// <summary>
    /// The speed profile runs linearly from full to 0 over forth time, stays at 0 for 100 ms,
    /// climbs linearly back to full over another forth time, then holds at full. With forth time
    /// 1000 and speed 1000: elapsed 500 gives 500, 1050 gives 0, 1600 gives 1000 * 500 / 1000 =
    /// 500, and 2500 gives 1000.
    /// </summary>
    private int getSpeedByTime(long _timeLine)
    {
        long time = _timeLine - _m_lBeginTime;
        if (time <= _m_lForthTime)
        {
            return (int)(_m_sBulletRef.speed * (_m_lForthTime - time) / _m_lForthTime);
        }
        else if (time - _m_lForthTime < 100)
        {
            return 0;
        }
        else if (time - 100 - _m_lForthTime < _m_lForthTime)
        {
            return (int)(_m_lAccSpeed * (time - 100 - _m_lForthTime) / 1000);
        }
        else
        {
            return _m_sBulletRef.speed;
        }
    }

    //更新子弹时间轴，同时判断子弹有没有返回
    private bool updateBullet(long _timeLine)
    {
        //计算子弹速度
        int _preSpeed = getSpeedByTime(_m_preTickTime);
        int _nowSpeed = getSpeedByTime(_timeLine);
        //计算这一帧的子弹移动距离
        //更新子弹位置，判断子弹没有返回
        _m_vPrePos.setValue(_m_vCurPos);
        // Trapezoid rule: the average of the start and end speeds, times the elapsed milliseconds,
        // divided by 1000.
        long _moveDistance = (_nowSpeed + _preSpeed) * (_timeLine - _m_preTickTime) / 1000 / 2;
        // The bullet only counts as returning once the 100 ms pause after the outbound leg is
        // over.
        bool _isBulletBack = _timeLine - _m_lBeginTime > _m_lForthTime + 99 ? true : false;
        if (!_isBulletBack)
        {
            // When outbound time is up, the bullet snaps exactly onto the target point, so integer
            // rounding leaves no gap.
            if (_timeLine >= _m_lBeginTime + _m_lForthTime)
            {
                _m_vCurPos.setValue(_m_sTarget.tarPos);
            }
            else
            {
                _m_vCurPos = _m_vPrePos + (_m_sTarget.tarPos - _m_vPrePos).normalized.mul(WCGFloatValue.makeFromValue(_moveDistance));
            }
        }
        else
        {
            // The return leg aims at the caster's current center every tick, so it follows a
            // caster that moves.
            _m_vCurPos = _m_vPrePos + (_m_sCaster.CenterPos - _m_vPrePos).normalized.mul(WCGFloatValue.makeFromValue(_moveDistance));
        }
        _m_preTickTime = _timeLine;
        return _isBulletBack;
    }

    //子弹是否结束 可以在这计算子鼠标碰撞体，触发技能效果
    public override bool CheckEnd(long _timeLine)
    {
        //更新子弹位置和速度
        bool _isBulletBack = updateBullet(_timeLine);
        bool _isBulletReallyBack = false;

        //检查出去的距离
        if (_timeLine - _m_lBeginTime > _m_lForthTime * 2 + 1000 || (_timeLine - _m_lBeginTime > _m_lForthTime && WCGVector.SqrDistance(_m_vCurPos,_m_sCaster.CenterPos).v <= _m_lDisableSqrRange))
        {
            // The bullet ends either after a timeout of twice the forth time plus 1000 ms, or once
            // the outbound time has passed and it lies within the arrival range of the caster's
            // center.
            _isBulletReallyBack = true;
        }

        //触发子弹伤害区域
        if (_m_sBulletRef.range_effect_list.Count > 0 && !_isExceedMaxHittingQuantity())
        {
            // The sweep covers the segment from the last tested position to the current one.
            WCGVector _vMove = _m_vCurPos - _m_vPreCalPos;
            WCGFloatValue _fDistance = WCGVector.Distance(_vMove);
            // A sweep runs when the bullet has ended its return, when the stored back state
            // differs from this tick's, or when it moved at least one unit since the last sweep.
            if (_isBulletReallyBack || _m_bIsBulletBack != _isBulletBack || (_m_bIsBulletBack == _isBulletBack && _fDistance.iV > 0))
            {
                // A pooled list; the finally block returns it on every exit path, including the
                // early returns inside the loop.
                List<WCGActorLogic> _sList = _m_sCaster.BelongTeam.BattleMgr.popNewActorList();

                WCGFloatValue _width = WCGFloatValue.makeFromValue(_m_sBulletRef.width);
                WCGVector _offsetVector = _vMove.div(2);
                // Midpoint of the swept segment, used as the center of the broad area query.
                WCGVector _centerPos = _m_vPreCalPos.add(_offsetVector.ToMapPos());
                try
                {
                    {
                        var _aroundActorList = _m_sCaster.BelongTeam.BattleMgr.popNewActorList();
                        // The query radius is half the segment length plus half the width, plus a
                        // margin of 4. For example, a distance of 300 and a width of 100 give 200
                        // + 4 = 204.
                        _m_sCaster.BelongTeam.BattleMgr.areaMgr.getActorList(new DLMapPos(_centerPos), _fDistance.add(_width).div(2).iV + 4, _aroundActorList);
                        // Narrows the candidates to the rectangle of the given width that lies
                        // along the segment.
                        WCGBattleCommon.GetRectActorList(_aroundActorList, _m_vPreCalPos, _m_vCurPos, WCGVector.Normalize(_vMove), _width, _sList);
                        _m_sCaster.BelongTeam.BattleMgr.pushBackActorList(_aroundActorList);
                    }
                    if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
                    {
                        StringLog.AddLog(_timeLine, string.Format("子弹效果  释放者 id:{0} sid{1},目标位置:{2} 目标数量:{3}, 子弹id:{4}", _m_sCaster.ActorRef.id, _m_sCaster.Sid, _m_sTarget.tarPos, _sList.Count, _m_sBulletRef.id));
                    }

                    //更新矩形伤害判定的位置
                    _m_vPreCalPos.setValue(_m_vCurPos);
                    // The sweep start has already moved to the current position, so the next sweep
                    // begins where this one ended and consecutive sweeps leave no gap.
                    for (int i = 0; i < _sList.Count; i++)
                    {
                        // Targets that cannot be selected, are dead, or fail the bullet's target
                        // condition are neither affected nor counted.
                        if (_sList[i].CannotSelect() ||
                            _sList[i].IsDeath() ||
                            !WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_m_sCaster, _sList[i], _m_sBulletRef.check_tar_enable_condition, true, _timeLine))
                        {
                            continue;
                        }

                        //中了尽快触发，让能量更新
                        if (!_isExceedMaxHittingQuantity())
                        {
                            // The range effects are applied directly on the hit, without waiting
                            // for the bullet to end.
                            EffectCommand.directDealEffectList(_m_sCaster, new WCGAITarAllInfoInstance(_sList[i]), _m_sBulletRef.range_effect_list, 0, _timeLine);
                        }

                        //结束条件是撞击
                        if (_m_sBulletRef.end_condition != null && _m_sBulletRef.end_condition != null && _m_sBulletRef.end_condition.hasCondition() && WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_m_sCaster, _sList[i], _m_sBulletRef.end_condition,false,_timeLine))
                        {
                            // When an end condition is configured and this target satisfies it,
                            // the active effects go to this target and the bullet ends at once.
                            _triggerEffect(new WCGAITarInfoInstance(_sList[i]), _timeLine);
                            WCGCommonActionMonoTask.dealAction(_dealEndSfx);
                            return true;
                        }
                        else
                        {
                            // Example with max_target_quantity 3: the third counted hit brings the
                            // count to 3. If max_hit_end is set, the bullet ends here, and it
                            // triggers its active effects on that target only when max_hit_trigger
                            // is also set.
                            _m_iHittingCount++;
                            //撞击次数达到最大
                            if (bulletRef.max_hit_end && _isExceedMaxHittingQuantity())
                            {
                                if (bulletRef.max_hit_trigger)
                                {
                                    _triggerEffect(new WCGAITarInfoInstance(_sList[i]), _timeLine);
                                }
                                WCGCommonActionMonoTask.dealAction(_dealEndSfx);
                                return true;
                            }
                        }
                    }
                }
                finally
                {
                    _m_sCaster.BelongTeam.BattleMgr.pushBackActorList(_sList);
                }
            }
        }

        //一端的子弹判定
        if (_isBulletReallyBack)
        {
            // The active effects land on the target point at the end of the outbound leg, not on
            // the caster.
            _triggerEffect(_m_sTarget, _timeLine);
            WCGCommonActionMonoTask.dealAction(_dealEndSfx);
            return true;
        }

        return false;
    }

    protected bool _isExceedMaxHittingQuantity()
    {
        // A maximum of zero or less means no limit.
        return _m_sBulletRef.max_target_quantity > 0 && _m_iHittingCount >= _m_sBulletRef.max_target_quantity ? true : false;
    }

    /// <summary>
    /// View-only motion. It follows the same speed curve in floating point, and the result never
    /// feeds back into the logic position.
    /// </summary>
    public override void TickFrame(double _frameTime)
    {
        if (_m_gBulletRootObj == null)
        {
            return;
        }

        long _fFrameTime = (long)_frameTime;
        if (_m_preFrameTime <= 0)
        {
            _m_preFrameTime = _fFrameTime;
        }

        int _preSpeed = getSpeedByTime(_m_preFrameTime);
        int _nowSpeed = getSpeedByTime(_fFrameTime);
        // Covers the pause, and any time the curve gives zero, by leaving the object in place.
        // _m_preFrameTime also stays unchanged while this happens.
        if (_nowSpeed == 0)
        {
            return;
        }
        // Logic distance divided by 100 to get scene units.
        double _moveDistance = ((double)_nowSpeed + (double)_preSpeed) * (double)(_fFrameTime - _m_preFrameTime) / 1000 / 2;
        // No 100 ms margin is needed here: pause frames have already returned above.
        bool _isBulletBack = _frameTime - _m_lBeginTime > _m_lForthTime ? true : false;
        Vector3 _endPos;
        Vector3 _curPos = _m_gBulletRootObj.transform.position;
        if (!_isBulletBack)
        {
            _endPos = _m_sTarget.tarViewPos + calcCurrentHitOffset();
            // The outbound end height comes from _beforeCreateBullet instead of the target's own
            // height.
            _endPos.y = _m_fEndPosY;
        }
        else
        {
            _endPos = _m_sCaster.ViewPos;
        }
        _curPos = (_endPos - _curPos).normalized * (float)(_moveDistance / 100.0f) + _curPos;
        setBulletPos(_curPos, _endPos);

        _m_preFrameTime = _fFrameTime;
    }

    protected override byte[] toByteBuff()
    {
        // 37 bytes: three vectors stored as two ints each (24), the hit count (4), the tick time
        // (8) and the back flag (1). The write order must match fromByteBuff.
        var _buf = PelneVia.ALProtocolBuf.allocate(8 + 8 + 8 + 4 + 8 + 1);
        _buf.putInt(_m_vPrePos.x.v);
        _buf.putInt(_m_vPrePos.z.v);
        _buf.putInt(_m_vPreCalPos.x.v);
        _buf.putInt(_m_vPreCalPos.z.v);
        _buf.putInt(_m_vCurPos.x.v);
        _buf.putInt(_m_vCurPos.z.v);
        _buf.putInt(_m_iHittingCount);
        _buf.putLong(_m_preTickTime);
        _buf.put(_m_bIsBulletBack ? (byte)1 : (byte)0);
        return _buf.getBuf();
    }

    protected override void fromByteBuff(byte[] _buff)
    {
        PelneVia.ALProtocolBuf _buf = new PelneVia.ALProtocolBuf(_buff);
        _m_vPrePos = new WCGVector(WCGFloatValue.makeFromValue(_buf.getInt()), WCGFloatValue.makeFromValue(_buf.getInt()));
        _m_vPreCalPos = new WCGVector(WCGFloatValue.makeFromValue(_buf.getInt()), WCGFloatValue.makeFromValue(_buf.getInt()));
        _m_vCurPos = new WCGVector(WCGFloatValue.makeFromValue(_buf.getInt()), WCGFloatValue.makeFromValue(_buf.getInt()));
        _m_iHittingCount = _buf.getInt();
        _m_preTickTime = _buf.getLong();
        _m_bIsBulletBack = _buf.get() == 0 ? false : true;
        // The sender and caster are set by fromBulletInfo before this call. They are needed here
        // to rebuild the radius and the derived timing, which are not serialized.
        _m_lSenderRadius = _m_lActorSender == null ? 0 : _m_lActorSender.radius;
        initCal();
    }

    public static WCGBackForthBullet CreateBackForthBullet(LANRARIABulletRefObj bulletRef, WCGActorLogic _caster, _AWCGAIBasicTarInfo _target, DLMapPos _bulletCreatePos, WCGActorLogic _sender, long _timeline)
    {
        // Builds the bullet in logic space only; the caller queues the view separately.
        WCGBackForthBullet _parabola = new WCGBackForthBullet();
        _parabola._m_sCaster = _caster;
        DLMapPos _direct = _target.tarPos - _bulletCreatePos;
        // When the target sits on the creation point, the direction falls back to the sender's
        // forward, or the caster's when there is no sender.
        if (_direct.x == 0 && _direct.z == 0)
        {
            _direct = _sender == null ? _caster.Forward : _sender.Forward;
        }
        // The target becomes a fixed point at bullet_length along the direction, so the bullet
        // flies exactly that far whatever the original target was.
        _parabola._m_sTarget = new WCGAITarInfoPos(_direct.normalized.mul(WCGFloatValue.makeFromValue(bulletRef.bullet_length)).add(_bulletCreatePos));
        _parabola._m_sBulletRef = bulletRef;
        _parabola._m_vBeginPos.set(_bulletCreatePos);
        _parabola._m_vPrePos.setValue(_bulletCreatePos);
        _parabola._m_vPreCalPos.setValue(_bulletCreatePos);
        _parabola._m_vCurPos.setValue(_bulletCreatePos);
        _parabola._m_lActorSender = _sender;
        _parabola._m_lSenderRadius = _sender == null ? 0 : _sender.radius;
        _parabola._m_lBeginTime = _timeline;
        _parabola._m_iHittingCount = 0;
        _parabola._m_preTickTime = _timeline;
        _parabola._m_preFrameTime = _timeline;
        // Runs last because it reads bulletRef, the caster and the sender radius set above.
        _parabola.initCal();
        return _parabola;
    }

    protected override void _beforeCreateBullet()
    {
        if (_m_lActorSender != null)
        {
            _m_vViewBeginPos = _m_lActorSender.ViewPos + calcCurrentSendBulletOffset();
        }
        else
        {
            // Without a sender, the view start comes from the logic begin position on the battle
            // map.
            _m_vViewBeginPos = _m_vBeginPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map) + calcCurrentSendBulletOffset();
        }
        _m_vViewEndPos = _m_sTarget.tarViewPos + calcCurrentHitOffset();

        Vector3 _length = _m_vViewEndPos - _m_vViewBeginPos;
        _length.y = 0;
        // Scales the begin-to-end height change by how far bullet_length reaches along the
        // horizontal span. Example: begin y 1, end y 3, horizontal span 5, bullet_length 500 give
        // 1 + 500 / 5 * 2 / 100 = 3.
        _m_fEndPosY = _m_vViewBeginPos.y + _m_sBulletRef.bullet_length / _length.magnitude * (_m_vViewEndPos.y - _m_vViewBeginPos.y) / 100;
        // The range is checked in hundredths. A height outside it falls back to the start height,
        // giving a level flight.
        if (!WCGPointInfo.g_REnableHeightRng.inRange((int)(_m_fEndPosY * 100)))
        {
            _m_fEndPosY = _m_vViewBeginPos.y;
        }
    }
}
