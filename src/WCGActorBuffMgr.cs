/*
 * Keeps the active buffs of one battle actor and applies what each buff brings: modifiers on the
 * actor's own property container and on its team's and camp's containers, per-flag counters such
 * as immunities and silence, actor-level overrides such as taunt or model, and a running shield
 * total. Buffs arrive through AddBuff and SetBuff, which load config by id and resolve conflicts
 * by group, or through initAddBuff from saved buff info. Every removal path calls EndBuff, runs a
 * configured effect list, and detaches the buff only if IsEnable() then reports false. Each
 * modifier delta and AddCount made on add is undone by a negative delta and RemoveCount on
 * removal. Tick, Trigger, CheckParry, CheckShield and removeBuffByBuffType loop over a copy of the
 * list, since the effects and removals they start can change _m_lBuffList mid-loop.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class WCGActorBuffMgr
{
	/// <summary>
	/// These are counters rather than bools: each active buff whose config has the matching flag
	/// adds one in AddCount and takes one away in RemoveCount, so the state holds while the count
	/// is above zero. With two immunity_control buffs the count is 2, and removing one still leaves
	/// control immunity on.
	/// </summary>
	public int controlImmunityCount;
    public int magicImmunityCount;
    public int physicImmunityCount;
    public int banHealCount;
    public int immunityDebuffCount;
    public int immunityBuffCount;
    public int immunityChaosCount;
    public int silenceCount;
    public int hideBloodBar;
    public int cannotSelectedCount;
    public int ignoreCollideCount;
    public int cannotCrit;
    public int ignoreMinimapIconCount;

    public int forceWalkCount; // 强制走位 （C）

    private WCGActorLogic _m_sActor;
    /// <summary>
    /// Active buffs in insertion order; the id and group lookups return the first match found in
    /// this order.
    /// </summary>
    private List<BuffObj> _m_lBuffList = new List<BuffObj>(4);
    /// <summary>
    /// Scratch copy refilled at the start of each looping method so removals during the pass don't
    /// shift the indices being walked; its contents are only meaningful inside one pass.
    /// </summary>
    private List<BuffObj> _m_lTempList = new List<BuffObj>(4);
    /// <summary>
    /// Sum of the Shield values of the buffs, changed only through _onShieldChg.
    /// </summary>
    private long _m_fTotalShield;
    /// <summary>
    /// This actor's own container; the buff's property modifiers are added to it scaled by layer
    /// count or layer delta.
    /// </summary>
    private WCGPropertyContainer propertyContainer;

    public WCGActorBuffMgr(WCGActorLogic _actor)
    {
        _m_sActor = _actor;
        propertyContainer = new WCGPropertyContainer();
    }


    /// <summary>
    /// 归属的战斗单位
    /// </summary>
    public WCGActorLogic Actor { get { return _m_sActor; } }

    public WCGPropertyContainer PropertyContainer { get { return propertyContainer; } }

    public long TotalShield { get { return _m_fTotalShield; } }

    /// <summary>
    /// 战斗结束，Buff释放资源
    /// </summary>
	public void Clear()
	{
        silenceCount = 0;
        controlImmunityCount = 0;
        magicImmunityCount = 0;
        physicImmunityCount = 0;
        banHealCount = 0;
        ignoreMinimapIconCount = 0;
        immunityDebuffCount = 0;
        immunityBuffCount = 0;
        immunityChaosCount = 0;
        hideBloodBar = 0;
        cannotSelectedCount = 0;
        cannotCrit = 0;
        // The actor's override slots are released here directly, since the buffs below are dropped
        // without going through RemoveCount.
        _m_sActor.SetTaunt(null);
        _m_sActor.SetPriorTarBuff(null);
        _m_sActor.setMainPathBuff(null);
        _m_sActor.SetTeam(null);
        _m_sActor.SetModel(null);
        // Each BuffObj gets its own Clear call before the list is emptied.
        for (int _i = 0; _i < _m_lBuffList.Count; _i++)
        {
            _m_lBuffList[_i].Clear();
        }
        _m_lBuffList.Clear();
    }

    /// <summary>
    /// Appends one toBuffInfo snapshot per active buff to the caller's list and keeps entries
    /// already in it; a null list is ignored. initAddBuff rebuilds a buff from such an entry.
    /// </summary>
    public void makeAllBuffList(List<ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorBufInfo> _bufList)
    {
        if(_bufList == null)return;
        for(int _i=0; _i<_m_lBuffList.Count; _i++){
            _bufList.Add(_m_lBuffList[_i].toBuffInfo());
        }
    }
    /// <summary>
    /// Rebuilds a buff from saved info: creates it from the config for its id, loads its state,
    /// adds its shield to the total, applies modifiers, counters and extra skills through
    /// _onInitAddBuff, then appends it. Unlike _addBuff there is no group or immunity check, no
    /// appear or max-layer effect and no Command call, so actor override slots are not claimed
    /// here. Returns null and logs an error when the buff can't be created.
    /// </summary>
    public BuffObj initAddBuff(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorBufInfo _info){
        BuffObj _buffObj = BuffObj.createBuffObj( WCGSingleton<WCGRefCoreMgr>.instance.buffMap.getRef(_info.getBufId()) , this );
        if(_buffObj == null){
            Debug.LogError( "init buf: " + _info.getBufId() + " Error!");
            return null;
        }
        _buffObj.fromBuffInfo( _info );
        // The shield is counted on entry; the removal paths subtract the same buff's Shield on
        // exit.
        _onShieldChg(_buffObj, _buffObj.Shield);
        _onInitAddBuff(_buffObj);
            _m_lBuffList.Add(_buffObj);
        return _buffObj;
    }

    /// <summary>
    /// Batch form: a null or empty list does nothing, null entries are skipped, and each entry goes
    /// through the single-buff AddBuff with its own id, time and layer.
    /// </summary>
    public void AddBuff(WCGActorLogic _caster, List<LANRARIAAddBuffInfo> _bufList, int _deep, long _timeline)
    {
        if (_bufList == null || _bufList.Count <= 0)
        {
            return;
        }
        LANRARIAAddBuffInfo _info = null;
        for (int _i = 0; _i < _bufList.Count; _i++)
        {
            _info = _bufList[_i];
            if (_info == null)
            {
                continue;
            }
            AddBuff(_caster, _info.buf_id, _info.time_ms, _info.layer, _deep, _timeline);
        }
    }

    /// <summary>
    /// Adds layers. After the config lookup and the immunity gate, the group decides: the same
    /// config already present gets its layers added; a different config in the group is replaced
    /// when the new group_level is equal or higher, else the call is dropped. With no match, a new
    /// buff is created with _layer layers. A _layer of zero or less does nothing.
    /// </summary>
    public void AddBuff(WCGActorLogic _caster, long _buffId, int _timeMS, int _layer, int _deep, long _timeline)
    {
        if (_layer <= 0)
        {
            return;
        }
        LANRARIABuffRefObj _bufRef = WCGSingleton<WCGRefCoreMgr>.instance.buffMap.getRef(_buffId);
        if (_bufRef == null)
        {
            Debug.LogError("没有取到对应的buff数据:" + _buffId);
            return;
        }
        // The matching immunity counter blocks a BUFF or DEBUFF unless the config sets
        // ignore_immunity_buff.
        if (!_bufRef.ignore_immunity_buff && _bufRef.buff_type == EWCGBuffType.BUFF && immunityBuffCount > 0) {return;}//无法添加指定类型的buff
        if (!_bufRef.ignore_immunity_buff && _bufRef.buff_type == EWCGBuffType.DEBUFF && immunityDebuffCount > 0) {return;}//无法添加指定类型的buff
        BuffObj _buffObj = GetBuffByGroup(_bufRef.group_id);
        if (_buffObj != null)
        {
            if(_buffObj.BuffRefObj == _bufRef)
            {//refresh
                int _oldLayers = _buffObj.Layers;
                _buffObj.SetBuff(_caster, _timeMS, _oldLayers + _layer, _timeline);

                // The delta comes from Layers after SetBuff, not from _layer, so what SetBuff
                // stores is what gets applied. Going from 2 to 5 layers applies +3 to the actor,
                // team and camp containers, the camp one only when campInfo exists.
                PropertyContainer.addModifier(_buffObj.BuffRefObj.property, _buffObj.Layers - _oldLayers);

                _m_sActor.BelongTeam.teamPropertyContainer.addModifier(_buffObj.BuffRefObj.team_property, _buffObj.Layers - _oldLayers);
                if (_m_sActor.BelongTeam.campInfo != null)
                {
                    _m_sActor.BelongTeam.campInfo.campPropertyContainer.addModifier(_buffObj.BuffRefObj.camp_property, _buffObj.Layers - _oldLayers);
                }

                // The max-layer effect is checked only when the layer count actually grew.
                if (_buffObj.Layers > _oldLayers)
                {
                    MaxLayer(_buffObj, _deep, _timeline);
                }
                // Command runs again so the refreshed buff claims its override slots.
                Command(_buffObj);
                return;
            }else if (_bufRef.group_level >= _buffObj.BuffRefObj.group_level)
            {//同组buff覆盖条件：buff_group_level相同或更高时附加game_play（是否暴击，是否显示数字等）的类型为相同类型
                // The old buff leaves through _removeBuff, running its remove_effect list, before
                // the new one is created.
                _removeBuff(_buffObj, _deep, _timeline);
            }else{
                return;
            }
        }
        _addBuff(_caster, _bufRef, _timeMS, _layer, _deep, _timeline);
    }

    /// <summary>
    /// Removes layers from the buff with this exact config id. If it has no more layers than
    /// requested it is fully removed; otherwise its layers drop and its current duration is passed
    /// back in. For example, 5 layers minus 2 leaves 3 and applies a -2 delta; minus 5 or more
    /// removes it. A partial removal runs no effect list. A missing buff or a _layer of zero or
    /// less does nothing.
    /// </summary>
    public void RmBuff(WCGActorLogic _caster, long _buffId, int _layer, int _deep, long _timeline)
    {
        if (_layer <= 0)
        {
            return;
        }
        BuffObj _buffObj = GetBuffByID(_buffId);
        if (_buffObj != null)
        {
            int _oldLayers = _buffObj.Layers;
            if (_oldLayers <= _layer)
            {
                _removeBuff(_buffObj, _deep, _timeline);
            }else{
                _buffObj.SetBuff(_caster, _buffObj.duration, _oldLayers - _layer, _timeline);

                PropertyContainer.addModifier(_buffObj.BuffRefObj.property, _buffObj.Layers - _oldLayers);

                _m_sActor.BelongTeam.teamPropertyContainer.addModifier(_buffObj.BuffRefObj.team_property, _buffObj.Layers - _oldLayers);
                if (_m_sActor.BelongTeam.campInfo != null)
                {
                    _m_sActor.BelongTeam.campInfo.campPropertyContainer.addModifier(_buffObj.BuffRefObj.camp_property, _buffObj.Layers - _oldLayers);
                }
            }
            return;
        }
    }

    /// <summary>
    /// Same as RmBuff, but finds the buff by group id, so it acts on whichever config currently
    /// holds that group.
    /// </summary>
    public void RmBuffByGroupId(WCGActorLogic _caster, long _buffGroupId, int _layer, int _deep, long _timeline)
    {
        if (_layer <= 0)
        {
            return;
        }
        BuffObj _buffObj = GetBuffByGroup(_buffGroupId);
        if (_buffObj != null)
        {
            int _oldLayers = _buffObj.Layers;
            if (_oldLayers <= _layer)
            {
                _removeBuff(_buffObj, _deep, _timeline);
            }
            else
            {
                _buffObj.SetBuff(_caster, _buffObj.duration, _oldLayers - _layer, _timeline);

                PropertyContainer.addModifier(_buffObj.BuffRefObj.property, _buffObj.Layers - _oldLayers);

                _m_sActor.BelongTeam.teamPropertyContainer.addModifier(_buffObj.BuffRefObj.team_property, _buffObj.Layers - _oldLayers);
                if (_m_sActor.BelongTeam.campInfo != null)
                {
                    _m_sActor.BelongTeam.campInfo.campPropertyContainer.addModifier(_buffObj.BuffRefObj.camp_property, _buffObj.Layers - _oldLayers);
                }
            }
            return;
        }
    }

    /// <summary>
    /// Removes one random buff of the given type that has duration &gt; 0 and a can_pick config,
    /// and reports its id, layers and time left through the ref arguments. If none qualifies,
    /// nothing is removed and the ref values are left as they were.
    /// </summary>
    public void RndRmvBuffByBuff(WCGActorLogic _caster, EWCGBuffType _buffType, int _deep, long _timeline, ref int _bufId, ref int _bufStack, ref int _bufTime)
    {
        WCGBattleMgr bm = Actor.BelongTeam.BattleMgr;
        // The candidate list is borrowed from the battle manager and returned in the finally
        // block, which also runs on the early return below.
        List<BuffObj> tmpList = bm.popBufList();
        BuffObj _rndRmvBuffToAdd;
        try
        {
            for (int i = 0; i < _m_lBuffList.Count; i++)
            {
                BuffObj _tmpBuff = _m_lBuffList[i];
                if (_tmpBuff == null) { continue; }
                if (_tmpBuff.BuffRefObj.buff_type == _buffType && _tmpBuff.duration > 0 && _tmpBuff.BuffRefObj.can_pick)
                {
                    tmpList.Add(_tmpBuff);
                }
            }
            if (tmpList.Count <= 0) { return; }

            // Index drawn by the battle manager's Random with the candidate count and the
            // timeline.
            int ri = bm.Random(tmpList.Count, _timeline);
            _rndRmvBuffToAdd = tmpList[ri];
        }
        finally
        {
            bm.pushBackBufList(tmpList);
        }

        // The chosen buff is still referenced here after the pooled list is returned; id and time
        // left are cast to int.
        _bufId = (int)_rndRmvBuffToAdd.BuffRefObj.id;
        _bufStack = _rndRmvBuffToAdd.Layers;
        _bufTime = (int)_rndRmvBuffToAdd.timeLeft;
        _removeBuff(_rndRmvBuffToAdd, _deep, _timeline);
    }

    /// <summary>
    /// Sets the layer count to an absolute value instead of adding. A _layer of zero or less
    /// removes the group's buff, and _removeBuff ignores a null. Because the immunity gate runs
    /// first, a set to zero is also dropped while the matching immunity count is above zero. Group
    /// replacement follows the same group_level rule as AddBuff.
    /// </summary>
    public void SetBuff(WCGActorLogic _caster, long _buffId, int _timeMS, int _layer, int _deep, long _timeline)
    {
        LANRARIABuffRefObj _bufRef = WCGSingleton<WCGRefCoreMgr>.instance.buffMap.getRef(_buffId);
        if (_bufRef == null)
        {
            Debug.LogError("没有取到对应的buff数据:" + _buffId);
            return;
        }
        if (!_bufRef.ignore_immunity_buff && _bufRef.buff_type == EWCGBuffType.BUFF && immunityBuffCount > 0) { return; }//无法添加指定类型的buff
        if (!_bufRef.ignore_immunity_buff && _bufRef.buff_type == EWCGBuffType.DEBUFF && immunityDebuffCount > 0) {return;}//无法添加指定类型的buff
        BuffObj _buffObj = GetBuffByGroup(_bufRef.group_id);
        if (_layer <= 0)
        {
            _removeBuff(_buffObj, _deep, _timeline);
            return;
        }
        if (_buffObj != null)
        {
            if (_buffObj.BuffRefObj == _bufRef)
            {//refresh
                // The delta can be negative here: going from 5 to 2 layers applies -3 to all three
                // containers, and the max-layer check is skipped.
                int _oldNum = _buffObj.Layers;
                _buffObj.SetBuff(_caster, _timeMS, _layer, _timeline);

                int _newNum = _buffObj.Layers;

                PropertyContainer.addModifier(_buffObj.BuffRefObj.property, _newNum - _oldNum);
                _m_sActor.BelongTeam.teamPropertyContainer.addModifier(_buffObj.BuffRefObj.team_property, _newNum - _oldNum);
                if (_m_sActor.BelongTeam.campInfo != null) {
                    _m_sActor.BelongTeam.campInfo.campPropertyContainer.addModifier(_buffObj.BuffRefObj.camp_property, _newNum - _oldNum);
                }

                if (_newNum > _oldNum)
                {
                    MaxLayer(_buffObj, _deep, _timeline);
                }
                Command(_buffObj);
                return;
            }
            else
            {
                if (_bufRef.group_level >= _buffObj.BuffRefObj.group_level)
                {//同组buff覆盖条件：buff_group_level相同或更高时附加game_play（是否暴击，是否显示数字等）的类型为相同类型
                    _removeBuff(_buffObj, _deep, _timeline);
                }
                else
                {
                    return;
                }
            }
        }
        _addBuff(_caster, _bufRef, _timeMS, _layer, _deep, _timeline);
    }

    /// <summary>
    /// Layers of the buff with this config id, or 0 when absent.
    /// </summary>
    public int GetLayers(long _buffId)
    {
        BuffObj _buffObj = GetBuffByID(_buffId);
        return _buffObj != null ? _buffObj.Layers : 0;
    }

    /// <summary>
    /// A null caster matches any caster; otherwise layers count only when that actor is the buff's
    /// Caster, else 0.
    /// </summary>
    public int GetLayers(long _buffId, WCGActorLogic _caster)
    {
        BuffObj _buffObj = GetBuffByID(_buffId);
        if (_buffObj == null)
        {
			return 0;
		}
		if(_caster == null)
		{
			return _buffObj.Layers;
		}
		return _buffObj.Caster == _caster ? _buffObj.Layers : 0;
    }

    /// <summary>
    /// Layers of the group's current buff, whichever config it is, or 0.
    /// </summary>
    public int GetGroupLayers(long _groupId)
    {
        BuffObj _buffObj = GetBuffByGroup(_groupId);
        return _buffObj != null ? _buffObj.Layers : 0;
    }

    /// <summary>
    /// Group form of the caster filter: a null caster matches any.
    /// </summary>
    public int GetGroupLayers(long _groupId, WCGActorLogic _caster)
    {
        BuffObj _buffObj = GetBuffByGroup(_groupId);
        if (_buffObj == null)
        {
			return 0;
		}
		if(_caster == null)
		{
			return _buffObj.Layers;
		}
		return _buffObj.Caster == _caster ? _buffObj.Layers : 0;
    }

    /// <summary>
    /// Passes each buff's _refreshSfx to WCGCommonActionMonoTask.dealAction, skipping null entries.
    /// </summary>
    public void refreshAllSfx()
    {
        BuffObj _buffObj = null;
        for (int _i = 0; _i < _m_lBuffList.Count; _i++)
        {
            _buffObj = _m_lBuffList[_i];
            if (_buffObj == null)
            {
                continue;
            }
            WCGCommonActionMonoTask.dealAction(_buffObj._refreshSfx);
        }
    }

    /// <summary>
    /// True if any active buff's config has can_pick; RndRmvBuffByBuff also requires a matching
    /// type and duration &gt; 0.
    /// </summary>
    public bool hasCanPickBuf()
    {
        BuffObj _buffObj = null;
        for (int _i = 0; _i < _m_lBuffList.Count; _i++)
        {
            _buffObj = _m_lBuffList[_i];
            if (_buffObj.BuffRefObj.can_pick)
            {
                return true;
            }
        }
        return false;
    }
	
	/// <summary>
	/// Linear scan; returns the first buff whose config id matches, or null.
	/// </summary>
	public BuffObj GetBuffByID(long _buffId)
    {
        BuffObj _buffObj = null;
        for (int _i = 0; _i < _m_lBuffList.Count; _i++)
        {
            _buffObj = _m_lBuffList[_i];
            if (_buffObj.BuffRefObj.id == _buffId)
            {
                return _buffObj;
            }
        }
        return null;
    }
	
	/// <summary>
	/// Linear scan; returns the first buff whose config group_id matches, or null.
	/// </summary>
	public BuffObj GetBuffByGroup(long _groupId)
    {
        BuffObj _buffObj = null;
        for (int _i = 0; _i < _m_lBuffList.Count; _i++)
        {
            _buffObj = _m_lBuffList[_i];
            if (_buffObj.BuffRefObj.group_id == _groupId)
            {
                return _buffObj;
            }
        }
        return null;
    }

    /// <summary>
    /// An unknown id yields null, which _removeBuff treats as a no-op.
    /// </summary>
    public void removeBuffByID(long _buffId, int _deep, long _timeline)
    {
        _removeBuff(GetBuffByID(_buffId), _deep, _timeline);
    }

    public void removeBuffByGroupId(long _groupId, int _deep, long _timeline)
    {
        _removeBuff(GetBuffByGroup(_groupId), _deep, _timeline);
    }

    /// <summary>
    /// Removes every buff of the given type except those whose config has cannot_remove, iterating
    /// a copy because _removeBuff edits the live list.
    /// </summary>
    public void removeBuffByBuffType(EWCGBuffType _buffType, int _deep, long _timeline)
    {
        BuffObj _buffObj = null;
		_m_lTempList.Clear();
		_m_lTempList.AddRange(_m_lBuffList);
        for (int _i = 0; _i < _m_lTempList.Count; _i++)
        {
            _buffObj = _m_lTempList[_i];
			if(_buffObj.BuffRefObj.cannot_remove) continue;
            if (_buffObj.BuffRefObj.buff_type == _buffType)
            {
                _removeBuff(_buffObj, _deep, _timeline);
            }
        }
    }

    /// <summary>
    /// special_type is a bit index tested against the _specialType mask; shift binds tighter than
    /// &amp;, so this is (1 &lt;&lt; special_type) &amp; mask. A mask of 0b1010 matches buffs with
    /// special_type 1 or 3.
    /// </summary>
    public bool checkBuffSpecialType(int _specialType)
    {
        BuffObj _buffObj = null;
        for (int _i = 0; _i < _m_lBuffList.Count; _i++)
        {
            _buffObj = _m_lBuffList[_i];
			if(_buffObj == null) continue;
            if ((1 << _buffObj.BuffRefObj.special_type & _specialType) != 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 添加Buff
    /// </summary>
    /// <param name="_layer"></param>
    protected void _addBuff(WCGActorLogic _caster, LANRARIABuffRefObj _bufRef, int _timeMS, int _layer, int _deep, long _timeline)
    {
        // Order: create, append, set layers and time, apply modifiers and counters, fire the
        // max-layer effect if already at max, fire appear effects, then claim override slots. The
        // buff is in the list before any effect runs, so lookups made by those effects find it.
        BuffObj _buffObj = BuffObj.createBuffObj(_bufRef, this);
        if (_buffObj == null)
        {
            return;
        }
        _m_lBuffList.Add(_buffObj);

        _buffObj.SetBuff(_caster, _timeMS, _layer, _timeline);

        _onAddBuff(_buffObj);

        MaxLayer(_buffObj, _deep, _timeline);

        _triggerAIAppear(_buffObj, _deep, _timeline);

        Command(_buffObj);
    }

    /// <summary>
    /// One increment per config flag; RemoveCount must decrement exactly the same set to keep the
    /// counters balanced.
    /// </summary>
    private void AddCount(BuffObj _buffObj)
    {
        if (_buffObj == null)
        {
            return;
        }
        if (_buffObj.BuffRefObj.immunity_physic)
        {
            physicImmunityCount++;
        }
        if (_buffObj.BuffRefObj.immunity_magic)
        {
            magicImmunityCount++;
        }
        if (_buffObj.BuffRefObj.immunity_control)
        {
            controlImmunityCount++;
        }
        if (_buffObj.BuffRefObj.ban_heal)
        {
            banHealCount += 1;
        }
        if (_buffObj.BuffRefObj.immunity_chaos)
        {
            immunityChaosCount += 1;
        }
        if (_buffObj.BuffRefObj.immunity_debuff)
        {
            immunityDebuffCount += 1;
        }
        if (_buffObj.BuffRefObj.immunity_buff)
        {
            immunityBuffCount += 1;
        }
        if (_buffObj.BuffRefObj.silence)
        {
            silenceCount++;
        }
        if (_buffObj.BuffRefObj.hide_blood)
        {
            hideBloodBar++;
        }
        if (_buffObj.BuffRefObj.cannot_select)
        {
            cannotSelectedCount++;
        }
        if (_buffObj.BuffRefObj.ignore_collide)
        {
            ignoreCollideCount++;
        }
        if (_buffObj.BuffRefObj.cannot_crit)
        {
            cannotCrit++;
        }
        if (_buffObj.BuffRefObj.ignore_minimap_icons)
        {
            ignoreMinimapIconCount++;
        }
        if (_buffObj.BuffRefObj.is_force_walk)
        {
            forceWalkCount += 1;
        }
    }

    /// <summary>
    /// Override slots are released only if they still hold this buff, so a later buff that took the
    /// slot keeps it. The decrements then mirror AddCount.
    /// </summary>
    private void RemoveCount(BuffObj _buffObj)
    {
        if (_buffObj == null)
        {
            return;
        }
        if (_m_sActor.TauntBuff == _buffObj)
        { _m_sActor.SetTaunt(null); }
        if (_m_sActor.PriorTarBuff == _buffObj)
        { _m_sActor.SetPriorTarBuff(null); }
        if (_m_sActor.mainPathBuff == _buffObj)
        { _m_sActor.setMainPathBuff(null); }
        if (_m_sActor.TeamBuff == _buffObj)
        { _m_sActor.SetTeam(null); }
        if (_m_sActor.ModelBuff == _buffObj)
        { _m_sActor.SetModel(null); }

        if (_buffObj.BuffRefObj.immunity_physic)
        {
            physicImmunityCount--;
        }
        if (_buffObj.BuffRefObj.immunity_magic)
        {
            magicImmunityCount--;
        }
        if (_buffObj.BuffRefObj.immunity_control)
        {
            controlImmunityCount--;
        }
        if (_buffObj.BuffRefObj.ban_heal)
        {
            banHealCount--;
        }
        if (_buffObj.BuffRefObj.immunity_chaos)
        {
            immunityChaosCount--;
        }
        if (_buffObj.BuffRefObj.immunity_debuff)
        {
            immunityDebuffCount--;
        }
        if (_buffObj.BuffRefObj.silence)
        {
            silenceCount--;
        }
        if (_buffObj.BuffRefObj.immunity_buff)
        {
            immunityBuffCount--;
        }
        if (_buffObj.BuffRefObj.hide_blood)
        {
            hideBloodBar--;
        }
        if (_buffObj.BuffRefObj.cannot_select)
        {
            cannotSelectedCount--;
        }
        if (_buffObj.BuffRefObj.ignore_collide)
        {
            ignoreCollideCount--;
        }
        if (_buffObj.BuffRefObj.cannot_crit)
        {
            cannotCrit--;
        }
        if (_buffObj.BuffRefObj.ignore_minimap_icons)
        {
            ignoreMinimapIconCount--;
        }
        if (_buffObj.BuffRefObj.is_force_walk)
        {
            forceWalkCount -= 1;
        }
    }

    /// <summary>
    /// 添加Buff
    /// </summary>
    private void _onInitAddBuff(BuffObj _buffObj)
    {
        if (_buffObj == null)
        {
            return;
        }

        // The full layer count is applied, as the buff starts from no modifiers.
        PropertyContainer.addModifier(_buffObj.BuffRefObj.property, _buffObj.Layers);
        _m_sActor.BelongTeam.teamPropertyContainer.addModifier(_buffObj.BuffRefObj.team_property, _buffObj.Layers);
        if (_m_sActor.BelongTeam.campInfo != null) {
            _m_sActor.BelongTeam.campInfo.campPropertyContainer.addModifier(_buffObj.BuffRefObj.camp_property, _buffObj.Layers);
        }
        AddCount(_buffObj);
        //添加额外技能
        for (int _i = 0; _i < _buffObj.BuffRefObj.addtion_skill_list.Count; _i++)
        {
            WCGActorSkill _actor = _buffObj.BuffRefObj.addtion_skill_list[_i];
            _m_sActor.SkillMgr.AddSkill(_actor.skillId, _actor.level);
        }
    }

    private void _onAddBuff(BuffObj _buffObj)
    {
        if (_buffObj == null)
        {
            return;
        }

        PropertyContainer.addModifier(_buffObj.BuffRefObj.property, _buffObj.Layers);
        _m_sActor.BelongTeam.teamPropertyContainer.addModifier(_buffObj.BuffRefObj.team_property, _buffObj.Layers);
        if (_m_sActor.BelongTeam.campInfo != null) {
            _m_sActor.BelongTeam.campInfo.campPropertyContainer.addModifier(_buffObj.BuffRefObj.camp_property, _buffObj.Layers);
        }
        // Detects the count going from zero to positive. Going 0 to 1 makes the actor leave its
        // map point; going 1 to 2 does nothing more.
        bool _wasIgnoreCollide = ignoreCollideCount <= 0;
        AddCount(_buffObj);
        //添加额外技能
        for (int _i = 0; _i < _buffObj.BuffRefObj.addtion_skill_list.Count; _i++)
        {
            WCGActorSkill _actor = _buffObj.BuffRefObj.addtion_skill_list[_i];
            _m_sActor.SkillMgr.AddSkill(_actor.skillId, _actor.level);
        }
        if(_wasIgnoreCollide && ignoreCollideCount > 0){
            WCGPointInfo _pi = _m_sActor.BelongTeam.BattleMgr.Map.GetPointInfo(_m_sActor.CenterPos);
            if(_pi != null){
                _pi.leave(_m_sActor);
            }
        }
    }

    /// <summary>
    /// 移除Buff
    /// </summary>
    private bool _removeBuff(BuffObj _buffObj, int _deep, long _timeline)
    {
        if (_buffObj == null)
        {
            return false;
        }

		_buffObj.EndBuff();

        //派遣buff
        if(_buffObj.BuffRefObj.remove_effect.Count > 0){
            
            EffectCommand.directDealEffectList(_buffObj.getEffectCaster(), 
                _buffObj.getEffectTarget(_buffObj.getDefaultTarget()), 
                _buffObj.BuffRefObj.remove_effect, _deep, _timeline);
        }

        //Buff是否有效
        if (_buffObj.IsEnable())
        {
            return false;
        }

        //移除Buff
        if(_m_lBuffList.Remove(_buffObj))
		{
            // Mirror of the _onAddBuff collision check: only the step from positive to zero calls
            // resumePos.
            bool _wasIgnoreCollide = ignoreCollideCount > 0;
            RemoveCount(_buffObj);
            _onShieldChg(_buffObj, -_buffObj.Shield);

	        //清空数据
	        _buffObj.Clear();
            if(_wasIgnoreCollide && ignoreCollideCount <= 0){
                _m_sActor.resumePos(_timeline);
            }
		}

        return true;
    }
    //OnAppear buff派遣
    private void _triggerAIAppear(BuffObj _buffObj, int _deep, long _timeline)
    {
        if (_buffObj == null)
        {
            return;
        }

        if (_buffObj.BuffRefObj.appear_effect.Count > 0)
        { 
         
            EffectCommand.directDealEffectList(_buffObj.getEffectCaster(),
                _buffObj.getEffectTarget(_buffObj.getDefaultTarget()),
                _buffObj.BuffRefObj.appear_effect, _deep, _timeline);
        }
    }

    //OnMaxLayer  派遣
    private void MaxLayer(BuffObj _buffObj, int _deep, long _timeline)
    {
        if (_buffObj == null)
        {
            return;
        }

        if (_buffObj.IsMax && _buffObj.BuffRefObj.max_layers_effect.Count > 0)
        {
            EffectCommand.directDealEffectList(_buffObj.getEffectCaster(),
                _buffObj.getEffectTarget(_buffObj.getDefaultTarget()),
                _buffObj.BuffRefObj.max_layers_effect, _deep, _timeline);
        }
    }

    /// <summary>
    /// Same shape as _removeBuff, but runs disappear_effect; Tick and Trigger use it when a buff
    /// has become disabled.
    /// </summary>
    public bool Disappear(BuffObj _buffObj, int _deep, long _timeline)
    {
        if (_buffObj == null)
        {
            return false;
        }

        _buffObj.EndBuff();

        //派遣buff
        if (_buffObj.BuffRefObj.disappear_effect.Count > 0)
        {
            EffectCommand.directDealEffectList(
                _buffObj.getEffectCaster(),
                _buffObj.getEffectTarget(_buffObj.getDefaultTarget()),
                _buffObj.BuffRefObj.disappear_effect, _deep,
                _timeline);
        }

        //Buff是否有效
        if (_buffObj.IsEnable())
        {
            return false;
        }

        //移除Buff
        if (_m_lBuffList.Remove(_buffObj))
        {
            bool _wasIgnoreCollide = ignoreCollideCount > 0;
            RemoveCount(_buffObj);
            _onShieldChg(_buffObj, -_buffObj.Shield);
            //清空数据
            _buffObj.Clear();
            if(_wasIgnoreCollide && ignoreCollideCount <= 0){
                _m_sActor.resumePos(_timeline);
            }
        }

        return true;
    }

    /// <summary>
    /// Claims the actor-level slot for each override its config asks for; a later buff overwrites
    /// an earlier one. change_model applies only when non-null with a nonzero mainId.
    /// </summary>
    private void Command(BuffObj _buffObj)
    {
        if (_buffObj == null)
        {
            return;
        }
        if (_buffObj.BuffRefObj.taunt)
        {
            _m_sActor.SetTaunt(_buffObj);
        }
        if (_buffObj.BuffRefObj.is_prior_tar)
        {
            _m_sActor.SetPriorTarBuff(_buffObj);
        }
        if (_buffObj.BuffRefObj.is_main_path)
        {
            _m_sActor.setMainPathBuff(_buffObj);
        }
        if (_buffObj.BuffRefObj.change_team > 0) {
            _m_sActor.SetTeam(_buffObj);
        }
        if (_buffObj.BuffRefObj.change_model != null && _buffObj.BuffRefObj.change_model.mainId != 0){
            _m_sActor.SetModel(_buffObj);
        }
    }

    /// <summary>
    /// Used when a parry or shield check leaves a buff disabled; runs broken_effect_list, which may
    /// be null, then detaches like _removeBuff.
    /// </summary>
    private bool Broken(BuffObj _buffObj, int _deep, long _timeline)
    {
        if (_buffObj == null)
        {
            return false;
        }
        _buffObj.EndBuff();

        //派遣buff
        if (_buffObj.BuffRefObj.broken_effect_list != null && _buffObj.BuffRefObj.broken_effect_list.Count > 0)
        {
            EffectCommand.directDealEffectList(
                _buffObj.getEffectCaster(),
                _buffObj.getEffectTarget(_buffObj.getDefaultTarget()),
                _buffObj.BuffRefObj.broken_effect_list, _deep,
                _timeline);
        }

        //Buff是否有效
        if (_buffObj.IsEnable())
        {
            return false;
        }

        //移除Buff
        if (_m_lBuffList.Remove(_buffObj))
        {
            bool _wasIgnoreCollide = ignoreCollideCount > 0;
            RemoveCount(_buffObj);
            _onShieldChg(_buffObj, -_buffObj.Shield);
            //清空数据
            _buffObj.Clear();
            if(_wasIgnoreCollide && ignoreCollideCount <= 0){
                _m_sActor.resumePos(_timeline);
            }
        }

        return true;
    }

    /// <summary>
    /// Every buff is asked to parry, even after one succeeds, and any success makes the result
    /// true. A buff that parried and is now disabled is broken.
    /// </summary>
    public bool CheckParry(EWCGDmgType _dmgType, int _deep, long _timeline)
    {
        BuffObj _buffObj = null;
        bool _isParry = false;
		_m_lTempList.Clear();
		_m_lTempList.AddRange(_m_lBuffList);
        for (int _i = 0; _i < _m_lTempList.Count; _i++)
        {
            _buffObj = _m_lTempList[_i];

			if(_buffObj.Parry(_dmgType))
			{
                _isParry = true;
				if(!_buffObj.IsEnable())
				{
					Broken(_buffObj, _deep, _timeline);
				}
			}
        }
        return _isParry;
    }

    /// <summary>
    /// _value is the remaining damage, passed by ref through each buff's RecDmg, and the loop stops
    /// once it is zero or less. Returns true when nothing is left; if one buff lowers 100 to 40 and
    /// the next to 0, the result is true.
    /// </summary>
    public bool CheckShield(EWCGDmgType _dmgType, ref long _value, int _deep, long _timeline)
    {
        BuffObj _buffObj = null;
		_m_lTempList.Clear();
		_m_lTempList.AddRange(_m_lBuffList);
        for (int _i = 0; _i < _m_lTempList.Count; _i++)
        {
			if(_value <= 0)
			{
				break;
			}
            _buffObj = _m_lTempList[_i];

            if (_buffObj.RecDmg(_dmgType, ref _value) && !_buffObj.IsEnable())
            {
                Broken(_buffObj, _deep, _timeline);
            }
        }
        return _value <= 0;
    }

    /// <summary>
    /// 触发buff
    /// </summary>
    /// <param name="_target"></param>
    /// <param name="_variableInfo"></param>
    /// <param name="_deep"></param>
    /// <param name="_timeline"></param>
    public void Trigger(EWCGSkillTriggerType _triggerType, _AWCGAIBasicTarInfo _target, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        BuffObj _buffObj = null;
		_m_lTempList.Clear();
		_m_lTempList.AddRange(_m_lBuffList);
        for (int _i = 0; _i < _m_lTempList.Count; _i++)
        {
            _buffObj = _m_lTempList[_i];
            if ( !_buffObj.IsEnable() )
            {
                continue;
            }

            LANRARIABuffTriggerTypeAndEffectInfo skillEffectInfo;
			WCGActorLogic _caster = _buffObj.getEffectCaster();

			if(_buffObj.BuffRefObj == null || _buffObj.BuffRefObj.trigger_effect_list == null)
			{
				continue;
			}
            for (int j = 0; j < _buffObj.BuffRefObj.trigger_effect_list.Count; j++)
            {
                skillEffectInfo = _buffObj.BuffRefObj.trigger_effect_list[j];
                if (skillEffectInfo == null)
                {
                    continue;
                }
                if (skillEffectInfo.trigger_type == _triggerType)
                {
                    // A chance of zero or less skips the roll and always fires. Otherwise a draw
                    // from Random(10000, ...) above the chance skips the entry: with chance 2500,
                    // a draw of 3000 skips and 2000 fires.
                    if (skillEffectInfo.trigger_effect_list_chance > 0.0f)
                    {
                        int _r = Actor.BelongTeam.BattleMgr.Random(10000, _timeline);
                        if ( _r > skillEffectInfo.trigger_effect_list_chance)
                        { continue; }
                    }
                    _buffObj.AddTriggerCount();

                    //施法者改用当前的buffer施放者（部分对分攻效果buff有效）                   
                    EffectCommand.directDealEffectList(_caster, _buffObj.getEffectTarget(_target), skillEffectInfo.trigger_effect_list, _variableInfo, _deep, _timeline);
                    if (!_buffObj.IsEnable())
                    {
                        Disappear(_buffObj, _deep, _timeline);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 时间Tick
    /// </summary>
    /// <param name="_timeline"></param>
    public void Tick(long _timeline)
    {
        BuffObj _buffObj = null;
		_m_lTempList.Clear();
		_m_lTempList.AddRange(_m_lBuffList);
        for (int _i = 0; _i < _m_lTempList.Count; _i++)
        {
            _buffObj = _m_lTempList[_i];
            if (_buffObj == null)
            {
                continue;
            }

            _buffObj.Tick(_timeline);
            if (!_buffObj.IsEnable())
            {
                Disappear(_buffObj, 0, _timeline);
            }
        }
    }

    /// <summary>
    /// Lists buffs as "id-&gt;layers" joined by ":", such as "1001-&gt;2:1002-&gt;1".
    /// </summary>
    public override string ToString()
    {
        List<string> _ret = new List<string>();
        for (int i = 0; i < _m_lBuffList.Count; i++)
        {
            _ret.Add(_m_lBuffList[i].BuffRefObj.id + "->" + _m_lBuffList[i].Layers);
        }
        return string.Join(":" , _ret.ToArray());
    }

    /// <summary>
    /// A change of zero is ignored; adds and removals pass +Shield and -Shield. protected internal
    /// lets other types in the assembly report shield changes too.
    /// </summary>
    protected internal void _onShieldChg(BuffObj _buffObj, long _chgValue)
    {
        if(_chgValue == 0){return;}
        _m_fTotalShield += _chgValue;
    }
}
