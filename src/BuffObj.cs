/*
 * Holds the runtime state of one buff on an actor: its definition, caster, elapsed time, interval
 * and trigger counters, layers, shield and parry charges. Instances come from createBuffObj, and
 * SetBuff then sets or resets caster, duration, layers and shield. After that, Tick advances time
 * and fires interval effects, RecDmg and Parry use up shield and parry charges, and IsEnable folds
 * every limit into one liveness check. View work (animator, component show/hide, sfx) is deferred
 * through WCGCommonActionMonoTask.dealAction. Clear undoes property modifiers and added skills,
 * and toBuffInfo/fromBuffInfo copy the state to and from a battle message.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
/**
 * Buff Obj 
 */
public class BuffObj
{
    /// <summary>
    /// Serial number issued by the battle manager at construction; fromBuffInfo overwrites it with
    /// the saved value.
    /// </summary>
    private Int64 _m_lSerialize;
    /// <summary>
    /// May be null. SetBuff and fromBuffInfo take a reference with AddReference, and SetBuff and
    /// Clear release it with DelReference.
    /// </summary>
    private WCGActorLogic _m_sCaster;

    private WCGActorBuffMgr _m_sBuffMgr;
    /// <summary>
    /// Created lazily by _refreshSfx; stays null if no sfx was ever played.
    /// </summary>
    private List<WCGPlaySfxMgr.WCGPlayerSfxObj> _m_sSfxObj;

    /// <summary>
    /// Advances by 100 per Tick; compared against _m_lDurationTime, where a negative duration means
    /// the buff never times out.
    /// </summary>
    private Int64 _m_lCurrentTime;
    /// <summary>
    /// Set by SetBuff or fromBuffInfo.
    /// </summary>
    private Int64 _m_lDurationTime;
    private Int64 _m_lIntervalTime;
    private Int32 _m_iIntervalCount;
    private Int32 _m_iTriggerCount;
    private int _m_iLayers;
    /// <summary>
    /// Current shield, capped by _m_lMaxShield (layers times the shield variable) in SetBuff.
    /// </summary>
    private Int64 _m_lShield;
    private long _m_lMaxShield;
    /**
     * 格挡次数
     */
    private int _m_iParryCount;
    private LANRARIABuffRefObj _m_sBuffRef;

    private bool _m_bIsEnd;

	/// <summary>
	/// Layer sfx entry now showing; _refreshSfx compares it by reference to avoid replaying the
	/// same effects.
	/// </summary>
	private WCGBUGGLayerSFXIdObj _m_siPlayingSfx;

    protected BuffObj(LANRARIABuffRefObj _buffRef,WCGActorBuffMgr _buffMgr)
    {
		// Requires the owner's team and battle manager to exist. The constructor is protected, so
		// callers go through createBuffObj.
		_m_lSerialize = _buffMgr.Actor.BelongTeam.BattleMgr.GetBuffSerialize ();
        _m_sBuffMgr = _buffMgr;
        _m_sBuffRef = _buffRef;

        _m_iLayers = 0;

        _m_iIntervalCount = 0;
        _m_lIntervalTime = 0;
        _m_iTriggerCount = 0;

        _m_bIsEnd = false;
    }



    #region ----------------get method-----------------

    /// <summary>
    /// Gets the buff ref obj.
    /// </summary>
    /// <value>The buff ref obj.</value>
    public LANRARIABuffRefObj BuffRefObj
    {
        get { return _m_sBuffRef; }
    }

    /// <summary>
    /// 层数.
    /// </summary>
    public int Layers
    {
        get { return _m_iLayers; }
    }

    /// <summary>
    /// 持续时间
    /// </summary>
    public Int64 duration
    {
        get { return _m_lDurationTime; }
    }

    /// <summary>
    /// 达到最大层数
    /// </summary>
    public bool IsMax
    {
        get
        {
            // A max_layers of 0 or less means unlimited layers, so IsMax is then false.
            return BuffRefObj.max_layers > 0 ? Layers >= BuffRefObj.max_layers : false;
        }
    }

    /// <summary>
    /// 触发的间隔次数
    /// </summary>
    public int IntervalCount
    {
        get { return _m_iIntervalCount; }
    }

