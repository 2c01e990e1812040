/*
 * Runs a list of position-effect ids from a caster at a map point. For each id it plays one sfx at
 * that point, checks the effect's conditions against the caster, and calls the position effect
 * dealer. Pooling follows EffectCommand, using posEffectComCache. dealEffectList either runs the
 * effects now through directDealEffectList or queues a command whose start time is timeline plus
 * delay. Delete releases the caster reference taken in New and returns the instance to the cache.
 * toByteBuff and the byte-array setInfo share a layout in which the caster position comes before
 * the id list.
 */
using System;
using System.Collections.Generic;
using PelneVia;

public class PosEffectCommand : _ABasicCommand
{
    WCGActorLogic _m_sActor;
    DLMapPos _m_vPos;
    List<long> _m_lPosEffectList;
    WCGEffectVariableInfo _m_viVariableInfo;
    DLMapPos _m_vTargetPos;

    public PosEffectCommand() : base(0)
    {
        _m_sActor = null;
        _m_vPos = new DLMapPos();
        _m_lPosEffectList = null;
        _m_vTargetPos = new DLMapPos();
    }

    public override EWCGCommandType CommandType
    {
        get { return EWCGCommandType.POS_EFFECT; }
    }

    //可能会拆分成多个特效进行处理
    public static void dealEffectList(WCGActorLogic _caster, DLMapPos _targetPos, List<long> _posEffectList, long _delayTimeMS, int _deep, long _timeline)
    {
        // Same as the overload below with no variable info.
        dealEffectList(_caster, _targetPos, _posEffectList, null, _delayTimeMS, _deep, _timeline);
    }

    //可能会拆分成多个特效进行处理
    public static void dealEffectList(WCGActorLogic _caster, DLMapPos _targetPos, List<long> _posEffectList, WCGEffectVariableInfo _variableInfo, long _delayTimeMS, int _deep, long _timeline)
    {
        // A null caster or a null or empty list does nothing. A delay above 0 queues a pooled
        // command. For example, timeline 1000 and delay 500 start it at 1500.
        if (null == _caster || null == _posEffectList || _posEffectList.Count <= 0) return;
        if (_delayTimeMS <= 0)
        {
            directDealEffectList(_caster, _targetPos, _posEffectList, _variableInfo, _deep, _timeline);
        }
        else
        {
            PosEffectCommand ec = _caster.BelongTeam.BattleMgr.cacheMgr.posEffectComCache.popItem();
            ec.setInfo(_caster, _targetPos, _posEffectList, _variableInfo, _timeline + _delayTimeMS);
            _caster.BelongTeam.BattleMgr.AddCommand(ec, _timeline);
        }
    }

    //可能会拆分成多个特效进行处理
    public static void directDealEffectList(WCGActorLogic _caster, DLMapPos _targetPos, List<long> _posEffectList, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // Runs at once. The finally block returns the pooled instance even if Do throws.
        if (null == _caster || null == _posEffectList || _posEffectList.Count <= 0) return;
        PosEffectCommand ec = _caster.BelongTeam.BattleMgr.cacheMgr.posEffectComCache.popItem();
        try
        {
            ec.setInfo(_caster, _targetPos, _posEffectList, _variableInfo, _timeline);
            ec.Do(_caster.BelongTeam.BattleMgr, _deep, _timeline);
        }
        finally
        {
            _caster.BelongTeam.BattleMgr.cacheMgr.posEffectComCache.pushBackCacheItem(ec);
        }
    }

    /// <summary>
    /// Positions are replaced with new DLMapPos objects rather than zeroed with set. setInfo
    /// assigns the caster's and the caller's positions straight into these fields.
    /// </summary>
    public void reset()
    {
        _resetTimeLine(0);
        _m_sActor = null;
        _m_vPos = new DLMapPos();
        _m_lPosEffectList = null;
        _m_vTargetPos = new DLMapPos();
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
        _m_vPos = new DLMapPos();
        _m_lPosEffectList = null;
        _m_vTargetPos = new DLMapPos();
        if (_m_viVariableInfo != null)
        {
            WCGSingleton<WCGEffectVariableCache>.instance.pushBackCacheItem(_m_viVariableInfo);
            _m_viVariableInfo = null;
        }
    }

    /// <summary>
    /// Unlike EffectCommand.setInfo, the positions are assigned rather than copied with set. The
    /// variable info is borrowed from the cache and filled from the caller's.
    /// </summary>
    public void setInfo(
        WCGActorLogic _caster,
        DLMapPos _targetPos,
        List<long> _posEffectList,
        WCGEffectVariableInfo _variableInfo,
        long _startTimeMS)
    {
        _resetTimeLine(_startTimeMS);
        _m_sActor = _caster;
        _m_vPos = _caster.CenterPos;
        _m_lPosEffectList = _posEffectList;
        _m_vTargetPos = _targetPos;
        _m_viVariableInfo = WCGSingleton<WCGEffectVariableCache>.instance.popItem();
        _m_viVariableInfo.setInfo(_variableInfo);
    }

