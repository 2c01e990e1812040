/*
 * Preloads and caches everything a battle needs: terrain, actor models, visual effects, sounds, AI
 * scripts and auto-battle scripts. PreloadMap, PreloadRace and PreloadActor each count their
 * expected sub-loads into an ALStepCounter and pass one step-completion callback to every
 * sub-load, so the caller's callback runs once all counted steps have finished. Each sub-load
 * finishes its step on every path, including a zero id, a missing reference or a missing file, so
 * one failure cannot stall the count. The load callbacks store models, effects and terrain in
 * dictionaries under a key built by ALCommon.mergeInt from mainId and subId, and the Get methods
 * later look them up with the same key. ClearCache empties every cache and discards the shared
 * container that received each created object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections.Generic;


using GarvaFen;

public class WCGPreLoadMgr
{
    #region variables and properties

    #region internal property info struct
    /// <summary>
    /// Tracks one actor level loaded with one skin. It is created and listed before its sub-loads
    /// start, so it can exist while isDone is still false; waiters queued through regDoneDelegate
    /// run when setDone is called.
    /// </summary>
    public class WCGPreloadActorInfo
    {

        public WCGPreloadActorInfo(WCGActorLevel _actorLvl, WCGSkinPropertyRefObj _skinRef)
        {
            _m_alActorLevel = _actorLvl;
            _m_dSkinPropertyRef = _skinRef;

            _m_dDoneDelegate = null;
            _m_bIsDone = false;
        }

        public WCGSkinPropertyRefObj skinPropertyRef
        {
            get
            {
                return _m_dSkinPropertyRef;
            }
        }

        public WCGActorLevel actorLevel
        {
            get
            {
                return _m_alActorLevel;
            }
        }
        private WCGSkinPropertyRefObj _m_dSkinPropertyRef;

        private WCGActorLevel _m_alActorLevel;

        private Action _m_dDoneDelegate;

        private bool _m_bIsDone;

        public bool isDone
        {
            get
            {
                return _m_bIsDone;
            }
        }

        /// <summary>
        /// A null callback is ignored. If loading has already finished, the callback runs at once
        /// instead of being queued, so a late caller is still notified exactly once.
        /// </summary>
        public void regDoneDelegate(Action _done)
        {
            if (_done == null)
            {
                return;
            }
            if (_m_bIsDone)
            {
                _done();
                return;
            }
            _m_dDoneDelegate += _done;
        }

        /// <summary>
        /// The flag is set before the queued callbacks run, so a callback that registers another
        /// waiter sees isDone as true and has that waiter run immediately.
        /// </summary>
        public void setDone()
        {
            _m_bIsDone = true;

            if (_m_dDoneDelegate != null)
            {
                _m_dDoneDelegate();
            }
        }
    }
    #endregion

    #region fields
    /// <summary>
    /// Set once in the constructor; PreloadMap reads the map, battle info, dungeon and the battle
    /// manager's own PreloadMgr through it.
    /// </summary>
    private WCGBattleMgr _m_sBattleMgr = null;
    /// <summary>
    /// One entry per actor level and skin pair, added when loading starts rather than when it ends;
    /// getActorPreloadInfo scans it in order.
    /// </summary>
    private List<WCGPreloadActorInfo> _m_lPreLoadedActorList = new List<WCGPreloadActorInfo>();
    /// <summary>
    /// Created model objects keyed by the mergeInt key; the first object stored for a key is kept
    /// and later loads of that key are ignored.
    /// </summary>
    private Dictionary<long, GameObject> _m_dModelMap = new Dictionary<long, GameObject>();
    /// <summary>
    /// Parsed AI scripts keyed by AI id; an id whose file fails to parse is never stored, so the
    /// next request reads the file again.
    /// </summary>
    private Dictionary<int, WCGMainAIRef> _m_dAIRefMap = new Dictionary<int, WCGMainAIRef>();
    /// <summary>
    /// Parsed auto-battle scripts keyed by their index, filled the same way as the AI map.
    /// </summary>
    private Dictionary<int, WCGAutoBattleRef> _m_dABRefMap = new Dictionary<int, WCGAutoBattleRef>();
    /// <summary>
    /// Effect components keyed by the mergeInt key. A key can map to null when the effect object
    /// could not be created or lacked WCGSfxMono, which GetSfx reports as found.
    /// </summary>
    private Dictionary<long, WCGSfxMono> _m_lSfxMap = new Dictionary<long, WCGSfxMono>();
    private Dictionary<long, WCGSOTerrain> _m_dTerrainMap = new Dictionary<long, WCGSOTerrain>();

    /// <summary>
    /// Passed to every createObj call, so ClearCache can discard all created terrain, model and
    /// effect objects through it.
    /// </summary>
    private ALResObjListContainer _m_alResObjList = new ALResObjListContainer();
    #endregion

    #endregion

    #region function
    /// <summary>
    /// The manager is not checked here; PreloadMap returns without doing anything when it is null.
    /// </summary>
    public WCGPreLoadMgr(WCGBattleMgr _mgr)
    {
        _m_sBattleMgr = _mgr;
    }

    /// <summary>
    /// If the battle manager, its map or its battle info is null, the method returns without
    /// calling either delegate, so the caller gets no progress and no completion.
    /// </summary>
    public void PreloadMap(Action<float> _processDelegate, Action _loadedCall)
    {
        if (_m_sBattleMgr == null || _m_sBattleMgr.MapRef == null || _m_sBattleMgr.BattleInfo == null)
        {
            return;
        }

        // Each wave needs one step per actor, one per hero and one for its race. Example: two
        // waves with three actors and one hero each give (3+1+1)*2 = 10.
        int _totalStep = 0; //计算总任务量
        List<_AWCGOpponent> _waveInfolist = _m_sBattleMgr.BattleInfo.opponentList;
        for (int i = 0; i < _waveInfolist.Count; ++i)
        {
            _totalStep += _waveInfolist[i].actorIds.Count;
            _totalStep += _waveInfolist[i].heroIds.Count;
            _totalStep++;
        }    
        // One more step per wave for its auto-battle script. With the example above this makes 12;
        // one terrain step and, say, four mobs bring the total to 17.
        _totalStep += _waveInfolist.Count;//加载Wave AI
        List<WCGMobRef> _mobList = _m_sBattleMgr.DungeonRef.mobList;
      
        // The total must be set before any sub-load starts, because a sub-load that finishes on
        // the spot advances the counter immediately.
        ALStepCounter stepCounter = new ALStepCounter();
        stepCounter.resetStepInfo();
        stepCounter.chgTotalStepCount(1); //Terrain
        stepCounter.chgTotalStepCount(_mobList.Count);
        stepCounter.chgTotalStepCount(_totalStep);

        stepCounter.regAllDoneDelegate(_loadedCall);

        // Progress is reported before the step is counted, so with 17 steps the first report is
        // 0/17 and the last is 16/17. The final completion arrives through _loadedCall, which is
        // registered on the counter.
        Action _stepDone = delegate() 
        {
            _processDelegate((float)stepCounter.doneStep / (float)stepCounter.totalStep); 
            stepCounter.addDoneStepCount(); 
        };

        // Terrain takes exactly the single step added for it above, whether or not a terrain index
        // is set.
        _preloadTearrain(_m_sBattleMgr.MapRef.terrian, _stepDone);

        WCGActorRefObj tActorRef = null;
        WCGActorLevel tActorLevel = null;
        //加载场景势力和场景单位
        for (int i = 0; i < _mobList.Count; ++i)
        {
            WCGMobRef _mobRefUnit = _mobList[i];
            // An unknown mob id still uses up its step, so the total stays consistent.
            tActorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_mobRefUnit.mobId);
            if (tActorRef == null)
            {
                _stepDone();
                continue;
            }

            tActorLevel = tActorRef.GetLevelInfo(_mobRefUnit.level);
            // Mobs are loaded at their configured level with no skin, through the battle manager's
            // preload manager.
            _m_sBattleMgr.PreloadMgr.PreloadActor(tActorRef, _mobRefUnit.level, tActorLevel, _stepDone, null);
        }

        for (int i = 0; i < _waveInfolist.Count; ++i)
        {
            _AWCGOpponent _waveUnit = _waveInfolist[i];
            // A race id with no reference reaches PreloadRace as null, which completes the single
            // race step counted for this wave.
            _m_sBattleMgr.PreloadMgr.PreloadRace(WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_waveUnit.raceId), _stepDone);
            for (int j = 0; j < _waveUnit.actorIds.Count; ++j)
            {
                WCGLinkActor _waveActorRefUnit = _waveUnit.actorIds[j];
                tActorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_waveActorRefUnit.Id);
                if (tActorRef == null)
                {
                    _stepDone();
                    continue;
                }

                tActorLevel = tActorRef.GetLevelInfo(_waveActorRefUnit.level);
                // Wave actors carry a skin id, and the skin reference found for it changes the
                // model, effects and sounds that are loaded.
                _m_sBattleMgr.PreloadMgr.PreloadActor(tActorRef, _waveActorRefUnit.level, tActorLevel, _stepDone, tActorRef.getSkinPropertyInfo(_waveActorRefUnit.skinID));
            }

            for (int j = 0; j < _waveUnit.heroIds.Count; ++j)
            {
                WCGLinkActor _waveHeroRefUnit = _waveUnit.heroIds[j];
                tActorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_waveHeroRefUnit.Id);

                if (tActorRef == null)
                {
                    _stepDone();
                    continue;
                }

                tActorLevel = tActorRef.GetLevelInfo(_waveHeroRefUnit.level);
                _m_sBattleMgr.PreloadMgr.PreloadActor(tActorRef, _waveHeroRefUnit.level, tActorLevel, _stepDone, tActorRef.getSkinPropertyInfo(_waveHeroRefUnit.skinID));
            }

            //加载AI
            PreloadAutoBattleRef(_waveUnit.AutoBattleID, _stepDone);
        }
    }

    /// <summary>
    /// A null race completes at once, so callers can count a race as exactly one step whether or
    /// not it exists.
    /// </summary>
    public void PreloadRace(WCGRaceRefObj _raceRef, Action _loadedCall)
    {

        if (_raceRef == null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        GarvaFen.ALStepCounter stepCounter = new GarvaFen.ALStepCounter();
        stepCounter.resetStepInfo();
        // Three fixed steps for the city, broken-mine and mine actors, plus one step for each
        // building and each unit in the race lists.
        stepCounter.chgTotalStepCount(3 + _raceRef.race_actor_list.Count+_raceRef.race_unit_list.Count);

        stepCounter.regAllDoneDelegate(_loadedCall);

        //加载势力主城
        PreloadActor(_raceRef.race_city_id, 1, 0, stepCounter.addDoneStepCount);
        // Every race actor is loaded at level 1 with skin id 0; an id of 0 for a missing entry
        // finishes its step without loading.
        PreloadActor(_raceRef.race_broken_mine_id, 1, 0, stepCounter.addDoneStepCount);
        PreloadActor(_raceRef.race_mine_id, 1, 0, stepCounter.addDoneStepCount);

        //加载势力建筑
        for (int i = 0; i < _raceRef.race_actor_list.Count; ++i)
        {
            PreloadActor(_raceRef.race_actor_list[i], 1, 0, stepCounter.addDoneStepCount);
        }

        //加载势力兵种
        for (int i = 0; i < _raceRef.race_unit_list.Count; ++i)
        {
            PreloadActor(_raceRef.race_unit_list[i], 1, 0, stepCounter.addDoneStepCount);
        }
    }

    /// <summary>
    /// Resolves the actor and its level from ids, then uses the reference-based overload. An id of
    /// 0, an unknown actor or an unknown level finishes with the callback, and the last two also
    /// log an error.
    /// </summary>
    public void PreloadActor(long _actorId, int _level, long _skinID, Action _loadedCall)
    {
        if (_actorId == 0)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        WCGActorRefObj _actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorId);
        if (_actorRef == null)
        {
            Debug.LogError("Can not find Actor: " + _actorId);

            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        // The skin id is turned into a skin reference below through getSkinPropertyInfo.
        WCGActorLevel _actorLevel = _actorRef.GetLevelInfo(_level);
        if (_actorLevel == null)
        {
            Debug.LogError("Can not find Actor: " + _actorId + " Level: " + _level);
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        PreloadActor(_actorRef, _level, _actorLevel, _loadedCall, _actorRef.getSkinPropertyInfo(_skinID));
    }

    /// <summary>
    /// Loads one actor level with an optional skin and everything it links to, calling _loadedCall
    /// once. When the pair has already been started, the callback runs at once without waiting for
    /// that load to finish. This lets a chain of linked actors that leads back to an actor still
    /// loading complete instead of waiting on itself.
    /// </summary>
    public void PreloadActor(WCGActorRefObj _actorRef, int _level, WCGActorLevel _actorLevel, Action _loadedCall, WCGSkinPropertyRefObj _propertyRef)
    {
        if (_actorLevel == null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        // Matching uses both the level and the skin, so the same level with two skins is loaded
        // twice.
        WCGPreloadActorInfo _info = getActorPreloadInfo(_actorLevel, _propertyRef);
        if (_info != null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        // The count must equal the number of sub-loads started below. The six fixed steps here
        // plus the five added later cover one model, two AIs, five named sounds and three single
        // linked actors (6 + 5 = 1 + 2 + 5 + 3).
        int _totalStep = 0;

        //加载Actor模型
        _totalStep++;

        //加载ai
        _totalStep++;//加载pve ai
        _totalStep++;//加载战斗ai

        //加载普通音效
        _totalStep++;
        //加载语音
        _totalStep++;
        //加载建造音效
        _totalStep++;

        //加载所有特效
        List<long> _sfxIdList = new List<long>();
        // Effect ids are gathered first so the count is known before loading begins. Duplicate ids
        // are kept, and each one takes its own step.
        WCGActorSkill _actorSkill = null;
        LANRARIASkillRefObj _skillRef = null;
        LANRARIASkillLevelObj _skillLevelRef = null;
        LANRARIASkillActiveEffect _actEffectRef = null;
        // The level's own effects plus the actor's birth and death effects always add two entries,
        // even when those ids are 0.
        _sfxIdList.AddRange(_actorLevel.link_effect_list);
        _sfxIdList.Add(_actorRef.birth_sfx_id);
        _sfxIdList.Add(_actorRef.death_sfx_id);

        for (int i = 0; i < _actorLevel.skill_info_list.Count; ++i)
        {
            _actorSkill = _actorLevel.skill_info_list[i];
            _skillRef = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_actorSkill.skillId);
            if (_skillRef == null)
            {
                continue;
            }

            _skillLevelRef = _skillRef.getLevelInfo(_actorSkill.level);
            if (_skillLevelRef == null)
            {
                continue;
            }

            // Each effect group has a chance list and a no-chance list, and both are scanned the
            // same way for self, target and bullet effects.
            for (int j = 0; j < _skillLevelRef.active_effect_list_groups.Count; ++j)
            {
                LANRARIASkillActiveEffectGroup _aeGroup = _skillLevelRef.active_effect_list_groups[j];
                for (int iChance = 0; iChance < _aeGroup.chanceList.Count; ++iChance)
                {
                    _actEffectRef = _aeGroup.chanceList[iChance];
                    if (_actEffectRef.self_sfx_id.Count > 0)
                    {
                        _sfxIdList.AddRange(_actEffectRef.self_sfx_id);
                    }
                    if (_actEffectRef.target_sfx_Id.Count > 0)
                    {
                        _sfxIdList.AddRange(_actEffectRef.target_sfx_Id);
                    }
                    // A bullet adds its effect list and its hit effect. If the bullet reference is
                    // missing, the rest of that effect entry is skipped, which adds nothing here
                    // because the bullet is the last item checked.
                    if (_actEffectRef.bullet_id > 0)
                    {
                        LANRARIABulletRefObj _bulletRef = WCGSingleton<WCGRefCoreMgr>.instance.bulletMap.getRef(_actEffectRef.bullet_id);
                        if (_bulletRef == null)
                        {
                            continue;
                        }
                        _sfxIdList.AddRange(_bulletRef.sfx_id);
                        _sfxIdList.Add(_bulletRef.hit_sfx_id);
                    }
                }
                // Same collection as the chance list, for effects that apply without a chance
                // roll.
                for (int ino=0;ino< _aeGroup.noChanceList.Count;++ino)
                {
                    _actEffectRef = _aeGroup.noChanceList[ino];
                    if (_actEffectRef.self_sfx_id.Count > 0)
                    {
                        _sfxIdList.AddRange(_actEffectRef.self_sfx_id);
                    }
                    if (_actEffectRef.target_sfx_Id.Count > 0)
                    {
                        _sfxIdList.AddRange(_actEffectRef.target_sfx_Id);
                    }
                    if (_actEffectRef.bullet_id > 0)
                    {
                        LANRARIABulletRefObj _bulletRef = WCGSingleton<WCGRefCoreMgr>.instance.bulletMap.getRef(_actEffectRef.bullet_id);
                        if (_bulletRef == null)
                        {
                            continue;
                        }
                        _sfxIdList.AddRange(_bulletRef.sfx_id);
                        _sfxIdList.Add(_bulletRef.hit_sfx_id);
                    }
                }
            }
        }

        //加载子actor模型
        _totalStep += _actorLevel.linked_actor_list.Count;
        // Worked example: 2 link effects, birth and death, one chance effect with 1 self effect
        // and a bullet with 2 effects plus its hit effect give 8 effect ids. With 1 link audio and
        // 1 linked actor, the total is 6 + 1 + 8 + 1 + 5 = 21 steps.
        _totalStep += _sfxIdList.Count;
        _totalStep += _actorLevel.link_audio_list.Count;

        _totalStep += 5;

        // The info is listed before any sub-load starts so that a nested load of the same pair,
        // reached through linked actors, finds it and returns at once.
        _info = new WCGPreloadActorInfo(_actorLevel, _propertyRef);
        _info.regDoneDelegate(_loadedCall);

        _m_lPreLoadedActorList.Add(_info);

        ALStepCounter stepCounter = new ALStepCounter();
        stepCounter.resetStepInfo();
        stepCounter.chgTotalStepCount(_totalStep);
        // Counter completion marks the info done, and that runs the registered _loadedCall along
        // with any waiters added later through LoadActor.
        stepCounter.regAllDoneDelegate(_info.setDone);


        // A skin chooses the model index in place of the level's own, and both pick the
        // low-clarity variant when the game setting asks for it.
        _preLoadModel((_propertyRef == null) ? (_actorLevel.getModelIdx(WCGGameSetting.instance.usingLowActorClarity)):(_propertyRef.getModelIdx(WCGGameSetting.instance.usingLowActorClarity)), stepCounter.addDoneStepCount);
        // The main AI and the defence AI are the two counted AI steps; an id of 0 or less
        // completes its step without reading a file.
        _preLoadAI(_actorLevel.aiId, stepCounter.addDoneStepCount);
        _preLoadAI(_actorLevel.defence_ai_id, stepCounter.addDoneStepCount);

        for (int i = 0; i < _sfxIdList.Count; ++i)
        {
            long _sfxId = _sfxIdList[i];
            // Ids of 0 or less, including unset birth and death effects, complete their step
            // without a lookup.
            if (_sfxId <= 0)
            {
                stepCounter.addDoneStepCount();
                continue;
            }

            // The skin may map an effect id to its own replacement before the reference is looked
            // up.
            if (_propertyRef != null)
            {
                _sfxId = _propertyRef.getReplaceSfxID(_sfxId);
            }

            LANRARIASfxRefObj _sfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_sfxId);
            if (_sfxRef == null)
            {
                stepCounter.addDoneStepCount();
                continue;
            }

            preLoadSfx(_sfxRef.sfx_index, stepCounter.addDoneStepCount);
        }
        //加载link_audio_list，即施法提示音效
        for (int i=0;i< _actorLevel.link_audio_list.Count;++i)
        {
            // Each positive link audio id is loaded with the same skin replacement used for the
            // named sounds.
            long _audioId = _actorLevel.link_audio_list[i];
            if (_audioId <= 0)
            {
                stepCounter.addDoneStepCount();
                continue;
            }

            _preLoadAudio(_audioId, _propertyRef, stepCounter.addDoneStepCount);
        }

        // These five sounds are the fixed audio steps; a missing or zero id completes inside
        // _preLoadAudio.
        _preLoadAudio(_actorRef.production_complete, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadAudio(_actorRef.appearance_sound, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadAudio(_actorRef.dead_sound, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadAudio(_actorRef.buildingtouch_sound, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadAudio(_actorRef.birth_sound, _propertyRef, stepCounter.addDoneStepCount);

        // Condition, evolve and premise actors are loaded at this actor's level with the same
        // skin, each through PreloadActor, and each fills one step.
        _preLoadLinkActor(_actorLevel.condition_actor, _level, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadLinkActor(_actorLevel.evolve_actor, _level, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadLinkActor(_actorLevel.premise_building, _level, _propertyRef, stepCounter.addDoneStepCount);
        for (int i = 0; i < _actorLevel.linked_actor_list.Count; ++i)
        {
            // Linked actors carry their own level, and each one fills one of the steps added for
            // linked_actor_list.
            _preLoadLinkActor(_actorLevel.linked_actor_list[i], _propertyRef, stepCounter.addDoneStepCount);
        }

    }

    /// <summary>
    /// Reading and parsing run inline, so the callback has already run when this returns.
    /// </summary>
    public void PreloadAutoBattleRef(int _abRefIdx, Action _loadedCall)
    {
            _preLoadAB_Battle(_abRefIdx, _loadedCall);       
    }

    /// <summary>
    /// Null text is ignored, and an index that is already stored keeps its first parsed script.
    /// </summary>
    private void __OnAB_BattleLoaded(int _abRefIdx, string _aiTxt)
    {
        if (_aiTxt == null)
        {
            return;
        }
        if (_m_dABRefMap.ContainsKey(_abRefIdx))
        {
            return;
        }
        // A parse failure is logged and nothing is stored, so the caller's step still completes
        // and a later request reads the file again.
        try
        {
            WCGAutoBattleRef _abRef = WCGAutoBattleRef.read(_aiTxt, _abRefIdx);
            _m_dABRefMap[_abRefIdx] = _abRef;
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Reads the script file ab_&lt;index&gt; from the ab_battle folder under the local patch path.
    /// For example, index 12 reads ab_battle/ab_12.
    /// </summary>
    protected internal void _preLoadAB_Battle(int _abRefIdx, Action _loadedCall)
    {
        if (_abRefIdx <= 0)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        // A cached index completes without touching the file system.
        if (_m_dABRefMap.ContainsKey(_abRefIdx))
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }
        // A missing file leaves the reader null, so the check below completes the step and logs.
        string _file = WCGGameResCore.instance._patchInfo.patchLocalFullPath + "/ab_battle/ab_" + _abRefIdx;
        StreamReader _reader = File.Exists(_file) ? new StreamReader(_file) : null;
        if (_reader == null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            Debug.LogError("read ab_battle " + _abRefIdx + " Error!");
            return;
        }
        // The whole file is read at once and parsed before the reader is closed.
        string _aiTxt = _reader.ReadToEnd();
        __OnAB_BattleLoaded(_abRefIdx, _aiTxt);

        _reader.Close();
        _reader.Dispose();

        // The step completes whether or not parsing succeeded.
        if (_loadedCall != null)
        {
            _loadedCall();
        }
    }

    //加载AI文件
    public void loadAI(int _aiId, System.Action _loadedCall)
    {
        // Public entry to the AI loader; it is also synchronous and caches by AI id.
        _preLoadAI(_aiId, _loadedCall);
    }

    //资源加载
    public void LoadActor(WCGActorRefObj _actorRef, int _level, WCGActorLevel _actorLevel, WCGSkinPropertyRefObj _propertyRef, Action _loadedCall)
    {
        // Loads an actor like PreloadActor but waits for it. When the pair has already been
        // started, the callback is queued on that info and runs only once loading is done, or at
        // once if it already is.
        if (_actorLevel == null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        // Because the info is listed before its sub-loads, a waiter added here during a load runs
        // when that load's counter finishes.
        WCGPreloadActorInfo _info = getActorPreloadInfo(_actorLevel, _propertyRef);
        if (_info != null)
        {
            _info.regDoneDelegate(_loadedCall);
            return;
        }

        int _totalStep = 0;

        //加载Actor模型
        _totalStep++;

        //加载ai
        _totalStep++;//加载pve ai
        _totalStep++;//加载战斗ai

        //加载普通音效
        _totalStep++;
        //加载语音
        _totalStep++;
        //加载建造音效
        _totalStep++;

        //加载所有特效
        List<long> _sfxIdList = new List<long>();
        WCGActorSkill _actorSkill = null;
        LANRARIASkillRefObj _skillRef = null;
        LANRARIASkillLevelObj _skillLevelRef = null;
        LANRARIASkillActiveEffect _actEffectRef = null;
        _sfxIdList.AddRange(_actorLevel.link_effect_list);
        _sfxIdList.Add(_actorRef.birth_sfx_id);
        _sfxIdList.Add(_actorRef.death_sfx_id);

        for (int i = 0; i < _actorLevel.skill_info_list.Count; ++i)
        {
            _actorSkill = _actorLevel.skill_info_list[i];
            _skillRef = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_actorSkill.skillId);
            if (_skillRef == null)
            {
                continue;
            }

            _skillLevelRef = _skillRef.getLevelInfo(_actorSkill.level);
            if (_skillLevelRef == null)
            {
                continue;
            }

            for (int j = 0; j < _skillLevelRef.active_effect_list_groups.Count; ++j)
            {
                LANRARIASkillActiveEffectGroup _aeGroup = _skillLevelRef.active_effect_list_groups[j];
                for (int iChance=0;iChance<_aeGroup.chanceList.Count;++iChance)
                {
                    _actEffectRef = _aeGroup.chanceList[iChance];
                    if (_actEffectRef.self_sfx_id.Count > 0)
                    {
                        _sfxIdList.AddRange(_actEffectRef.self_sfx_id);
                    }
                    if (_actEffectRef.target_sfx_Id.Count > 0)
                    {
                        _sfxIdList.AddRange(_actEffectRef.target_sfx_Id);
                    }
                    if (_actEffectRef.bullet_id > 0)
                    {
                        LANRARIABulletRefObj _bulletRef = WCGSingleton<WCGRefCoreMgr>.instance.bulletMap.getRef(_actEffectRef.bullet_id);
                        if (_bulletRef == null)
                        {
                            continue;
                        }
                        _sfxIdList.AddRange(_bulletRef.sfx_id);
                        _sfxIdList.Add(_bulletRef.hit_sfx_id);
                    }
                }
                for (int iNo = 0;iNo<_aeGroup.noChanceList.Count;++iNo)
                {
                    _actEffectRef= _aeGroup.noChanceList[iNo];
                    if (_actEffectRef.self_sfx_id.Count > 0)
                    {
                        _sfxIdList.AddRange(_actEffectRef.self_sfx_id);
                    }
                    if (_actEffectRef.target_sfx_Id.Count > 0)
                    {
                        _sfxIdList.AddRange(_actEffectRef.target_sfx_Id);
                    }
                    if (_actEffectRef.bullet_id > 0)
                    {
                        LANRARIABulletRefObj _bulletRef = WCGSingleton<WCGRefCoreMgr>.instance.bulletMap.getRef(_actEffectRef.bullet_id);
                        if (_bulletRef == null)
                        {
                            continue;
                        }
                        _sfxIdList.AddRange(_bulletRef.sfx_id);
                        _sfxIdList.Add(_bulletRef.hit_sfx_id);
                    }
                }
            }
        }
       
        // No steps are counted for linked_actor_list here, and no such loads are started below, so
        // the total still matches the calls.
        _totalStep += _sfxIdList.Count;
        _totalStep += _actorLevel.link_audio_list.Count;

        _totalStep += 5;

        // Registering before listing and starting the loads means a synchronous completion still
        // reaches _loadedCall.
        _info = new WCGPreloadActorInfo(_actorLevel, _propertyRef);
        _info.regDoneDelegate(_loadedCall);

        _m_lPreLoadedActorList.Add(_info);

        ALStepCounter stepCounter = new ALStepCounter();
        stepCounter.resetStepInfo();
        stepCounter.chgTotalStepCount(_totalStep);
        stepCounter.regAllDoneDelegate(_info.setDone);

        // The same model choice as PreloadActor: skin model when a skin is given, level model
        // otherwise, each in the clarity the settings ask for.
        _preLoadModel((_propertyRef == null)?(_actorLevel.getModelIdx(WCGGameSetting.instance.usingLowActorClarity)):(_propertyRef.getModelIdx(WCGGameSetting.instance.usingLowActorClarity)), stepCounter.addDoneStepCount);
        _preLoadAI(_actorLevel.aiId, stepCounter.addDoneStepCount);
        _preLoadAI(_actorLevel.defence_ai_id, stepCounter.addDoneStepCount);

        //加载所有特效
        for (int i = 0; i < _sfxIdList.Count; ++i)
        {
            long _sfxId = _sfxIdList[i];
            if (_sfxId <= 0)
            {
                stepCounter.addDoneStepCount();
                continue;
            }

            if (_propertyRef != null)
            {
                _sfxId = _propertyRef.getReplaceSfxID(_sfxId);
            }

            LANRARIASfxRefObj _sfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_sfxId);
            if (_sfxRef == null)
            {
                stepCounter.addDoneStepCount();
                continue;
            }

            preLoadSfx(_sfxRef.sfx_index, stepCounter.addDoneStepCount);
        }
        //加载link_audio_list，即施法提示音效
        for (int i = 0; i < _actorLevel.link_audio_list.Count; ++i)
        {
            long _audioId = _actorLevel.link_audio_list[i];
            if (_audioId <= 0)
            {
                stepCounter.addDoneStepCount();
                continue;
            }

            _preLoadAudio(_audioId, _propertyRef, stepCounter.addDoneStepCount);
        }

        _preLoadAudio(_actorRef.production_complete, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadAudio(_actorRef.appearance_sound, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadAudio(_actorRef.dead_sound, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadAudio(_actorRef.buildingtouch_sound, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadAudio(_actorRef.birth_sound, _propertyRef, stepCounter.addDoneStepCount);

        // These nested actors go through PreloadActor, so they complete without waiting for any
        // copy that is already loading.
        _preLoadLinkActor(_actorLevel.condition_actor, _level, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadLinkActor(_actorLevel.evolve_actor, _level, _propertyRef, stepCounter.addDoneStepCount);
        _preLoadLinkActor(_actorLevel.premise_building, _level, _propertyRef, stepCounter.addDoneStepCount);
    }

    /// <summary>
    /// True as soon as loading of the pair has started, not only once it has finished; use isDone
    /// on the info to tell the two apart.
    /// </summary>
    public bool isActorPreloaded(WCGActorLevel _actorLevel, WCGSkinPropertyRefObj _skinRef)
    {
        WCGPreloadActorInfo _info = getActorPreloadInfo(_actorLevel, _skinRef);

        if (_info == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// A linear scan of the preload list; a null level always returns null.
    /// </summary>
    public WCGPreloadActorInfo getActorPreloadInfo(WCGActorLevel _actorLevel, WCGSkinPropertyRefObj _skinPropertyRef)
    {
        if (_actorLevel == null)
        {
            return null;
        }

        for (int i = 0; i < _m_lPreLoadedActorList.Count; ++i)
        {
            WCGPreloadActorInfo _unit = _m_lPreLoadedActorList[i];
            if (_unit == null)
            {
                continue;
            }
            // Both the level and the skin must match, and a null skin matches only entries listed
            // with a null skin.
            if (_unit.actorLevel == _actorLevel && _unit.skinPropertyRef == _skinPropertyRef)
            {
                return _unit;
            }
        }

        return null;
    }

    /// <summary>
    /// A null terrain index completes at once; otherwise the step completes in the load callback
    /// after the terrain is stored.
    /// </summary>
    private void _preloadTearrain(WCGGTerrainIndex _terrainId, Action _loadedCall)
    {
        if (_terrainId == null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }
        // The callback stores the result before completing the step, so GetTerrain can find the
        // terrain once the counter advances.
        WCGTerrainResCore.instance.loadObj(_terrainId, delegate(_ATALObjResObj<WCGSOTerrain> x) { OnTerrainLoaded(x); if (_loadedCall != null) { _loadedCall(); } });
    }

    /// <summary>
    /// Finishes its callback on every path: a missing reference finishes here, and an existing one
    /// passes the callback to the battle audio manager's preload.
    /// </summary>
    protected void _preLoadAudio(long _audioId, WCGSkinPropertyRefObj _propertyRef, System.Action _loadedCall)
    {
        if (_propertyRef != null)
        {
            // The skin may swap the sound for its own before the lookup.
            _audioId = _propertyRef.getReplaceAudioID(_audioId);
        }

        WCGAudioRefObj _audioRef = WCGSingleton<WCGRefCoreMgr>.instance.audioMap.getRef(_audioId);
        if (_audioRef == null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        WCGBattlePlayAudioMgr.instance.preload(_audioRef, _loadedCall);
    }

    /// <summary>
    /// Loads a linked actor at the level stored in the link. An unknown actor calls the callback
    /// directly, with no null check, so callers must pass a callback.
    /// </summary>
    protected void _preLoadLinkActor(WCGLinkActor _linkActor, WCGSkinPropertyRefObj _propertyRef, System.Action _loadedCall)
    {
        WCGActorRefObj _actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_linkActor.Id);
        if (_actorRef != null)
        {
            WCGActorLevel _levelRef = _actorRef.GetLevelInfo(_linkActor.level);
            PreloadActor(_actorRef, _linkActor.level, _levelRef, _loadedCall, _propertyRef);
        }
        else
        {
            _loadedCall();
        }
    }

    /// <summary>
    /// Same as the link overload, but with the level given by the caller.
    /// </summary>
    protected void _preLoadLinkActor(long _actorId, int _level, WCGSkinPropertyRefObj _propertyRef, System.Action _loadedCall)
    {
        WCGActorRefObj _actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorId);
        if (_actorRef != null)
        {
            WCGActorLevel _levelRef = _actorRef.GetLevelInfo(_level);
            PreloadActor(_actorRef, _level, _levelRef, _loadedCall, _propertyRef);
        }
        else
        {
            _loadedCall();
        }
    }

    /// <summary>
    /// Reads ai_&lt;id&gt; from the ai folder under the local patch path and runs the callback
    /// inline. An id of 0 or less, a cached id, or a missing file completes without parsing, and
    /// the missing file is also logged.
    /// </summary>
    protected internal void _preLoadAI(int _aiId, System.Action _loadedCall)
    {
        if (_aiId <= 0)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        // A cached id is not read again, and the first parsed script is kept.
        if (_m_dAIRefMap.ContainsKey(_aiId))
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }

        string _file = WCGGameResCore.instance._patchInfo.patchLocalFullPath + "/ai/ai_" + _aiId;
        if (!File.Exists(_file))
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }           
            Debug.LogError("ai file not exist" + _aiId + " Error!");
            return;
        }


        StreamReader _reader = new StreamReader(_file);
        if (_reader == null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
           
            Debug.LogError("read ai " + _aiId + " Error!");
            return;
        }
        // The whole text is read and parsed before the reader is closed, and a parse error is only
        // logged.
        string _aiTxt = _reader.ReadToEnd();
        __OnAILoaded(_aiId, _aiTxt);

        _reader.Close();
        _reader.Dispose();

        // The step completes even when parsing failed, so callers waiting on the counter are never
        // stalled by a bad file.
        if (_loadedCall != null)
        {
            _loadedCall();
        }

    }

    /// <summary>
    /// A null index completes at once. Otherwise the effect is stored by OnSfxLoaded before the
    /// step completes, including the case where it is stored as null.
    /// </summary>
    public void preLoadSfx(WCGGSfxIndex _sfxIndex, System.Action _loadedCall)
    {
        if (_sfxIndex == null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }
        WCGGSfxResCore.instance.loadObj(_sfxIndex, delegate(_ATALObjResObj<GameObject> resObj) { OnSfxLoaded(resObj); if (_loadedCall != null) { _loadedCall(); } });
    }

    /// <summary>
    /// A null model index completes at once, which covers actors with no model for the chosen
    /// clarity.
    /// </summary>
    protected internal void _preLoadModel(WCGModelIndex _model, System.Action _loadedCall)
    {
        if (_model == null)
        {
            if (_loadedCall != null)
            {
                _loadedCall();
            }
            return;
        }
        // The model object is created and cached before the caller's step completes.
        WCGGModelResCore.instance.loadObj(_model, delegate(_ATALObjResObj<GameObject> resObj) { __OnModelLoaded(resObj); if (_loadedCall != null) { _loadedCall(); } });
    }

    /// <summary>
    /// A null result is ignored, and the caller's step still completes in the wrapping delegate.
    /// </summary>
    private void OnTerrainLoaded(_ATALObjResObj<WCGSOTerrain> _terrainResObj)
    {
        if (_terrainResObj == null)
            return;
        // The same mainId and subId merge is used by GetTerrain, so a loaded terrain and its index
        // map to one key.
        long modelIndex = ALCommon.mergeInt(_terrainResObj.mainId, _terrainResObj.subId);
        if (_m_dTerrainMap.ContainsKey(modelIndex))
            return;
        // createObj registers the object in the shared container that ClearCache later discards.
        _m_dTerrainMap[modelIndex] = _terrainResObj.createObj(_m_alResObjList);
    }

    /// <summary>
    /// A null result is ignored, and a key that is already cached keeps its first object.
    /// </summary>
    private void __OnModelLoaded(_ATALObjResObj<GameObject> _modelResObj)
    {
        if (_modelResObj == null)
            return;

        long modelIndex = ALCommon.mergeInt(_modelResObj.mainId, _modelResObj.subId);
        if (_m_dModelMap.ContainsKey(modelIndex))
            return;

        // Stored under the key that GetModel rebuilds from a model index.
        _m_dModelMap[modelIndex] = _modelResObj.createObj(_m_alResObjList);
    }

    /// <summary>
    /// Mirrors the auto-battle handler: null text and ids already stored are ignored.
    /// </summary>
    private void __OnAILoaded(int _aiId, string _aiTxt)
    {
        if (_aiTxt == null)
        {
            return;
        }
        if (_m_dAIRefMap.ContainsKey(_aiId))
        {
            return;
        }
        // A failed parse is logged and not stored, so GetAI returns null for that id.
        try
        {
            WCGMainAIRef _aiRef = WCGMainAIRef.read(_aiTxt,_aiId);
            _m_dAIRefMap[_aiId] = _aiRef;
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// A null result is logged and not cached, so GetSfx later returns false for it.
    /// </summary>
    private void OnSfxLoaded(_ATALObjResObj<GameObject> _resObj)
    {
        if (_resObj == null)
        {
            Debug.LogError("Load sfx res obj is null!");
            return;
        }
        // The first stored result for a key, null or not, is kept.
        long sfxIndex = ALCommon.mergeInt(_resObj.mainId, _resObj.subId);
        if (_m_lSfxMap.ContainsKey(sfxIndex))
            return;

        GameObject _go = _resObj.createObj(_m_alResObjList);
        // A failed creation is cached as null, so GetSfx reports the effect as found but gives no
        // component.
        if (null == _go)
        {
            _m_lSfxMap[sfxIndex] = null;
            return;
        }
        WCGSfxMono _sfxMono = _go.GetComponent<WCGSfxMono>();
        // An effect object without WCGSfxMono is discarded and cached as null, so that key is not
        // loaded and checked again.
        if(null == _sfxMono)
        {
            Debug.LogError("Sfx: " + _resObj.mainId + " - " + _resObj.subId + " GetComponent<WCGSfxMono> Error!");
            _resObj.discard();
            _m_lSfxMap[sfxIndex] = null;
            return;
        }

        _m_lSfxMap[sfxIndex] = _sfxMono;

    }

    //清空缓存
    public void ClearCache()
    {

        // Clearing the preload list makes isActorPreloaded false for every pair, so the next
        // PreloadActor or LoadActor loads everything again.
        _m_lPreLoadedActorList.Clear();
        _m_dModelMap.Clear();
        _m_dAIRefMap.Clear();
        _m_lSfxMap.Clear();
        _m_dTerrainMap.Clear();
        _m_dABRefMap.Clear();

        // Discarding the container reaches every object created by the load handlers, since each
        // one was passed to createObj.
        _m_alResObjList.discard();
    }

    //获取地形
    public WCGSOTerrain GetTerrain(WCGGTerrainIndex _terrain)
    {
        if (_terrain == null)
            return null;

        // Returns null with an error log when the terrain was not loaded or its load produced
        // null.
        long modelIndex = ALCommon.mergeInt(_terrain.mainId, _terrain.subId);
        WCGSOTerrain _terrainAsset = null;
        _m_dTerrainMap.TryGetValue(modelIndex, out _terrainAsset);
        if (_terrainAsset == null)
        {
            Debug.LogError(_terrain.mainId + " - " + _terrain.subId + "地形资源不存在");
        }
        return _terrainAsset;
    }

    //获取模型
    public GameObject GetModel(WCGModelIndex _modelIndex, bool _log = true)
    {
        // A null index returns null without logging.
        if (_modelIndex == null)
            return null;

        long modelIndex = ALCommon.mergeInt(_modelIndex.mainId, _modelIndex.subId);
        GameObject _go = null;
        _m_dModelMap.TryGetValue(modelIndex, out _go);
        // Only indices with a positive mainId log a miss, and _log false suppresses it, so callers
        // can probe optional models quietly.
        if (_modelIndex.mainId>0 && _go == null && _log)
        {
            Debug.LogError(_modelIndex + "模型资源不存在");
        }

        return _go;
    }

    /// <summary>
    /// Returns null for ids never loaded and for ids whose file failed to parse.
    /// </summary>
    public WCGMainAIRef GetAI(int _ai_id, bool _log = true)
    {
        WCGMainAIRef _ai_data = null;
        _m_dAIRefMap.TryGetValue(_ai_id, out _ai_data);

        return _ai_data;
    }

    /// <summary>
    /// The return value says whether the effect is known, and _go says whether it is usable.
    /// </summary>
    public bool GetSfx(WCGGSfxIndex _sfx, out WCGSfxMono _go)
    {
        _go = null;
        // A null index counts as found with a null component, so callers treat an absent effect as
        // nothing to play.
        if (_sfx == null)
            return true;

        long sfxIndex = ALCommon.mergeInt(_sfx.mainId, _sfx.subId);
        // True with a null _go means the effect was loaded but could not be created or lacked
        // WCGSfxMono; false means it was never cached.
        if (!_m_lSfxMap.TryGetValue(sfxIndex, out _go))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns null when the index was never loaded or its script failed to parse.
    /// </summary>
    public WCGAutoBattleRef GetABRef(int _refIdx)
    {
        WCGAutoBattleRef _abRef = null;
        _m_dABRefMap.TryGetValue(_refIdx, out _abRef);

        return _abRef;
    }
    #endregion
}
