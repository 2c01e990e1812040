/*
 * Runs a list of effect ids cast by one actor at a target. For each effect it plays visual effects
 * at a position chosen by the effect's range_pos, gathers the actors in range, sorts and filters
 * them, and passes them to the effect dealer. Instances come from the battle manager's
 * effectComCache. dealEffectList either runs one at once through directDealEffectList, which
 * returns it to the cache in a finally block, or fills one with a later start time and queues it
 * with AddCommand. A queued command takes references on the caster and the target instance in New,
 * then releases them and returns itself to the cache in Delete. toByteBuff and the byte-array
 * setInfo share one wire format.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using UnityEngine;

public class EffectCommand : _ABasicCommand
{
    WCGActorLogic _m_sActor;
    /// <summary>
    /// Holds the list passed to setInfo by reference, so later changes to the caller's list are
    /// seen when Do runs.
    /// </summary>
    List<long> _m_lEffectList;
    _AWCGAIBasicTarInfo _m_aTarget;
    /// <summary>
    /// Filled from a WCGEffectVariableCache item in the first setInfo and from the buffer in the
    /// other. reset and discard push it back into that cache.
    /// </summary>
    WCGEffectVariableInfo _m_viVariableInfo;
    //当前位置
    DLMapPos _m_vPos;
    /// <summary>
    /// The caster's view position at setInfo time. Its y is taken from the map height when it comes
    /// in as 0.
    /// </summary>
    Vector3 _m_vViewPos;
    //目标位置
    DLMapPos _m_vTargetPos;
    Vector3 _m_vTargetViewPos;

    /// <summary>
    /// The start time is 0 here. setInfo supplies the real start time and all fields before the
    /// command is used.
    /// </summary>
    public EffectCommand() : base(0)
    {
        _m_sActor = null;
        _m_lEffectList = null;
        _m_vPos = new DLMapPos();
        _m_vViewPos = Vector3.zero;
        _m_aTarget = null;
        _m_vTargetPos = new DLMapPos();
        _m_vTargetViewPos = Vector3.zero;
    }

    public override EWCGCommandType CommandType
    {
        get { return EWCGCommandType.EFFECT; }
    }

    /// <summary>
    /// Same as the overload below with no variable info.
    /// </summary>
    public static void dealEffectList(WCGActorLogic _caster, _AWCGAIBasicTarInfo _target, List<long> _effectList, long _delayTimeMS, int _deep, long _timeline)
    {
        dealEffectList(_caster, _target, _effectList, null, _delayTimeMS, _deep, _timeline);
    }

    /// <summary>
    /// Does nothing for a null caster or a null or empty list. A delay of 0 or less runs the
    /// effects now. Otherwise the command starts at timeline plus delay: for example, timeline 5000
    /// and delay 300 give a start time of 5300, queued at 5000.
    /// </summary>
    public static void dealEffectList(WCGActorLogic _caster, _AWCGAIBasicTarInfo _target, List<long> _effectList, WCGEffectVariableInfo _variableInfo, long _delayTimeMS, int _deep, long _timeline)
    {
        if (null == _caster || _effectList == null || _effectList.Count <= 0) return;
        if (_delayTimeMS <= 0)
        {
            directDealEffectList(_caster, _target, _effectList, _variableInfo, _deep, _timeline);
        }
        else
        {
            // This pooled instance is not returned here. Delete pushes it back to the cache.
            EffectCommand ec = _caster.BelongTeam.BattleMgr.cacheMgr.effectComCache.popItem();
            ec.setInfo(_caster, _target, _effectList, _variableInfo, _timeline + _delayTimeMS);
            _caster.BelongTeam.BattleMgr.AddCommand(ec, _timeline);
        }
    }

    public static void directDealEffectList(WCGActorLogic _caster, _AWCGAIBasicTarInfo _target, List<long> _effectList, int _deep, long _timeline)
    {
        directDealEffectList(_caster, _target, _effectList, null, _deep, _timeline);
    }

    /// <summary>
    /// Runs synchronously, passing _deep through to Do.
    /// </summary>
    public static void directDealEffectList(WCGActorLogic _caster, _AWCGAIBasicTarInfo _target, List<long> _effectList, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        if (null == _caster || _effectList == null || _effectList.Count <= 0) return;
        EffectCommand ec = _caster.BelongTeam.BattleMgr.cacheMgr.effectComCache.popItem();
        try
        {
            ec.setInfo(_caster, _target, _effectList, _variableInfo, _timeline);
            ec.Do(_caster.BelongTeam.BattleMgr, _deep, _timeline);
        }
        finally
        {
            // The finally block returns the pooled instance even when setInfo or Do throws.
            _caster.BelongTeam.BattleMgr.cacheMgr.effectComCache.pushBackCacheItem(ec);
        }
    }

    /// <summary>
    /// Zeroes the existing position objects with set. discard instead replaces them with new
    /// DLMapPos objects. Both give the variable info back to its cache.
    /// </summary>
    public void reset()
    {
        _resetTimeLine(0);
        _m_sActor = null;
        _m_lEffectList = null;
        _m_vPos.set(0, 0);
        _m_vViewPos = Vector3.zero;
        _m_aTarget = null;
        _m_vTargetPos.set(0, 0);
        _m_vTargetViewPos = Vector3.zero;
        if (_m_viVariableInfo != null)
        {
            WCGSingleton<WCGEffectVariableCache>.instance.pushBackCacheItem(_m_viVariableInfo);
            _m_viVariableInfo = null;
        }
    }

    public void discard()
    {
        _resetTimeLine(0);
        _m_sActor = null;
        _m_lEffectList = null;
        _m_vPos = new DLMapPos();
        _m_vViewPos = Vector3.zero;
        _m_aTarget = null;
        _m_vTargetPos = new DLMapPos();
        _m_vTargetViewPos = Vector3.zero;
        if (_m_viVariableInfo != null)
        {
            WCGSingleton<WCGEffectVariableCache>.instance.pushBackCacheItem(_m_viVariableInfo);
            _m_viVariableInfo = null;
        }
    }

    /// <summary>
    /// Writes the caster's centre and the target position into this command's own DLMapPos objects
    /// through set, rather than keeping the caster's objects.
    /// </summary>
    public void setInfo(
        WCGActorLogic _caster,
        _AWCGAIBasicTarInfo _target,
        List<long> _effectList,
        WCGEffectVariableInfo _variableInfo,
        long _startTimeMS)
    {
        _resetTimeLine(_startTimeMS);
        _m_sActor = _caster;
        _m_lEffectList = _effectList;
        _m_vPos.set(_caster.CenterPos);
        _m_vViewPos = _caster.ViewPos;
        // When the view height is 0 and the map can be reached, y is taken from getPointHeight at
        // the truncated x and z, divided by 100. For example, a height of 250 gives y = 2.5.
        if (_m_vViewPos.y == 0 && _m_sActor != null && _m_sActor.BelongTeam != null && _m_sActor.BelongTeam.BattleMgr != null && _m_sActor.BelongTeam.BattleMgr.Map != null)
        {
            _m_vViewPos.y = _m_sActor.BelongTeam.BattleMgr.Map.getPointHeight((int)_caster.ViewPos.x, (int)_caster.ViewPos.z) / 100f;
        }
        _m_aTarget = _target;
        _m_vTargetPos.set(_target.tarPos);
        _m_vTargetViewPos = _target.tarViewPos;
        // Borrows a new variable info and copies the caller's into it, so this command owns what
        // reset and discard push back.
        _m_viVariableInfo = WCGSingleton<WCGEffectVariableCache>.instance.popItem();
        _m_viVariableInfo.setInfo(_variableInfo);
    }

    /// <summary>
    /// Reads the fields in the order toByteBuff writes them: caster sid, short count and 8-byte
    /// ids, target block, caster x and z, target x and z, then variable info. The caster is looked
    /// up by sid.
    /// </summary>
    public void setInfo(
        WCGBattleMgr _mgr,
        long _startTimeMS,
        byte[] _buff)
    {
        _resetTimeLine(_startTimeMS);
        ALProtocolBuf buf = new ALProtocolBuf(_buff);
        _m_sActor = _mgr.GetActor(buf.getLong());
        System.Collections.Generic.List<long> EffectList = new System.Collections.Generic.List<long>();
        int count = buf.getShort();
        for (int i = 0; i < count; ++i)
        {
            EffectList.Add(buf.getLong());
        }
        _m_lEffectList = EffectList;
        // The target comes from a length-prefixed block, sized in toByteBuff as 4 plus its length.
        _m_aTarget = _AWCGAIBasicTarInfo.readTarInfo(_mgr, buf.getByteBuffer());
        DLMapPos bpos = new DLMapPos(buf.getInt(), buf.getInt());
        DLMapPos tpos = new DLMapPos(buf.getInt(), buf.getInt());
        _m_vPos.set(bpos);
        _m_vTargetPos.set(tpos);
        // Both view positions are rebuilt from map positions with y set to 0. Only the target's y
        // is then filled from the map height divided by 100, so the caster's view y stays 0.
        _m_vViewPos = _m_vPos.ToVector3(0);
        _m_vTargetViewPos = _m_vTargetPos.ToVector3(0);
        _m_vTargetViewPos.y = _mgr.Map.getPointHeight(_m_vTargetPos) / 100f;
        _m_viVariableInfo = WCGEffectVariableInfo.fromBuffer(buf);
    }

    /// <summary>
    /// The references taken here on the caster and the target instance, if any, are released as the
    /// same pair in Delete.
    /// </summary>
    public override void New()
    {
        _m_sActor.AddReference();
        if (_m_aTarget.tarInstance != null)
        {
            _m_aTarget.tarInstance.AddReference();
        }
    }

    public override void Delete()
    {
        _m_sActor.DelReference();
        if (_m_aTarget.tarInstance != null)
        {
            _m_aTarget.tarInstance.DelReference();
        }
        // After the references are released, the instance goes back to the cache and must not be
        // used again.
        _m_sActor.BelongTeam.BattleMgr.cacheMgr.effectComCache.pushBackCacheItem(this);
    }

    /// <summary>
    /// A queued run starts at depth 0.
    /// </summary>
    public override void Do(WCGBattleMgr _mgr, long _timeLine)
    {
        Do(_mgr, 0, _timeLine);
    }


    public void Do(WCGBattleMgr _mgr, int _deep, long _timeLine)
    {
        // A null list means there is nothing to run. An empty list makes the loop do nothing.
        if (_m_lEffectList == null) return;

        LANRARIAEffectRefObj effectinfo = null;
        for (int i = 0; i < _m_lEffectList.Count; ++i)
        {
            // Effect ids with no reference data are skipped.
            effectinfo = WCGSingleton<WCGRefCoreMgr>.instance.effectMap.getRef(_m_lEffectList[i]);
            if (null == effectinfo) continue;
            if (effectinfo.effect_info_list_chance > 0)
            {
                // An effect with a positive chance runs only when the roll is at most that chance.
                // With a chance of 2500, a roll of 2500 runs and 2501 skips. A chance of 0 or less
                // always runs.
                int rndNum = _m_sActor.BelongTeam.BattleMgr.Random(10000, _timeLine);
                if (rndNum > effectinfo.effect_info_list_chance) continue;
            }

            // rangePos defaults to the target's live position and the facing defaults to the
            // caster's Forward. Each range_pos branch below replaces rangePos. When rangePos
            // differs from the caster's centre, the facing becomes the vector from that centre to
            // rangePos.
            DLMapPos rangePos = _m_aTarget.tarPos;
            LANRARIASfxRefObj sfxinfo = null;
            DLMapPos farward = _m_sActor.Forward;

            //开始播放特效
            if (effectinfo.range_pos == EWCGEffectRangeSelectPos.INS)
            {
                // INS centres on the caster itself. rangePos then equals CenterPos, so the facing
                // stays Forward. Sfx ids are swapped for the caster's skin, and 3D sfx on a range
                // other than SINGLE also get the facing direction.
                rangePos = _m_sActor.CenterPos;
                if (!_m_sActor.CenterPos.equals(rangePos))
                {
                    farward = rangePos - _m_sActor.CenterPos;
                }
                for (int j = 0; j < effectinfo.sfx_id.Count; ++j)
                {
                    sfxinfo = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(null == _m_sActor ? effectinfo.sfx_id[j] : _m_sActor.getReplaceSfxIDForSkin(effectinfo.sfx_id[j]));
                    if (null == sfxinfo) continue;
                    if (effectinfo.range_type != EWCGEffectRangeType.SINGLE && sfxinfo.sfx_type == EWCGModelType.MODEL_3D)
                    {
                        WCGPlayActorSfxMonoTask.dealAction(_m_sActor, sfxinfo, farward.ToVector3(0));
                    }
                    else
                    {
                        WCGPlayActorSfxMonoTask.dealAction(_m_sActor, sfxinfo);
                    }
                }
            }
            else if (effectinfo.range_pos == EWCGEffectRangeSelectPos.INS_POS)
            {
                // INS_POS uses the caster position stored at setInfo time. The sfx plays as a
                // timer effect at the stored view position, tied to the caster's team.
                rangePos = _m_vPos;
                if (!_m_sActor.CenterPos.equals(rangePos))
                {
                    farward = rangePos - _m_sActor.CenterPos;
                }
                for (int j = 0; j < effectinfo.sfx_id.Count; ++j)
                {
                    sfxinfo = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sActor.getReplaceSfxIDForSkin(effectinfo.sfx_id[j]));
                    if (null == sfxinfo) continue;
                    if (effectinfo.range_type != EWCGEffectRangeType.SINGLE && sfxinfo.sfx_type == EWCGModelType.MODEL_3D)
                    {
                        WCGPlayTimerSfxMonoTask.dealAction(_m_vViewPos, sfxinfo, farward.ToVector3(0), _m_sActor.BelongTeam);
                    }
                    else
                    {
                        WCGPlayTimerSfxMonoTask.dealAction(_m_vViewPos, sfxinfo, _m_sActor.BelongTeam);
                    }
                }

            }
            else if (effectinfo.range_pos == EWCGEffectRangeSelectPos.TAR)
            {
                // TAR uses the target's current position. The sfx attaches to the target instance
                // when one exists, and otherwise plays at the target's view position with no team.
                rangePos = _m_aTarget.tarPos;
                if (!_m_sActor.CenterPos.equals(rangePos))
                {
                    farward = rangePos - _m_sActor.CenterPos;
                }
                if (null != _m_aTarget.tarInstance)
                {
                    for (int j = 0; j < effectinfo.sfx_id.Count; ++j)
                    {
                        sfxinfo = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(null == _m_sActor ? effectinfo.sfx_id[j] : _m_sActor.getReplaceSfxIDForSkin(effectinfo.sfx_id[j]));
                        if (null == sfxinfo) continue;
                        if (effectinfo.range_type != EWCGEffectRangeType.SINGLE && sfxinfo.sfx_type == EWCGModelType.MODEL_3D)
                        {
                            WCGPlayActorSfxMonoTask.dealAction(_m_sActor, _m_aTarget.tarInstance, sfxinfo, farward.ToVector3(0));
                        }
                        else
                        {
                            WCGPlayActorSfxMonoTask.dealAction(_m_sActor, _m_aTarget.tarInstance, sfxinfo);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < effectinfo.sfx_id.Count; ++j)
                    {
                        sfxinfo = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sActor.getReplaceSfxIDForSkin(effectinfo.sfx_id[j]));
                        if (null == sfxinfo) continue;
                        if (effectinfo.range_type != EWCGEffectRangeType.SINGLE && sfxinfo.sfx_type == EWCGModelType.MODEL_3D)
                        {
                            WCGPlayTimerSfxMonoTask.dealAction(_m_aTarget.tarViewPos, sfxinfo, farward.ToVector3(0), null);
                        }
                        else
                        {
                            WCGPlayTimerSfxMonoTask.dealAction(_m_aTarget.tarViewPos, sfxinfo, null);
                        }
                    }
                }
            }
            else if (effectinfo.range_pos == EWCGEffectRangeSelectPos.TAR_POS)
            {
                // TAR_POS uses the target position copied at setInfo time, not the target's
                // current one.
                rangePos = _m_vTargetPos;
                if (!_m_sActor.CenterPos.equals(rangePos))
                {
                    farward = rangePos - _m_sActor.CenterPos;
                }
                for (int j = 0; j < effectinfo.sfx_id.Count; ++j)
                {
                    sfxinfo = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sActor.getReplaceSfxIDForSkin(effectinfo.sfx_id[j]));
                    if (null == sfxinfo) continue;
                    if (effectinfo.range_type != EWCGEffectRangeType.SINGLE && sfxinfo.sfx_type == EWCGModelType.MODEL_3D)
                    {
                        WCGPlayTimerSfxMonoTask.dealAction(_m_vTargetViewPos, sfxinfo, farward.ToVector3(0), null);
                    }
                    else
                    {
                        WCGPlayTimerSfxMonoTask.dealAction(_m_vTargetViewPos, sfxinfo, null);
                    }
                }
            }
            else
            {
                // Any other range_pos keeps the default rangePos of the target's live position,
                // and plays its sfx the same way as TAR.
                if (!_m_sActor.CenterPos.equals(rangePos))
                {
                    farward = rangePos - _m_sActor.CenterPos;
                }
                if (null != _m_aTarget.tarInstance)
                {
                    for (int j = 0; j < effectinfo.sfx_id.Count; ++j)
                    {
                        sfxinfo = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(null == _m_sActor ? effectinfo.sfx_id[j] : _m_sActor.getReplaceSfxIDForSkin(effectinfo.sfx_id[j]));
                        if (null == sfxinfo) continue;
                        if (effectinfo.range_type != EWCGEffectRangeType.SINGLE && sfxinfo.sfx_type == EWCGModelType.MODEL_3D)
                        {
                            WCGPlayActorSfxMonoTask.dealAction(_m_sActor, _m_aTarget.tarInstance, sfxinfo, farward.ToVector3(0));
                        }
                        else
                        {
                            WCGPlayActorSfxMonoTask.dealAction(_m_sActor, _m_aTarget.tarInstance, sfxinfo);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < effectinfo.sfx_id.Count; ++j)
                    {
                        sfxinfo = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sActor.getReplaceSfxIDForSkin(effectinfo.sfx_id[j]));
                        if (null == sfxinfo) continue;
                        if (effectinfo.range_type != EWCGEffectRangeType.SINGLE && sfxinfo.sfx_type == EWCGModelType.MODEL_3D)
                        {
                            WCGPlayTimerSfxMonoTask.dealAction(_m_aTarget.tarViewPos, sfxinfo, farward.ToVector3(0), null);
                        }
                        else
                        {
                            WCGPlayTimerSfxMonoTask.dealAction(_m_aTarget.tarViewPos, sfxinfo, null);
                        }
                    }
                }
            }

            // The pooled list is returned in the finally block, including on every continue below.
            List<WCGActorLogic> targets = _mgr.popNewActorList();
            try
            {
                // Fills targets with the actors around rangePos for this effect, using the facing
                // computed above.
                _mgr.GetRangeActorList(_m_sActor, _m_aTarget.tarInstance, effectinfo, rangePos, farward, targets);
                if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.drawDebug)
                {
                }
                if (targets.Count <= 0) continue;

                //特殊处理
                if (effectinfo.without_target)
                {
                    // Drops the chosen target from the candidates. List.Remove leaves the list
                    // unchanged when the target is not in it.
                    targets.Remove(_m_aTarget.tarInstance);
                }

                //第一次条件过滤
                WCGCommon.sortAscList(targets, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(effectinfo.sort_condition, rangePos));
                // After the ascending sort on sort_condition relative to rangePos, the RND
                // condition reorders the list again through RndActorList, using
                // effect_target_count.
                if (effectinfo.sort_condition == EWCGSortCondition.RND)
                {
                    WCGBattleCommon.RndActorList(_mgr, targets, effectinfo.effect_target_count, _timeLine);
                }
                // SINGLE range always passes true as the select-all flag. Other range types pass
                // the effect's own select_all.
                if (effectinfo.range_type == EWCGEffectRangeType.SINGLE)
                {
                    WCGSingleton<WCGBothConditionDealerMgr>.instance.ValidActorList(_m_sActor, targets, effectinfo.condition_info_list, effectinfo.effect_target_count, true, _timeLine);
                }
                else
                {
                    WCGSingleton<WCGBothConditionDealerMgr>.instance.ValidActorList(_m_sActor, targets, effectinfo.condition_info_list, effectinfo.effect_target_count, effectinfo.select_all, _timeLine);
                }
                // Checked again because filtering can leave no targets.
                if (targets.Count == 0) continue;

                //执行效果
                try
                {
                    // Any exception from DealEffect is caught, and the loop moves on to the next
                    // effect id.
                    WCGSingleton<WCGEffectDealerMgr>.instance.DealEffect(_m_sActor, targets, effectinfo.effect_info_list, effectinfo.use_crit, effectinfo.use_dodge, effectinfo.shield_statistics, _m_viVariableInfo, _deep, _timeLine);
                }
                catch (Exception)
                {
                    continue;
                }
            }
            finally
            {
                _mgr.pushBackActorList(targets);
            }
        }
    }

    /// <summary>
    /// Debug text. It needs the actor, the target and the effect list to be set.
    /// </summary>
    public override string ToString()
    {
        return string.Format("效果执行  释放者id:{0},sid{1}, 目标:{2}, 效果列表:{3}", _m_sActor.ActorRef.id, _m_sActor.Sid, _m_aTarget.ToString(), string.Join(",", _m_lEffectList.ConvertAll<string>(delegate(long x) { return x.ToString(); }).ToArray()));
    }

    public override byte[] toByteBuff()
    {
        // Size example: 2 effect ids, a 10-byte target block and no variable info give 8 + 18 + 14
        // + 8 + 8 + 2 = 58 bytes. The two 8s are the caster and target positions, each two ints.
        byte[] targs = _m_aTarget.toTarInfo().makePackage();
        ALProtocolBuf buf = ALProtocolBuf.allocate(8 + (2 + _m_lEffectList.Count * 8) + (4 + targs.Length) + 8 + 8 + (null == _m_viVariableInfo?2:_m_viVariableInfo.getSize()));
        buf.putLong(_m_sActor.Sid);
        buf.putShort((short)_m_lEffectList.Count);
        for (int i = 0; i < _m_lEffectList.Count; ++i)
        {
            buf.putLong(_m_lEffectList[i]);
        }
        buf.putByteBuffer(targs);
        buf.putInt(_m_vPos.x);
        buf.putInt(_m_vPos.z);
        buf.putInt(_m_vTargetPos.x);
        buf.putInt(_m_vTargetPos.z);
        // With no variable info, a short 0 stands in so the reader still finds that field.
        if (null == _m_viVariableInfo)
        {
            buf.putShort(0);
        }
        else
        {
            _m_viVariableInfo.toBuffer(buf);
        }
        return buf.getBuf();
    }
}
