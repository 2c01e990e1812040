/*
 * Simulates a bullet that flies straight from the launch point to the given target, with logic and
 * visuals handled apart. CheckEnd advances the logic position from elapsed time and sweeps a
 * rectangle between the last evaluated position and the new one. It applies range effects to the
 * actors found there and ends on an end condition, a hit cap or arrival. TickFrame interpolates
 * the visual object between view positions set up in _beforeCreateBullet. Swept positions and the
 * hit count are carried through toByteBuff/fromByteBuff.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PelneVia;
using LitJson;

public class WCGLineBullet : WCGBasicBullet
{
    /// <summary>
    /// View-space end height, computed in _beforeCreateBullet and imposed on the destination in
    /// TickFrame.
    /// </summary>
    protected float _m_fEndPosY;
    /// <summary>
    /// Actors counted toward max_target_quantity; grows for each selectable actor that did not end
    /// the bullet.
    /// </summary>
    protected int _m_iHittingCount;
    /// <summary>
    /// Sender radius added to travelled distance in every test; zero without a sender.
    /// </summary>
    protected long _m_lSenderRadius;
    // 上一帧的位置
    private WCGVector _m_vPrePos = WCGVector.createZero();
    /// <summary>
    /// Where the next sweep starts; updated only when actors are gathered, so short moves add up
    /// across calls.
    /// </summary>
    private WCGVector _m_vPreCalPos = WCGVector.createZero();
    /// <summary>
    /// Logic position after the latest CheckEnd.
    /// </summary>
    private WCGVector _m_vCurPos = WCGVector.createZero();

    #region BasicFuncPart
    public WCGLineBullet()
    {

    }

    /// <summary>
    /// Returns true when the bullet is done; each true exit queues _dealEndSfx. Travelled distance
    /// is speed times elapsed timeline over 1000.
    /// </summary>
    public override bool CheckEnd(long _timeLine)
    {
        long iMoveDis = _m_sBulletRef.speed * (_timeLine - _m_lBeginTime) / 1000;
        WCGFloatValue fTotalLen = DLMapPos.Distance(_m_sTarget.tarPos, _m_vBeginPos);
		_m_vPrePos.setValue(_m_vCurPos);
        // Fraction passed to Percent is (senderRadius + travelled) / total length with no /100
        // step; e.g. radius 0, travelled 300, length 1200 gives 0.25.
        _m_vCurPos = WCGVector.Percent(_m_vBeginPos, _m_sTarget.tarPos, WCGFloatValue.makeFromValue(_m_lSenderRadius + iMoveDis).div(fTotalLen));

        bool bIsHitting = false;
        // Arrival when travelled distance plus both radii reaches the begin-to-target length.
        if (_m_lSenderRadius + iMoveDis + _m_sTarget.radius >= fTotalLen.v)
        {
            bIsHitting = true;
        }

        // No sweep without range effects or once the cap is reached; arrival is still checked
        // below.
        if (_m_sBulletRef.range_effect_list.Count > 0 && !_isExceedMaxHittingQuantity())
        {
            WCGVector vHittingDir = _m_vCurPos - _m_vPreCalPos;
            WCGFloatValue fHittingLen = WCGVector.Distance(vHittingDir);

            //如果被击中或者移动超过1m则计算选取的人物列表
            if (bIsHitting || fHittingLen.iV > 1)
            {
                // Pooled list returned in finally on every exit path, including returns inside the
                // loop.
                List<WCGActorLogic> lActorList = _m_sCaster.BelongTeam.BattleMgr.popNewActorList();

                WCGFloatValue fRectWidth = WCGFloatValue.makeFromValue(_m_sBulletRef.width);
                WCGVector vOffsetPos = _m_vCurPos.sub(_m_vPreCalPos).div(2);
                WCGVector vOriPos = _m_vPreCalPos.add(vOffsetPos.ToMapPos());

                try
                {
                    #region AreaMgrPopList
                    List<WCGActorLogic> areaMgrList = _m_sCaster.BelongTeam.BattleMgr.popNewActorList();
                    // Coarse query around the sweep midpoint, radius half of (sweep length +
                    // width) plus 4; e.g. 20 and 4 give 12 + 4 = 16.
                    _m_sCaster.BelongTeam.BattleMgr.areaMgr.getActorList(new DLMapPos(vOriPos),
                        fHittingLen.add(fRectWidth).div(2).iV + 4, areaMgrList);
                    #endregion
                    // Keeps only actors inside the rectangle of the given width from sweep start
                    // to current position.
                    WCGBattleCommon.GetRectActorList(areaMgrList, _m_vPreCalPos, _m_vCurPos,
                        WCGVector.Normalize(vHittingDir), fRectWidth, lActorList);

                    #region AreaMgrList
                    // The coarse list is returned to the pool as soon as filtering is done.
                    _m_sCaster.BelongTeam.BattleMgr.pushBackActorList(areaMgrList);
                    areaMgrList = null;
                    #endregion

                    if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.drawDebug)
                    {
                    }

                    if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
                    {
                        StringLog.AddLog(_timeLine, string.Format("子弹效果  释放者 id:{0} sid{1},目标位置:{2} 目标数量:{3}, 子弹id:{4}", _m_sCaster.ActorRef.id,
                                _m_sCaster.Sid, _m_sTarget.tarPos.ToString(), lActorList.Count, _m_sBulletRef.id));
                    }
                    // Advancing the sweep start before the loop keeps later calls from rescanning
                    // this stretch.
                    _m_vPreCalPos.setValue(_m_vCurPos);

                    #region Dealing Logic
                    for (int i = 0; i < lActorList.Count; ++i)
                    {
                        // Skipped actors are not counted toward the cap.
                        if (lActorList[i].CannotSelect() || lActorList[i].IsDeath() ||
                            !WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_m_sCaster, lActorList[i], _m_sBulletRef.check_tar_enable_condition, true, _timeLine))
                        {
                            continue;
                        }
                        // Once capped, effects stop but the loop still checks end conditions and
                        // counts.
                        if (!_isExceedMaxHittingQuantity())
                            EffectCommand.directDealEffectList(_m_sCaster, new WCGAITarAllInfoInstance(lActorList[i]), _m_sBulletRef.range_effect_list, 0, _timeLine);

                        // An actor meeting the end condition receives the trigger effect and ends
                        // the bullet.
                        if (_m_sBulletRef.end_condition != null && _m_sBulletRef.end_condition.hasCondition() &&
                            WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_m_sCaster, lActorList[i], _m_sBulletRef.end_condition, false, _timeLine))
                        {
                            _triggerEffect(new WCGAITarInfoInstance(lActorList[i]), _timeLine);
                            WCGCommonActionMonoTask.dealAction(_dealEndSfx);
                            return true;
                        }
                        else
                        {
                            _m_iHittingCount += 1;
                            // With max_hit_end, the hit that reaches the cap ends the bullet;
                            // max_hit_trigger chooses whether that actor gets the trigger effect.
                            if (bulletRef.max_hit_end && _isExceedMaxHittingQuantity())
                            {
                                if (bulletRef.max_hit_trigger)
                                    _triggerEffect(new WCGAITarInfoInstance(lActorList[i]), _timeLine);
                                WCGCommonActionMonoTask.dealAction(_dealEndSfx);
                                return true;
                            }
                        }
                    } // end for

                    #endregion
                }
                finally
                {
                    #region HittingPop

                    _m_sCaster.BelongTeam.BattleMgr.pushBackActorList(lActorList);
                    #endregion
                }
            } // end if 
        } // end calculate area list
        // 走完了设定的子弹长度
        if (bIsHitting)
        {
            // Arrival triggers the effect on the original target info.
            _triggerEffect(_m_sTarget, _timeLine);
            WCGCommonActionMonoTask.dealAction(_dealEndSfx);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Zero or negative max_target_quantity disables the cap; cap 1 is reached after one counted
    /// actor.
    /// </summary>
    protected bool _isExceedMaxHittingQuantity()
    {
        return _m_sBulletRef.max_target_quantity > 0 &&
                _m_iHittingCount >= _m_sBulletRef.max_target_quantity;
    }

    /// <summary>
    /// Drives only the visual, from elapsed time; does nothing until the root object exists.
    /// </summary>
    public override void TickFrame(double _frameTime)
    {
        //播放子弹的Tick
        if (_m_gBulletRootObj == null)
        {
            return;
        }

        //参考视图的位置
        float iloadBulletLength = ((float)((_m_sBulletRef.speed * (_frameTime - _m_lBeginTime)) / 1000));
        // View distance; logic distance is divided by 100 to compare with it, and the finish test
        // scales it by 100.
        float fLength = Vector3.Distance(_m_sTarget.tarViewPos, _m_vViewBeginPos);
        Vector3 vDestinationPos = _m_sTarget.tarViewPos + calcCurrentHitOffset();
        vDestinationPos.y = _m_fEndPosY;

        //直接插值计算出位置
        Vector3 position = Vector3.Lerp(_m_vViewBeginPos, vDestinationPos, (float)((_m_lSenderRadius + iloadBulletLength) / 100) / fLength);

        //设置子弹位置，在设置的时候顺带计算了一下方向
        setBulletPos(position, vDestinationPos);

        //If the bullet is hit the target ,delete these handle
        if (_m_lSenderRadius + iloadBulletLength + _m_sTarget.radius >= fLength * 100)
        {
            // Visual end only; CheckEnd decides the logic end.
            _dealEndSfx();
        }
    }
    #endregion

    #region BullLogic
    /// <summary>
    /// 28 bytes: x/z pairs of previous, sweep-start and current positions, then the hit count;
    /// fromByteBuff reads the same order.
    /// </summary>
    protected override byte[] toByteBuff()
    {
        var buff = ALProtocolBuf.allocate(7 * 4);
        buff.putInt(_m_vPrePos.x.v);
        buff.putInt(_m_vPrePos.z.v);
        buff.putInt(_m_vPreCalPos.x.v);
        buff.putInt(_m_vPreCalPos.z.v);
        buff.putInt(_m_vCurPos.x.v);
        buff.putInt(_m_vCurPos.z.v);
        buff.putInt(_m_iHittingCount);
        return buff.getBuf();
    }

    protected override void fromByteBuff(byte[] _buff)
    {
        ALProtocolBuf buff = new ALProtocolBuf(_buff);
        _m_vPrePos = new WCGVector(WCGFloatValue.makeFromValue(buff.getInt()), WCGFloatValue.makeFromValue(buff.getInt()));
        _m_vPreCalPos = new WCGVector(WCGFloatValue.makeFromValue(buff.getInt()), WCGFloatValue.makeFromValue(buff.getInt()));
        _m_vCurPos = new WCGVector(WCGFloatValue.makeFromValue(buff.getInt()), WCGFloatValue.makeFromValue(buff.getInt()));
        _m_iHittingCount = buff.getInt();
        // Sender radius is rebuilt from the sender reference rather than read from the buffer.
        _m_lSenderRadius = _m_lActorSender == null ? 0 : _m_lActorSender.radius;
    }

    public static WCGLineBullet CreateLineBullet(LANRARIABulletRefObj bulletRef,
                                                    WCGActorLogic _caster,
                                                    _AWCGAIBasicTarInfo _target,
                                                    DLMapPos _bulletCreatePos,
                                                    WCGActorLogic _sender,
                                                    long _timeline)
    {
        WCGLineBullet ret = new WCGLineBullet();
        ret._m_sCaster = _caster;
        // The target is kept as given, so the flight ends at the target's position rather than
        // after a fixed length.
        ret._m_sTarget = _target;
        ret._m_sBulletRef = bulletRef;


        ret._m_vBeginPos.set(_bulletCreatePos);
        // All tracked positions start at launch so the first sweep begins there.
        ret._m_vPrePos.setValue(_bulletCreatePos);
        ret._m_vPreCalPos.setValue(_bulletCreatePos);
        ret._m_vCurPos.setValue(_bulletCreatePos);


        ret._m_lActorSender = _sender;
        ret._m_lSenderRadius = _sender == null ? 0 : _sender.radius;
        ret._m_lBeginTime = _timeline;
        ret._m_iHittingCount = 0;

        return ret;
    }
    #endregion

    #region BulletView
    protected override void _beforeCreateBullet()
    {
        if (_m_lActorSender != null)
        {
            // View start from the sender's view position, or from the mapped logic start when
            // there is no sender, plus the send offset.
            _m_vViewBeginPos = _m_lActorSender.ViewPos + calcCurrentSendBulletOffset();
        }
        else
        {
            _m_vViewBeginPos = _m_vBeginPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map) + calcCurrentSendBulletOffset();
        }

        _m_vViewEndPos = _m_sTarget.tarViewPos + calcCurrentHitOffset();

        //直接计算当前是直线还是曲线运动
        Vector3 vAxzBulletVec = _m_vViewEndPos - _m_vViewBeginPos;
        vAxzBulletVec.y = 0;
        // Extends the start-to-target height slope to bullet_length; horizontal 4, height gain 2,
        // bullet_length 800 adds 800/4*2/100 = 4.
        _m_fEndPosY = _m_vViewBeginPos.y + ((_m_sBulletRef.bullet_length / vAxzBulletVec.magnitude) * (_m_vViewEndPos.y - _m_vViewBeginPos.y) / 100f);
        // Out-of-range end heights, tested at ×100, fall back to the start height.
        if (!WCGPointInfo.g_REnableHeightRng.inRange((int)(_m_fEndPosY * 100f)))
        {
            _m_fEndPosY = _m_vViewBeginPos.y;
        }
    }
    #endregion

}