    /// <summary>
    /// Reads in toByteBuff order: sid, caster x and z, short count with 8-byte ids, target x and z,
    /// then variable info.
    /// </summary>
    public void setInfo(
        WCGBattleMgr _mgr,
        long _startTimeMS,
        byte[] _buff)
    {
        _resetTimeLine(_startTimeMS);
        ALProtocolBuf buf = new ALProtocolBuf(_buff);
        _m_sActor = _mgr.GetActor(buf.getLong());
        _m_vPos.set(buf.getInt(), buf.getInt());
        _m_lPosEffectList = new List<long>();
        int count = buf.getShort();
        for (int i = 0; i < count; ++i)
        {
            _m_lPosEffectList.Add(buf.getLong());
        }
        _m_vTargetPos.set(buf.getInt(), buf.getInt());
        _m_viVariableInfo = WCGEffectVariableInfo.fromBuffer(buf);
    }

    /// <summary>
    /// Only the caster is referenced. There is no target instance to hold.
    /// </summary>
    public override void New()
    {
        _m_sActor.AddReference();
    }

    public override void Delete()
    {
        _m_sActor.DelReference();
        _m_sActor.BelongTeam.BattleMgr.cacheMgr.posEffectComCache.pushBackCacheItem(this);
    }

    public override void Do(WCGBattleMgr _mgr, long _timeLine)
    {
        Do(_mgr, 0, _timeLine);
    }


    /// <summary>
    /// A null or empty list returns at once.
    /// </summary>
    public void Do(WCGBattleMgr _mgr, int _deep, long _timeLine)
    {
        if (_m_lPosEffectList == null || _m_lPosEffectList.Count <= 0) return;

        LANRARIAPosEffectRefObj effectinfo = null;
        for (int i = 0; i < _m_lPosEffectList.Count; ++i)
        {
            // Ids with no reference data are skipped.
            effectinfo = WCGSingleton<WCGRefCoreMgr>.instance.posEffectMap.getRef(_m_lPosEffectList[i]);
            if (null == effectinfo) continue;

            //开始播放Sfx特效
            LANRARIASfxRefObj sfxinfo = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sActor.getReplaceSfxIDForSkin(effectinfo.sfx_id));
            // The sfx plays before the conditions are checked, so it appears even when the effect
            // itself is skipped.
            if (null != sfxinfo)
            {
                if (sfxinfo.sfx_type == EWCGModelType.MODEL_3D)
                {
                    // The height comes from the current stage's map. A 3D sfx faces from the
                    // stored caster position to the target point.
                    WCGPlayTimerSfxMonoTask.dealAction(_m_vTargetPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map), sfxinfo, (_m_vTargetPos - _m_vPos).ToVector3(0), _m_sActor.BelongTeam);
                }
                else
                {
                    WCGPlayTimerSfxMonoTask.dealAction(_m_vTargetPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map), sfxinfo, _m_sActor.BelongTeam);
                }
            }

            // The conditions are tested with the caster and no target actor.
            if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(effectinfo.condition_info_list, _m_sActor, null, _timeLine))
            {
                continue;
            }

            try
            {
                // An exception from DealPosEffect is caught, and the next id still runs.
                WCGSingleton<WCGPosEffectDealerMgr>.instance.DealPosEffect(_m_sActor.BelongTeam.BattleMgr, _m_sActor, _m_vTargetPos, effectinfo.effect_info_list, effectinfo.need_statistics, _m_viVariableInfo, _deep, _timeLine);
            }
            catch (Exception)
            {
                continue;
            }
        }
    }

    /// <summary>
    /// Debug text. It needs the actor and the list to be set.
    /// </summary>
    public override string ToString()
    {
        return string.Format("位置效果执行  释放者id:{0},sid{1}, 目标:{2}, 效果列表:{3}", _m_sActor.ActorRef.id, _m_sActor.Sid, _m_vTargetPos.ToString(), string.Join(",", _m_lPosEffectList.ConvertAll<string>(delegate(long x) { return x.ToString(); }).ToArray()));
    }

    public override byte[] toByteBuff()
    {
        // Sizes: 16 for the sid and caster position, 2 plus 8 per id, then the target position and
        // the variable info. Example: 2 ids with no variable info give 16 + 18 + 8 + 2 = 44, the
        // target position taking 8 bytes.
        ALProtocolBuf buf = ALProtocolBuf.allocate(16 + (2 + _m_lPosEffectList.Count * 8) + 8 + (null == _m_viVariableInfo ? 2 : _m_viVariableInfo.getSize()));
        // Fields are written in the order the byte-array setInfo reads them back.
        buf.putLong(_m_sActor.Sid);
        buf.putInt(_m_vPos.x);
        buf.putInt(_m_vPos.z);
        buf.putShort((short)_m_lPosEffectList.Count);
        for (int i = 0; i < _m_lPosEffectList.Count; ++i)
        {
            buf.putLong(_m_lPosEffectList[i]);
        }
        buf.putInt(_m_vTargetPos.x);
        buf.putInt(_m_vTargetPos.z);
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