    /// <summary>
    /// Gets the serialize.
    /// </summary>
    /// <value>The serialize.</value>
    public Int64 Serialize
    {
        get { return _m_lSerialize; }
    }

	public WCGActorLogic Caster
	{
		get{return _m_sCaster;}
	}
	public WCGAITarInfoInstance getDefaultTarget()
	{
		if(_m_sCaster == null)
		{
			return new WCGAITarInfoInstance(_m_sBuffMgr.Actor);
		}
		return new WCGAITarInfoInstance(_m_sCaster);
	}
    public long Shield
    {
        get { return _m_lShield; }
    }

    public Int64 timeLeft
    {
        get
        {
            // Example: duration 3000 and current time 1200 give 1800; any negative duration gives
            // -1.
            return _m_lDurationTime < 0 ? -1 : _m_lDurationTime - _m_lCurrentTime;
        }
    }

    #endregion

    // Static method.
    public static BuffObj createBuffObj(LANRARIABuffRefObj _buffObj, WCGActorBuffMgr _buffMgr)
    {
        // A null definition yields null instead of an instance.
        if (_buffObj == null)
        {
            return null;
        }

        return new BuffObj(_buffObj, _buffMgr);
    }

    /**
     * 获取效果释放者(trigger_switch_actor为true时获取buffmgr所属的actor)
     */
    public WCGActorLogic getEffectCaster()
    {
        return _m_sBuffRef.trigger_switch_actor ? _m_sBuffMgr.Actor : _m_sCaster;
    }

    /**
     * 获取效果目标(target_switch_actor为true时获取buffmgr所属的actor)
     */
    public _AWCGAIBasicTarInfo getEffectTarget(_AWCGAIBasicTarInfo _realTar)
    {
        return _m_sBuffRef.target_switch_actor ? new WCGAITarInfoInstance(_m_sBuffMgr.Actor) : _realTar;
    }

    /// <summary>
    /// 清理所有特效.
    /// </summary>
    public void clearAllSfx()
    {
		// Resetting _m_siPlayingSfx makes the next _refreshSfx play its entry again instead of
		// treating it as unchanged.
		if(_m_sSfxObj == null)
				return;
		_m_siPlayingSfx = null;
		for (int i = 0; i < _m_sSfxObj.Count; i++) 
		{
			_m_sSfxObj [i].forceDiscard ();
		}
		_m_sSfxObj.Clear ();
    }

    /// <summary>
    /// Sets the buff.
    /// </summary>
    /// <param name="_caster">Caster.</param>
    /// <param name="_duration">Duration.</param>
    /// <param name="_layers">Layers.</param>
	/// <param name="_timeline">Timeline.</param>
	public void SetBuff(WCGActorLogic _caster, Int64 _duration, Int32 _layers,Int64 _timeline)
    {
		// Releases the previous caster first, so repeated SetBuff calls keep reference counts
		// balanced.
		if(_m_sCaster != null) 
		{
			_m_sCaster.DelReference();
		}
        _m_sCaster = _caster;
		if(_m_sCaster != null)
		{
        	_m_sCaster.AddReference();
		}
        _m_lCurrentTime = 0;
        _m_lDurationTime = _duration;

        _m_bIsEnd = false;

        _m_iIntervalCount = 0;
        _m_iTriggerCount = 0;

		// Example: max_layers 5 and _layers 7 give 5 layers, and change below becomes 2.
		if(BuffRefObj.max_layers > 0)
		{
			_m_iLayers = Mathf.Clamp(_layers,0,BuffRefObj.max_layers);
		}
		else
		{
			_m_iLayers = _layers;
		}

		// Difference between the requested layers and the layers kept after clamping.
		int change = _layers - _m_iLayers;
		//处理护盾
		long oldMaxShield = _m_lMaxShield;
		// v is the shield granted per layer, evaluated for this caster and owner.
		long v = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_m_sCaster, _m_sBuffMgr.Actor, BuffRefObj.shield_variable,null,_timeline);
		_m_lMaxShield = _m_iLayers * v;
		// Example: old max 200, 3 layers and v 100 give max 300, so the shield grows by 100 and
		// the manager is told +100. Otherwise the shield is capped to the new max and the
		// difference, possibly 0, is reported.
		if(_m_lMaxShield > oldMaxShield)
		{
			long changedValue = _m_lMaxShield - oldMaxShield;
			_m_lShield += changedValue;
			_m_sBuffMgr._onShieldChg(this,changedValue);
		}
		else
		{
			long oldValue = _m_lShield;
			_m_lShield = System.Math.Min(_m_lMaxShield,_m_lShield);
			_m_sBuffMgr._onShieldChg(this,_m_lShield - oldValue);
		}
		// For clipped layers, change * v is added afterwards and capped again at the max, so the
		// shield never ends above _m_lMaxShield.
		if(change != 0)
		{
			_m_lShield += change * v;
			_m_lShield = System.Math.Min(_m_lMaxShield,_m_lShield);
		}


        // Parry charges are refilled from the definition on every SetBuff.
        _m_iParryCount = BuffRefObj.parry_count;
        // View updates run through dealAction instead of inline.
        WCGCommonActionMonoTask.dealAction(_onBuffChg);
    }

    protected void _onBuffChg()
    {
        if (_m_sBuffMgr.Actor.BuffChg != null)
        {
            _m_sBuffMgr.Actor.BuffChg();
        }
        if (_m_sBuffMgr.Actor.ActorView != null)
        {
            if (!string.IsNullOrEmpty(_m_sBuffRef.anim_trigger))
            {
                // The animator integer receives the current layer count; _clearView sets it back
                // to 0.
                _m_sBuffMgr.Actor.ActorView.animatorInt(_m_sBuffRef.anim_trigger, _m_iLayers);
            }

            for (int i = 0; i < _m_sBuffRef.comp_show_list.Count; i++)
            {
                _m_sBuffMgr.Actor.ActorView.showComp(_m_sBuffRef.comp_show_list[i], true);
            }

            for (int i = 0; i < _m_sBuffRef.comp_hide_list.Count; i++)
            {
                _m_sBuffMgr.Actor.ActorView.showComp(_m_sBuffRef.comp_hide_list[i], false);
            }
        }

        _refreshSfx();
    }

	/// <summary>
	/// The sfx entry depends on the caster's GroupType and the layer count, so a buff without a
	/// caster shows no sfx.
	/// </summary>
	protected internal void _refreshSfx()
	{
		if(_m_sCaster == null)
			return;
		if(BuffRefObj.sfx_id == null)
				return;
		WCGBUGGLayerSFXIdObj newSfx = BuffRefObj.sfx_id.getRelationSfx (_m_sCaster.GroupType, _m_iLayers);
		WCGPlaySfxMgr.WCGPlayerSfxObj playerSfx = null;


		// The same entry keeps playing. A different or null entry discards every current effect
		// first.
		if (_m_siPlayingSfx == newSfx)
			return;
		clearAllSfx ();
		_m_siPlayingSfx = newSfx;
		if (newSfx == null)
						return;
		if(newSfx.sfxIdList.Count > 0)
		{
			LANRARIASfxRefObj sfxRef = null;
			for (int i = 0; i < newSfx.sfxIdList.Count; i++) 
			{
				if(_m_sSfxObj == null)
					_m_sSfxObj = new List<WCGPlaySfxMgr.WCGPlayerSfxObj>();
				// Each id passes through the caster's skin replacement before the sfx definition
				// is looked up.
				sfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sCaster == null ? newSfx.sfxIdList[i] :_m_sCaster.getReplaceSfxIDForSkin(newSfx.sfxIdList[i]));
				// An id with no definition is skipped and the remaining ids still play.
				if(sfxRef == null)
					continue;
				// Plays through the stage's battle manager sfx system, with the caster as source
				// and the owner as target.
				playerSfx = _AWCGGStageBattle.instance.BattleMgr.SfxMgr.PlaySfx(_m_sCaster,_m_sBuffMgr.Actor,sfxRef);
				if(playerSfx != null)
				{
					_m_sSfxObj.Add(playerSfx);
				}
			}
		}
	}

    /// <summary>
    /// AddIntervalCount
    /// </summary>
    public void AddIntervalCount()
    {
        this._m_iIntervalCount++;
    }

    /// <summary>
    /// AddTriggerCount
    /// </summary>
    public void AddTriggerCount()
    {
        this._m_iTriggerCount++;
    }

    /**
     * 承受伤害,如果能减免则直接修改参数
     * @return 确定能抵抗，不再进行后续的扣血
     */
    public bool RecDmg(EWCGDmgType _dmgType, ref Int64 _value)
    {
        // Example: shield 50 and damage 80 leave shield 0 and _value 30; the manager is told -50
        // and true is returned.
        if (_m_lShield <= 0)
        {
            return false;
        }
        // shield_type is a bit mask indexed by the damage type's ordinal; ordinal 2 needs bit 4
        // set.
        if ((_m_sBuffRef.shield_type & (1 << ((int) _dmgType))) == 0)
        {
            return false;
        }
        long oldValue = _m_lShield;
        _m_lShield = System.Math.Max(0, oldValue - _value);
        _value = System.Math.Max(0, _value - oldValue);
		_m_sBuffMgr._onShieldChg(this,_m_lShield - oldValue);
        return true;
    }

    /**
     * 格挡，如果能格挡则返回true
     */
    public bool Parry(EWCGDmgType _dmgType)
    {
        if (_m_iParryCount <= 0)
        {
            return false;
        }
        // Same mask layout as shield_type. Each successful parry uses one charge, and IsEnable
        // fails when parry_count > 0 and the charges are gone.
        if ((_m_sBuffRef.parry_type & (1 << ((int) _dmgType))) == 0)
        {
            return false;
        }
        _m_iParryCount--;
        return true;
    }

    /**
     * buffer结束（结束时间未到，但是因为某些条件会导致结束）
     * 
     */
    public void EndBuff()
    {
        // The flag stays set until SetBuff resets it, and the owner's BuffChg runs deferred.
        _m_bIsEnd = true;
        WCGCommonActionMonoTask.dealAction(_m_sBuffMgr.Actor.BuffChg);
    }

    /**
     * buffer有效性判断
     */
    public bool IsEnable()
    {
        // Any limit of 0 or less is ignored. A buff with a positive max shield ends once its
        // shield reaches 0.
        return !_m_bIsEnd
                && (_m_lDurationTime < 0 || _m_lCurrentTime < _m_lDurationTime)
                && (_m_sBuffRef.max_interval_count <= 0 || _m_iIntervalCount < _m_sBuffRef.max_interval_count)
                && (_m_sBuffRef.max_trigger_count <= 0 || _m_iTriggerCount < _m_sBuffRef.max_trigger_count)
                && (_m_lMaxShield <= 0 || Shield > 0)
                && (_m_sBuffRef.parry_count <= 0 || _m_iParryCount > 0);
    }

    /**
     * 时间推进
     */
	public void Tick(Int64 _timeline)
    {
		// Time advances by 100 per call even when no definition or interval is set.
		_m_lCurrentTime += 100;
		_m_lIntervalTime += 100;
        if (BuffRefObj == null)
        {
            return;
        }
        if (BuffRefObj.interval_check_time <= 0)
        {
            return;
        }

        // Fires at most once per Tick and keeps the remainder. With interval 250: tick 3 reaches
        // 300, fires and leaves 50; tick 5 reaches 250, fires and leaves 0.
        if (_m_lIntervalTime >= BuffRefObj.interval_check_time)
        {
            // 处理效果
            this.AddIntervalCount();
            if (BuffRefObj.interval_effect_list != null && BuffRefObj.interval_effect_list.Count > 0)
            {
                // The target defaults to the caster, or the owner if there is none, and
                // target_switch_actor can redirect it to the owner.
                EffectCommand.directDealEffectList(this.getEffectCaster(),
                        this.getEffectTarget(this.getDefaultTarget()), BuffRefObj.interval_effect_list,0,_timeline);
            }

            _m_lIntervalTime -= BuffRefObj.interval_check_time;
        }
    }

    /**
     * buffer删除，这个方法会由actor进行调用，所有buffer删除的时候都会于此结束 * 目前dotbuffer结束时会使用到
     */
    public void Clear()
    {
        // Modifiers are removed using the current layer count, from the actor, the team, and the
        // camp when one exists.
        _m_sBuffMgr.PropertyContainer.removeModifier(BuffRefObj.property, this.Layers);
		_m_sBuffMgr.Actor.BelongTeam.teamPropertyContainer.removeModifier (BuffRefObj.team_property, this.Layers);

		if (_m_sBuffMgr.Actor.BelongTeam.campInfo != null) 
		{
			_m_sBuffMgr.Actor.BelongTeam.campInfo.campPropertyContainer.removeModifier (BuffRefObj.camp_property, this.Layers);
		}
        // Skills granted by the definition are removed by id and level.
        for (int i = 0; i < BuffRefObj.addtion_skill_list.Count; i++)
        {
            WCGActorSkill a = BuffRefObj.addtion_skill_list[i];
            _m_sBuffMgr.Actor.SkillMgr.RemoveSkill(a.skillId, a.level);
        }

        // View cleanup is deferred, while the caster is released right away, so toBuffInfo reports
        // sid 0 afterwards.
        WCGCommonActionMonoTask.dealAction(_clearView);
		if(_m_sCaster != null)
		{
			_m_sCaster.DelReference();
		}
        _m_sCaster = null;
    }

    /// <summary>
    /// Reverses _onBuffChg: stops sfx, resets the animator value to 0, hides shown components and
    /// shows hidden ones.
    /// </summary>
    protected void _clearView()
    {
		this.clearAllSfx ();
        if (_m_sBuffMgr.Actor.ActorView != null)
        {
            if (!string.IsNullOrEmpty(_m_sBuffRef.anim_trigger))
            {
                _m_sBuffMgr.Actor.ActorView.animatorInt(_m_sBuffRef.anim_trigger, 0);
            }
            for (int i = 0; i < _m_sBuffRef.comp_show_list.Count; i++)
            {
                _m_sBuffMgr.Actor.ActorView.showComp(_m_sBuffRef.comp_show_list[i], false);
            }

            for (int i = 0; i < _m_sBuffRef.comp_hide_list.Count; i++)
            {
                _m_sBuffMgr.Actor.ActorView.showComp(_m_sBuffRef.comp_hide_list[i], true);
            }
        }
    }

    /// <summary>
    /// Max shield is not written; fromBuffInfo rebuilds it from the saved shield.
    /// </summary>
    public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorBufInfo toBuffInfo()
    {
        ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorBufInfo info = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorBufInfo();
        info.setSerialize(_m_lSerialize);
        info.setBufId(_m_sBuffRef.id);
        info.setCasterSid(_m_sCaster != null ? _m_sCaster.Sid : 0);
        info.setCurrentTime(_m_lCurrentTime);
        info.setDurationTime(_m_lDurationTime);
        info.setIntervalTime(_m_lIntervalTime);
        info.setIntervalCount(_m_iIntervalCount);
        info.setTriggerCount(_m_iTriggerCount);
        info.setLayer(this._m_iLayers);
        info.setShield(this._m_lShield);
        info.setParryCount(this._m_iParryCount);
        return info;
    }

    public void fromBuffInfo(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorBufInfo _info)
    {
        _m_lSerialize = _info.getSerialize();
        // Looks up the caster by sid. A nonzero sid with no match is logged and leaves the caster
        // null.
        _m_sCaster = this._m_sBuffMgr.Actor.BelongTeam.BattleMgr.GetActor(_info.getCasterSid());
        if (_info.getCasterSid() != 0 && _m_sCaster == null)
        {
            Debug.LogError("find actor: " + this._m_sBuffMgr.Actor.ActorRef.id + "[" + this._m_sBuffMgr.Actor.Sid + "]  buf: " + this._m_sBuffRef.id + " caster sid: "
                    + _info.getCasterSid() + " error!");
        }
		// Takes a reference on a found caster, matching the DelReference in SetBuff and Clear.
		if(_m_sCaster != null)
		{
			_m_sCaster.AddReference();
		}
        _m_lCurrentTime = _info.getCurrentTime();

        _m_lDurationTime = _info.getDurationTime();

        _m_lIntervalTime = _info.getIntervalTime();

        _m_iIntervalCount = _info.getIntervalCount();

        _m_iTriggerCount = _info.getTriggerCount();

        // Restores the layers and shield directly; _m_lMaxShield is taken from the restored shield.
        _m_iLayers = _info.getLayer();

        _m_lShield = _info.getShield();
        _m_lMaxShield = _m_lShield;

        _m_iParryCount = _info.getParryCount();
    }
	
}
