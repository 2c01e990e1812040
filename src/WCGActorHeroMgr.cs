/*
 * Tracks a battle team's hero cards and moves each one through a small state cycle. A hero can be
 * dispatched (CAN_DISPATCH), deployed (DISPATCHED), dead (DEATH) or waiting to revive
 * (RELIVE_ING). The outer manager receives actor create and death events and routes them: hero
 * actors go to the matching hero entry, and other actors are checked as each hero's condition
 * building or premise building. Each per-hero entry holds that hero's state, its start time, its
 * relive timing and its links to live actors. Transitions record the previous state first and then
 * report it through WCGOnHeroStateChgMonoTask. The manager also tracks a shared cooldown for paid
 * instant revives, and each entry can be saved to and restored from a serializable record.
 */
using System;
using System.Collections.Generic;
using ZALSALIO.p010_BattleOp;



  
/// <summary>
/// Holds the team's hero entries in insertion order; all lookups are linear scans over that list
/// that match on the actor reference id.
/// </summary>
public class WCGActorHeroMgr
{
    /// <summary>
    /// Both callbacks start unset, so notifications are skipped until a listener assigns them.
    /// </summary>
    public WCGActorHeroMgr(WCGBattleTeam _team)
    {
        _m_btBattleTeam = _team;
        onHeroStateChg = null;
        onHeroAddChg = null;
    }

    public WCGBattleTeam team
    {
        get
        {
            return this._m_btBattleTeam;
        }
    }

    /// <summary>
    /// Counts heroes that currently have a live condition building or premise building attached; a
    /// hero with both still counts once.
    /// </summary>
    public int unlockCount
    {
        get
        {
            int num = 0;
            for (int i = 0; i < this._m_lHeroList.Count; i++)
            {
                if (this._m_lHeroList[i].condition != null || this._m_lHeroList[i].premise != null)
                {
                    num++;
                }
            }
            return num;
        }
    }

    /// <summary>
    /// Counts only heroes whose condition building is alive and that are dead or reviving; a dead
    /// hero with no condition building is not counted.
    /// </summary>
    public int deathHeroCount
    {
        get
        {
            int num = 0;
            WCGActorHeroMgr.WCGActorHeroInfo wcgactorHeroInfo = null;
            for (int i = 0; i < this._m_lHeroList.Count; i++)
            {
                wcgactorHeroInfo = this._m_lHeroList[i];
                if (wcgactorHeroInfo.condition != null)
                {
                    if (wcgactorHeroInfo.heroState == EWCGHeroState.DEATH || wcgactorHeroInfo.heroState == EWCGHeroState.RELIVE_ING)
                    {
                        num++;
                    }
                }
            }
            return num;
        }
    }

    /// <summary>
    /// Seconds left on the instant-revive cooldown, for example last=10000, CD=5000, now=12000
    /// gives (15000-12000)/1000 = 3.0; it goes negative once the cooldown has passed.
    /// </summary>
    public float curReliveHeroNowProcessTimeLeft
    {
        get
        {
            return (float)(this._m_lLastReliveNowTime + (long)this._m_ReliveNowCD - _AWCGGStageBattle.instance.BattleMgr._logicTimeMS) / 1000f;
        }
    }

    /// <summary>
    /// Fraction of the instant-revive cooldown still remaining, counting down from 1 toward 0; with
    /// the numbers above it is 3000/5000 = 0.6. Min caps it at 1, and it is not clamped below 0.
    /// </summary>
    public float curReliveHeroNowPrcess
    {
        get
        {
            return Math.Min((float)(this._m_lLastReliveNowTime + (long)this._m_ReliveNowCD - _AWCGGStageBattle.instance.BattleMgr._logicTimeMS) / (float)this._m_ReliveNowCD, 1f);
        }
    }

    public int Count
    {
        get
        {
            return this._m_lHeroList.Count;
        }
    }

    public WCGActorHeroMgr.WCGActorHeroInfo this[int i]
    {
        get
        {
            return this._m_lHeroList[i];
        }
    }
        
    /// <summary>
    /// Records one more instant revive and picks the next cooldown from the dungeon's
    /// hero_relive_cdtime list, indexed by the revive count. Once the count reaches the end of the
    /// list, the last entry is reused. For example, with a list [5000,10000,20000], the 1st revive
    /// uses index 1 (10000), the 2nd uses index 2 (20000), and the 3rd and later stay at index 2.
    /// With an empty list the previous cooldown is kept.
    /// </summary>
    public void addReliveCount(long _logicTimeMS)
    {
        this._m_iAlreadyReliveNowTime++;
        this._m_lLastReliveNowTime = _logicTimeMS;

        if (_m_btBattleTeam.BattleMgr.DungeonRef.hero_relive_cdtime.Count != 0)
            { 
                this._m_ReliveNowCD = this._m_btBattleTeam.BattleMgr.DungeonRef.hero_relive_cdtime[((this._m_iAlreadyReliveNowTime < this._m_btBattleTeam.BattleMgr.DungeonRef.hero_relive_cdtime.Count) ? this._m_iAlreadyReliveNowTime : this._m_btBattleTeam.BattleMgr.DungeonRef.hero_relive_cdtime.Count - 1)];
            }
        }

    /// <summary>
    /// Adds a hero mid-battle. A card whose id is already in the list is ignored, so adding the
    /// same card twice has no effect.
    /// </summary>
    public void addNewHero(long _cardId, int _cardLevel, long _timeline)
    {
        if (this._m_lHeroList == null)
        {
            return;
        }
        for (int i = 0; i < this._m_lHeroList.Count; i++)
        {
            WCGActorHeroMgr.WCGActorHeroInfo wcgactorHeroInfo = this._m_lHeroList[i];
            if (wcgactorHeroInfo == null || wcgactorHeroInfo.actorRef == null)
            {
                continue;
            }
            if (wcgactorHeroInfo.actorRef.id == _cardId)
            {
                return;
            }
        }
        WCGLinkActor wcglinkActor = new WCGLinkActor();
        wcglinkActor.Id = _cardId;
        wcglinkActor.level = _cardLevel;
        WCGActorHeroMgr.WCGActorHeroInfo wcgactorHeroInfo2 = new WCGActorHeroMgr.WCGActorHeroInfo(this, wcglinkActor);
        // Cards with no actor reference data or no level entry for the resolved level are dropped
        // without notice.
        if (wcgactorHeroInfo2 == null || wcgactorHeroInfo2.actorRef == null || wcgactorHeroInfo2.actorLevel == null)
        {
            return;
        }
        this._m_lHeroList.Add(wcgactorHeroInfo2);
        if (this.onHeroAddChg != null)
        {
            // The add notification is queued through WCGCommonActionMonoTask rather than invoked
            // here, so listeners run later and never inside this call.
            WCGCommonActionMonoTask.dealAction(delegate
            {
                this.onHeroAddChg(wcgactorHeroInfo2);
            });
        }
    }

    /// <summary>
    /// Replaces the whole list: it is cleared first, a null input leaves it empty, and entries
    /// without reference or level data are skipped. No add notification is sent for these heroes.
    /// </summary>
    public void initHeroList(List<WCGLinkActor> _heroList)
    {
        this._m_lHeroList.Clear();
        if (_heroList == null)
        {
            return;
        }
        for (int i = 0; i < _heroList.Count; i++)
        {
            WCGActorHeroMgr.WCGActorHeroInfo wcgactorHeroInfo = new WCGActorHeroMgr.WCGActorHeroInfo(this, _heroList[i]);
            if (wcgactorHeroInfo.actorRef == null || wcgactorHeroInfo.actorLevel == null)
            {
                continue;
            }
            this._m_lHeroList.Add(wcgactorHeroInfo);
        }
    }

    /// <summary>
    /// Advances revive timers each logic tick. The state is read before checkState because
    /// checkState may move the hero to CAN_DISPATCH, and the notifier needs the old state.
    /// </summary>
    public void Tick(long _timeLine)
    {
        for (int i = 0; i < this._m_lHeroList.Count; i++)
        {
            EWCGHeroState heroState = this._m_lHeroList[i].heroState;
            if (this._m_lHeroList[i].checkState(0, _timeLine))
            {
                WCGOnHeroStateChgMonoTask.dealAction(this, heroState, this._m_lHeroList[i]);
            }
        }
    }
           
    /// <summary>
    /// Returns the first entry whose actor reference id matches, or null. Null entries are skipped,
    /// but an entry with a null actorRef would be dereferenced.
    /// </summary>
    public WCGActorHeroMgr.WCGActorHeroInfo getActorHeroInfo(long _actorId)
    {
        WCGActorHeroMgr.WCGActorHeroInfo wcgactorHeroInfo = null;
        for (int i = 0; i < this._m_lHeroList.Count; i++)
        {
            wcgactorHeroInfo = this._m_lHeroList[i];
            if (wcgactorHeroInfo == null)
            {
                continue;
            }
            if (wcgactorHeroInfo.actorRef.id == _actorId)
            {
                return wcgactorHeroInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// True while fewer than the current cooldown milliseconds have passed since the last instant
    /// revive; for example last=10000, CD=5000 gives true at 14999 and false at 15000.
    /// </summary>
    public bool onReliveHeroNowCD(long _timeLine)
    {

        return _timeLine - this._m_lLastReliveNowTime < (long)this._m_ReliveNowCD;
    }
    /// <summary>
    /// Restore-time variant of dispatchHero: it only binds the actor to its entry without restoring
    /// SP, then refreshes team population and reports the state.
    /// </summary>
    public void initDispatchHero(long _logicTimeMS, long _actorId, WCGActorLogic _actor)
    {
        WCGActorHeroMgr.WCGActorHeroInfo actorHeroInfo = this.getActorHeroInfo(_actorId);
        if (actorHeroInfo == null)
        {
            return;
        }
        EWCGHeroState heroState = actorHeroInfo.heroState;
        actorHeroInfo.initHero(_actor);
        this._m_btBattleTeam.executePopulationChg();
        WCGOnHeroStateChgMonoTask.dealAction(this, heroState, actorHeroInfo);
    }
       
    /// <summary>
    /// Binds a newly created hero actor to its entry, which also restores the SP saved at its last
    /// death. It then refreshes team population and reports the unchanged state.
    /// </summary>
    public void dispatchHero(long _logicTimeMS, long _actorId, WCGActorLogic _actor)
    {
        WCGActorHeroMgr.WCGActorHeroInfo actorHeroInfo = this.getActorHeroInfo(_actorId);
        if (actorHeroInfo == null)
        {
            return;
        }
        EWCGHeroState heroState = actorHeroInfo.heroState;
        if (!actorHeroInfo.dispatch(_logicTimeMS, _actor))
        {
            return;
        }
        this._m_btBattleTeam.executePopulationChg();
        WCGOnHeroStateChgMonoTask.dealAction(this, heroState, actorHeroInfo);
    }

    /// <summary>
    /// Ignored unless the dying actor is the one bound to this hero's entry; see
    /// WCGActorHeroInfo.die.
    /// </summary>
    public void heroDeath(WCGActorLogic _actor, long _timeline)
    {
        WCGActorHeroMgr.WCGActorHeroInfo actorHeroInfo = this.getActorHeroInfo(_actor.ActorRef.id);
        if (actorHeroInfo == null)
        {
            return;
        }
        EWCGHeroState heroState = actorHeroInfo.heroState;
        if (!actorHeroInfo.die(_actor, _timeline))
        {
            return;
        }
        this._m_btBattleTeam.executePopulationChg();
        WCGOnHeroStateChgMonoTask.dealAction(this, heroState, actorHeroInfo);
    }
       
    /// <summary>
    /// Only when the entry accepts the instant revive (it must be RELIVE_ING) does this charge the
    /// revive cost, log it for analysis and advance the shared cooldown. The cost list was chosen
    /// when the relive time was last computed.
    /// </summary>
    public bool reliveHeroNow(WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, int _deep, long _logicTimeMS)
    {
        EWCGHeroState heroState = _heroInfo.heroState;
        if (_heroInfo.reliveHeroNow(_deep, _logicTimeMS))
        {
            team.ResourceMgr.RemoveResources(_heroInfo.ReliveNowCost, _logicTimeMS);
            team.DataAnalysisMgr.addReliveNowCost(_heroInfo.actorRef.id, _heroInfo.ReliveNowCost);
            this.addReliveCount(_logicTimeMS);
            WCGOnHeroStateChgMonoTask.dealAction(this, heroState, _heroInfo);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Drops both listeners so later state changes and additions are no longer reported.
    /// </summary>
    public void discard()
    {
        onHeroStateChg = null;
        onHeroAddChg = null;
    }

    /// <summary>
    /// Returns true whenever the hero is found, even if recycle declined because of its state or
    /// missing actors; a state notification is queued in either case.
    /// </summary>
    public bool recycleHero(int _deep, long _logicTimeMS, long _heroId)
    {
        WCGActorHeroMgr.WCGActorHeroInfo actorHeroInfo = this.getActorHeroInfo(_heroId);
        if (actorHeroInfo == null)
        {
            return false;
        }
        EWCGHeroState heroState = actorHeroInfo.heroState;
        actorHeroInfo.recycle(_deep,_logicTimeMS);
        WCGOnHeroStateChgMonoTask.dealAction(this,heroState, actorHeroInfo);
        return true;

    }

    /// <summary>
    /// Returns true for any non-null entry, even when deployHero leaves the state unchanged; the
    /// notification is sent either way.
    /// </summary>
    public bool heroDeploy(int _deep, long _logicTimeMS, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, DLMapPos _pos,DLMapPos _deployPos)
    {
        if (_heroInfo == null)
        {
            return false;
        }
                
        EWCGHeroState heroState = _heroInfo.heroState;
        _heroInfo.deployHero(_pos, _deployPos, _deep, _logicTimeMS);

        WCGOnHeroStateChgMonoTask.dealAction(this, heroState, _heroInfo);

        return true;
    }

    /// <summary>
    /// Re-initializes the AI of every hero whose level data names this actor as its condition
    /// building, matched on both reference id and level.
    /// </summary>
    public void reinitChildAI(WCGActorLogic _actor,long _timeline)
    {

        for (int i = 0; i < this._m_lHeroList.Count; i++)
        {
            WCGActorHeroMgr.WCGActorHeroInfo wcgactorHeroInfo = this._m_lHeroList[i];
            if (wcgactorHeroInfo.actorLevel.condition_actor == _actor.ActorRef.id && wcgactorHeroInfo.level == _actor.level)
            {
                wcgactorHeroInfo.reinitAllAI(_timeline);
            }
        }
    }



    /// <summary>
    /// Non-hero deaths are checked against every hero. A condition building must match the id, the
    /// level and the exact bound actor. A premise building matches on id and level alone, so the
    /// death of any premise building of that id and level clears the link.
    /// </summary>
    public void ActorDeath(WCGActorLogic _actor, long _timeline)
    {
        if (_actor.ActorRef.actor_type == EWCGActorType.HERO)
        {
            this.heroDeath(_actor,_timeline);
        }
        else
        {
            for (int i = 0; i < this._m_lHeroList.Count; i++)
            {
                WCGActorHeroMgr.WCGActorHeroInfo wcgactorHeroInfo = this._m_lHeroList[i];
                if (wcgactorHeroInfo.conditionBuildingLevelInfo != null && wcgactorHeroInfo.conditionBuildingRef.id == _actor.ActorRef.id && wcgactorHeroInfo.conditionBuildingLevel == _actor.level && wcgactorHeroInfo.condition == _actor)
                {
                    wcgactorHeroInfo.conditionDie(_timeline);
                }
                if (wcgactorHeroInfo.conditionPrimeBuildingLevelInfo != null && wcgactorHeroInfo.conditionPrimeBuildingRef.id == _actor.ActorRef.id && wcgactorHeroInfo.conditionPrimeBuildingLevel == _actor.level)
                {
                    wcgactorHeroInfo.setPremise(null);
                }
            }
        }
    }
        
    /// <summary>
    /// Live creation path. A hero actor is bound to its entry and plays its production sound. A
    /// building actor is attached as condition or premise to every hero that matches its id and
    /// level, which can spawn that hero or start its revive.
    /// </summary>
    public void ActorCreate(WCGActorLogic _actor,int _deep,long _timeline)
    {
        if (_actor.ActorRef.actor_type == EWCGActorType.HERO)
        {
            this.team.heroMgr.dispatchHero(_timeline, _actor.ActorRef.id, _actor);
            WCGBattlePlayOneAudioMonoTask.dealAction(_actor.getReplaceAudioIDForSkin(_actor.ActorRef.production_complete), null, _actor.ViewPos);
        }
        else
        {
            for (int i = 0; i < this._m_lHeroList.Count; i++)
            {
                WCGActorHeroMgr.WCGActorHeroInfo wcgactorHeroInfo = this._m_lHeroList[i];
                if (wcgactorHeroInfo.conditionBuildingLevelInfo != null && wcgactorHeroInfo.conditionBuildingRef.id == _actor.ActorRef.id && wcgactorHeroInfo.conditionBuildingLevel == _actor.level)
                {
                    wcgactorHeroInfo.setCondition(_actor,_deep,_timeline);
                }
                if (wcgactorHeroInfo.conditionPrimeBuildingLevelInfo != null && wcgactorHeroInfo.conditionPrimeBuildingRef.id == _actor.ActorRef.id && wcgactorHeroInfo.conditionPrimeBuildingLevel == _actor.level)
                {
                    wcgactorHeroInfo.setPremise(_actor);
                }
            }
        }
    }
    /// <summary>
    /// Restore path counterpart of ActorCreate. Buildings are linked without spawning heroes or
    /// starting revives, and no audio is played.
    /// </summary>
    public void initActorCreate(WCGActorLogic _actor, long _timeline)
    {
        if (_actor.ActorRef.actor_type == EWCGActorType.HERO)
        {
            this.team.heroMgr.initDispatchHero(_timeline, _actor.ActorRef.id, _actor);
        }
        else
        {
            for (int i = 0; i < this._m_lHeroList.Count; i++)
            {
                WCGActorHeroMgr.WCGActorHeroInfo wcgactorHeroInfo = this._m_lHeroList[i];
                if (wcgactorHeroInfo.conditionBuildingLevelInfo != null && wcgactorHeroInfo.conditionBuildingRef.id == _actor.ActorRef.id && wcgactorHeroInfo.conditionBuildingLevel == _actor.level)
                {
                    wcgactorHeroInfo.initSetCondition(_actor, _timeline);
                }
                if (wcgactorHeroInfo.conditionPrimeBuildingLevelInfo != null && wcgactorHeroInfo.conditionPrimeBuildingRef.id == _actor.ActorRef.id && wcgactorHeroInfo.conditionPrimeBuildingLevel == _actor.level)
                {
                    wcgactorHeroInfo.initSetPremise(_actor);
                }
            }
        }
    }

      
    /// <summary>
    /// Per-hero entry. It resolves the static reference data once in the constructor and then
    /// tracks state, timing and the live actors tied to this hero.
    /// </summary>
    public class WCGActorHeroInfo
    {
        public WCGActorHeroInfo(WCGActorHeroMgr _mgr, WCGLinkActor _actor)
        {
            this._m_sHeroMgr = _mgr;
            
            // Reference lookups are by card id. If the actor reference is missing, the quality,
            // level, skin and condition data all stay null, and callers that check actorRef or
            // actorLevel then skip the entry.
            this._m_arActorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actor.Id);
            this._m_aqrQuality = this._m_arActorRef == null ? null : WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)this._m_arActorRef.quality);

            this._m_iLevel = _actor.level;

            // A level of zero or less means the card carries no level of its own, so the battle
            // stage level is used instead.
            if (this._m_iLevel <= 0)
            {
                this._m_iLevel = this._m_sHeroMgr.team.BattleMgr.battleStageLevel;
            }
            if (_m_arActorRef != null)
            {
                this._m_alActorLvl = this._m_arActorRef.GetLevelInfo(this._m_iLevel);

                this._m_dSkinPropertyRef = _m_arActorRef.getSkinPropertyInfo(_actor.skinID);
                this._m_dSkinRef = _m_arActorRef.getSkinInfo(_actor.skinID);
            }
        
            this._m_eHeroState = EWCGHeroState.CAN_DISPATCH;
            this._m_lCurStateStartTime = 0;
                        
            // The condition building is the actor named by this hero's level data, taken at the
            // same level as the hero. Its premise building comes from that building's level data
            // and also uses the hero's level.
            this._m_arConditionBuildingRef = actorLevel == null ? null : WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(actorLevel.condition_actor);
            this._m_iConditionBuildingLevel = level;

            if (this._m_arConditionBuildingRef != null)
            {
                this._m_arConditionBuildingLevel = this._m_arConditionBuildingRef.GetLevelInfo(level);

                this._m_arConditionPrimeBuildingRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(this._m_arConditionBuildingLevel.premise_building);

                this._m_iConditionPrimeBuildingLevel = level;
                
                if (this._m_arConditionPrimeBuildingRef != null)
                {
                    
                     this._m_arConditionPrimeBuildingLevel = this._m_arConditionPrimeBuildingRef.GetLevelInfo(level);
                }
            }
        }
        /// <summary>
        /// True while a player operation has been parked on this hero with setTempOperation.
        /// </summary>
        public bool isTempOpIng
        {
            get
            {
                return this._m_TempOperation != null;
            }
        }

        
        /// <summary>
        /// Level shown to the player: the card level plus the quality's level bonus, or the plain
        /// level when no quality data was found.
        /// </summary>
        public int cardLevelUIShow
        {

            get
            {
                if (this._m_aqrQuality == null)
                {
                    return this._m_iLevel;
                }
                return this._m_iLevel + this._m_aqrQuality.quality_lv_add;
            }
        }
        public WCGSkinPropertyRefObj SkinPropertyInfo
        {
            get
            {
                return _m_dSkinPropertyRef;
            }
        }
        public WCGSkinRefObj SkinRefInfo
        {
            get
            {
                return _m_dSkinRef;
            }
        }

        public WCGActorRefObj actorRef
        {
            get
            {
                return _m_arActorRef;
            }
        }

        public int level
        {
            get
            {
                return this._m_iLevel;
            }
        }

        public WCGActorLevel actorLevel
        {
            get
            {
                return this._m_alActorLvl;
            }
        }

        public int conditionBuildingLevel
        {
            get
            {
                return this._m_iConditionBuildingLevel;
            }
        }

        public WCGActorRefObj conditionBuildingRef
        {
            get
            {
                return this._m_arConditionBuildingRef;
            }
        }

        public WCGActorLevel conditionBuildingLevelInfo
        {
            get
            {
                return this._m_arConditionBuildingLevel;
            }
        }

        public int conditionPrimeBuildingLevel
        {
            get
            {
                return this._m_iConditionPrimeBuildingLevel;
            }
        }

        public WCGActorRefObj conditionPrimeBuildingRef
        {
            get
            {
                return this._m_arConditionPrimeBuildingRef;
            }
        }

        public WCGActorLevel conditionPrimeBuildingLevelInfo
        {
            get
            {
                return this._m_arConditionPrimeBuildingLevel;
            }
        }
        public WCGActorLogic actorLogic
        {
            get
            {
                return this._m_alActor;
            }
        }
        public WCGActorLogic condition
        {
            get
            {
                return this._m_alCondition;
            }
        }
        public WCGActorLogic premise
        {
            get
            {
                return this._m_alPremise;
            }
        }

        public EWCGHeroState heroState
        {
            get
            {
                return this._m_eHeroState;
            }
        }

        public long curStateStartTime
        {
            get
            {
                return this._m_lCurStateStartTime;
            }
        }

        /// <summary>
        /// Skips the remaining revive time. It is accepted only in RELIVE_ING; the hero moves to
        /// CAN_DISPATCH, and an actor is created if a condition building is present.
        /// </summary>
        public bool reliveHeroNow(int _deep,long _logicTimeMS)
        {
            if (this._m_eHeroState != EWCGHeroState.RELIVE_ING)
            {
                return false;
            }
           
            this._setState(_logicTimeMS, EWCGHeroState.CAN_DISPATCH);
            this.createHeroActor(_deep,_logicTimeMS);

            return true;
        }

        public List<WCGActorCost> ReliveNowCost
        {
            get 
            {
                return this._m_riReliveNowCostInfo == null ? null : this._m_riReliveNowCostInfo.hero_relive_cost;
            }
        }

        /// <summary>
        /// Enters RELIVE_ING only from DEATH and returns false from any other state.
        /// </summary>
        public bool startRelive(long _logicTimeMS)
        {
            if (this._m_eHeroState != EWCGHeroState.DEATH)
            {
                return false;
            }
            this._setState(_logicTimeMS, EWCGHeroState.RELIVE_ING);
            return true;
        }

        /// <summary>
        /// Falls back from RELIVE_ING to DEATH, used when the condition building is lost while the
        /// revive is still running.
        /// </summary>
        public bool cancelRelive(long _logicTimeMS)
        {
            if (this._m_eHeroState != EWCGHeroState.RELIVE_ING)
            {
                return false;
            }
            this._setState(_logicTimeMS, EWCGHeroState.DEATH);
            return true;
        }

        /// <summary>
        /// Always succeeds and does not check or change the state; it only binds the actor and
        /// restores its saved SP.
        /// </summary>
        public bool dispatch(long _logicTimeMS, WCGActorLogic _actor)
        {
            
            this.onHeroDispatched(_actor,_logicTimeMS);
            return true;
        }

        /// <summary>
        /// Only the currently bound actor can kill this hero. Its SP is saved before the actor link
        /// is cleared so the next dispatch can restore it. A revive then starts only if a condition
        /// building is alive.
        /// </summary>
        public bool die(WCGActorLogic _actor, long _logicTimeMS)
        {
            if (this._m_alActor == null ||(object)this._m_alActor != _actor)
            {
                return false;
            }
            this._m_flastTimeSp = this.actorLogic.valueMgr.SP;
            this._setState(_logicTimeMS, EWCGHeroState.DEATH);

            this.onHeroDispatched(null,_logicTimeMS);
            this.checkRelive(_logicTimeMS);
            return true;
        }

        /// <summary>
        /// Without a condition building the hero stays in DEATH until setCondition attaches one and
        /// calls this again.
        /// </summary>
        public void checkRelive(long _timeline)
        {
            if (this._m_alCondition == null)
            {
                return;
            }
            this.calcuReliveTime();
            this.startRelive(_timeline);
        }

        /// <summary>
        /// Picks the first relive entry whose AI value slot on the condition building equals the
        /// entry's v. The relive time is base*(10000+percent)/10000 + flat, where percent is in
        /// ten-thousandths. For example, base 20000, percent -2000 and flat 1000 give
        /// 20000*8000/10000+1000 = 17000 ms. If no entry matches, the previous time and cost are
        /// kept.
        /// </summary>
        private void calcuReliveTime()
        {
            if (this._m_alActorLvl == null || this._m_alCondition == null)
            {
                return;
            }
            for (int i = 0; i < this._m_alActorLvl.hero_relive_time.Count; i++)
            {
                WCGHeroReliveInfo wcgheroReliveInfo = this._m_alActorLvl.hero_relive_time[i];
                if (wcgheroReliveInfo == null)
                {

                    continue;
                }
                int aiValue = this._m_sHeroMgr.team.teamAiValueMgr.getAIValue(this.conditionBuildingRef.id, wcgheroReliveInfo.actor_v_idx);
                if (aiValue == wcgheroReliveInfo.v)
                {
                    this._m_iReliveTime = (int)((long)wcgheroReliveInfo.hero_relive_time * (10000L + this._m_alCondition.GetProperty(EWCGPropertyType.RELIVE_TIME_PER)) / 10000L + this._m_alCondition.GetProperty(EWCGPropertyType.RELIVE_TIME));
                    this._m_riReliveNowCostInfo = wcgheroReliveInfo;
                    break;
                }
            }
        }


        /// <summary>
        /// Deploys only a CAN_DISPATCH hero whose actor is alive. It plays the appearance sound at
        /// the deploy position, then moves the actor and marks the hero DISPATCHED.
        /// </summary>
        public void deployHero(DLMapPos _pos, DLMapPos _deployPos,int _deep, long _timeline)
        {
            if (this._m_eHeroState != EWCGHeroState.CAN_DISPATCH)
            {
                return;
            }

            if (_m_alActor == null || _m_alActor.IsDeath())
            {
                return;
            }

            WCGBattlePlayOneAudioMonoTask.dealAction(_m_alActor.getReplaceAudioIDForSkin(_m_arActorRef.appearance_sound), null, _deployPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map));
            _m_alActor.DeployTo(_pos, _deployPos,_deep,_timeline);
            _setState(_timeline, EWCGHeroState.DISPATCHED);
                        
        }
     
        public void reinitAllAI(long _timeline)
        {
            if (this._m_alActor == null)
            {
                return;
            }
            this._m_alActor.AI.reInitAI(_timeline);
        }

        /// <summary>
        /// Returns a deployed or waiting hero to the nearest empty map point around its condition
        /// building's center. It requires a live actor and a live condition building. The
        /// back-to-city callback is queued, and the state returns to CAN_DISPATCH.
        /// </summary>
        public void recycle(int _deep, long _timeline)
        {
            if (this._m_eHeroState != EWCGHeroState.DISPATCHED && this._m_eHeroState != EWCGHeroState.CAN_DISPATCH)
            {
                return;
            }
            if (this._m_alActor == null || this._m_alCondition == null || this._m_alActor.IsDeath())
            {
                return;
            }

            DLMapPos center = this._m_alCondition.CenterPos;
            DLMapPos canRecyclePos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(_m_sHeroMgr.team.BattleMgr.Map, center.x, center.z,actorRef.move_type);

            this._m_alActor.RecycleTo(canRecyclePos,_deep, _timeline);
            
            if (this._m_alActor != null && this._m_alActor.BelongTeam != null)
            {
                WCGCommonActionMonoTask.dealAction(fireOnBackToCityDone);
            }
            this._setState(_timeline, EWCGHeroState.CAN_DISPATCH);
        }



        /// <summary>
        /// Reports this hero's reference id to the team's back-to-city listener, if one is set.
        /// </summary>
        public void fireOnBackToCityDone()
        {
            if (_m_arActorRef == null || _m_sHeroMgr == null)
            {
                return;
            }

            if (_m_sHeroMgr.team.onBackToCityDone != null)
            {
                _m_sHeroMgr.team.onBackToCityDone(_m_arActorRef.id);
            }
        }

        /// <summary>
        /// Acts only on RELIVE_ING. Once the relive time has elapsed since the state began, the
        /// hero returns to CAN_DISPATCH and an actor is spawned; for example, start=1000 and
        /// relive=17000 fires at timeline 18000 or later. The _deep argument is passed as 0 from
        /// Tick.
        /// </summary>
        public bool checkState(int _deep,long _timeline)
        {
            if (this._m_eHeroState != EWCGHeroState.RELIVE_ING)
            {
                return false;
            }
            long curStateSpentTime = 0L;
                        
            
            if (this._m_eHeroState == EWCGHeroState.RELIVE_ING)
            {
                curStateSpentTime = (long)this._m_iReliveTime;
            }
            if (_timeline >= this._m_lCurStateStartTime + curStateSpentTime)
            {
                this._setState(_timeline, EWCGHeroState.CAN_DISPATCH);
                this.createHeroActor(_deep,_timeline);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Every state change made through here also resets the state's start time. conditionDie
        /// sets DISPATCHED directly and keeps the old start time.
        /// </summary>
        protected void _setState(long _logicTimeMS, EWCGHeroState _state)
        {
            this._m_eHeroState = _state;
            this._m_lCurStateStartTime = _logicTimeMS;
        }


        /// <summary>
        /// Fraction of the revive still remaining, counting from 1 down to 0 while reviving. It is
        /// 1 in any other state and 0 if the relive time is not positive; only the upper bound is
        /// clamped.
        /// </summary>
        public float curProcess
        {
            get
            {
                bool flag = this._m_eHeroState != EWCGHeroState.RELIVE_ING;
                float result;
                if (flag)
                {
                    result = 1f;
                }
                else
                {
                    float num = 0f;

                    bool flag2 = this._m_eHeroState == EWCGHeroState.RELIVE_ING && (float)this._m_iReliveTime > 0f;
                    if (flag2)
                    {
                        num = (float)(this._m_lCurStateStartTime + (long)this._m_iReliveTime - _AWCGGStageBattle.instance.BattleMgr._logicTimeMS) / (float)this._m_iReliveTime;
                    }
                    result = Math.Min(num, 1f);
                }
                return result;
            }
        }

        /// <summary>
        /// Seconds of revive remaining, computed as (start + reliveTime - now)/1000. It is 0
        /// outside RELIVE_ING or when the relive time is not positive.
        /// </summary>
        public float curProcessTimeLeft
        {
            get
            {
                bool flag = this._m_eHeroState != EWCGHeroState.RELIVE_ING;
                float result;
                if (flag)
                {
                    result = 0;
                }
                else
                {
                    bool flag2 = this._m_eHeroState == EWCGHeroState.RELIVE_ING && (float)this._m_iReliveTime > 0f;
                    if (flag2)
                    {
                        result = (float)(this._m_lCurStateStartTime + (long)this._m_iReliveTime - _AWCGGStageBattle.instance.BattleMgr._logicTimeMS) / 1000f;
                    }
                    else
                    {
                        result = 0;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Binds the actor only; unlike onHeroDispatched it does not apply the saved SP.
        /// </summary>
        public void initHero(WCGActorLogic _actorLogic)
        {
            this._m_alActor = _actorLogic;
        }

        /// <summary>
        /// Passing null unbinds the actor. A non-null actor has its SP set to the value saved at
        /// its last death, which starts at 0.
        /// </summary>
        public void onHeroDispatched(WCGActorLogic _actorLogic,long _timeline)
        {

            this._m_alActor = _actorLogic;
            if (_actorLogic != null)
            {
                this._m_alActor.SetSP(null, this._m_flastTimeSp, _timeline);
            }
                    
        }

        public void setTempOperation(_AWCGPlayerOperation _operation)
        {

            this._m_TempOperation = _operation;

        }

        /// <summary>
        /// Spawns the hero actor only in CAN_DISPATCH, when no actor is bound and a condition
        /// building is present. It searches for an empty point around the building suited to the
        /// hero's move type. If no point is found, nothing is created, and a later call can retry.
        /// </summary>
        public void createHeroActor(int _deep,long _timeline)
        {
            if (this._m_eHeroState != EWCGHeroState.CAN_DISPATCH)
            {
                return;
            }
            if (this._m_alActor != null)
            {
                return;
            }
            if (this._m_alCondition == null)
            {
                return;
            }
            DLMapPos center = this._m_alCondition.CenterPos;
            DLMapPos canDispatchPos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(_m_sHeroMgr.team.BattleMgr.Map, center.x, center.z, actorRef.move_type);
            if (!object.ReferenceEquals(null, canDispatchPos))
            {
                // The new hero starts in DEFENCE op state, owned by the condition building, with
                // the skin id from the skin property data or 0 when there is none.
                _m_sHeroMgr.team.BattleMgr.CreateHero(canDispatchPos, _m_sHeroMgr.team, this, this._m_alCondition, EWCGActorOpState.DEFENCE, this._m_dSkinPropertyRef == null ? 0L : this._m_dSkinPropertyRef.skin_id, _deep,_timeline);

            }

        }
        //init
        public void initSetCondition(WCGActorLogic _actor, long _timeline)
        {
            // Restore-time link: it only re-parents an existing actor to the building and never
            // spawns or starts a revive.
            this._m_alCondition = _actor;
            if (this._m_alActor != null)
            {
                this._m_alActor.setOwner(this._m_alCondition);
            }

        }

        public void initSetPremise(WCGActorLogic _actor)
        {

            this._m_alPremise = _actor;

        }
        /// <summary>
        /// A new condition building re-parents an existing hero actor, or tries to spawn one if
        /// none is bound. It then starts a revive if the hero is dead.
        /// </summary>
        public void setCondition(WCGActorLogic _actor, int _deep, long _timeline)
        {
            this._m_alCondition = _actor;
            if (this._m_alActor != null)
            {
                this._m_alActor.setOwner(this._m_alCondition);
            }
            else
            {
                this.createHeroActor(_deep,_timeline);
            }
            this.checkRelive(_timeline);
        }

        /// <summary>
        /// On losing the condition building, a waiting hero is pushed into DISPATCHED with its AI
        /// switched to BATTLE, and a reviving hero falls back to DEATH. Any bound actor loses its
        /// owner.
        /// </summary>
        public void conditionDie(long _timeline)
        {
            this._m_alCondition = null;
            
            if (this._m_eHeroState == EWCGHeroState.CAN_DISPATCH)
            {
                if (this._m_alActor != null)
                {
                    this._m_alActor.AI.setOpState(EWCGActorOpState.BATTLE, _timeline);
                }
                
                this._m_eHeroState = EWCGHeroState.DISPATCHED;
            }
            else if (this._m_eHeroState == EWCGHeroState.RELIVE_ING)
            {
                this.cancelRelive(_timeline);
            }
            if (this._m_alActor != null)
            {
                this._m_alActor.setOwner(null);
            }
        }

        public void setPremise(WCGActorLogic _actor)
        {
            this._m_alPremise = _actor;
        }

        /// <summary>
        /// Snapshot for serialization. The chosen relive entry is stored as its (actor_v_idx, v)
        /// pair, written as (0,0) when none was chosen, so fromHeroInfo can find the entry again.
        /// </summary>
        public ZALSALIO_010_002_Iner_ActorTeamHeroInfo toHeroInfo()
        {
            ZALSALIO_010_002_Iner_ActorTeamHeroInfo result = new ZALSALIO_010_002_Iner_ActorTeamHeroInfo();
            result.setActorId(this._m_arActorRef.id);
            result.setActorLevel(this.level);
            result.setHeroState((int)this._m_eHeroState);
            result.setCurStateStartTime(this._m_lCurStateStartTime);
            result.setSpValue(this._m_flastTimeSp);
            result.setRelieveTime(this._m_iReliveTime);
            if (this._m_riReliveNowCostInfo != null)
            {
                result.setReliveVIdx(this._m_riReliveNowCostInfo.actor_v_idx);
                result.setReliveV(this._m_riReliveNowCostInfo.v);
            }
            else
            {
                result.setReliveVIdx(0);
                result.setReliveV(0);
            }
            
            return result;
        }

        /// <summary>
        /// Restores the snapshot and rebuilds the actor links by looking up the hero actor and the
        /// first actor of each building reference in the team's actor manager. Those actors must
        /// already be registered when this runs. The relive entry is found again by matching both
        /// idx and v; if none matches, the previous entry is kept.
        /// </summary>
        public void fromHeroInfo(ZALSALIO_010_002_Iner_ActorTeamHeroInfo _info)
        {
            this._m_eHeroState = (EWCGHeroState)_info.getHeroState();
            this._m_lCurStateStartTime = _info.getCurStateStartTime();
            this._m_flastTimeSp = _info.getSpValue();
            this._m_alActor = _m_sHeroMgr._m_btBattleTeam.ActorMgr.getHeroActor(this._m_arActorRef.id);
            this._m_alPremise = this._m_arConditionPrimeBuildingRef == null ? null : _m_sHeroMgr._m_btBattleTeam.ActorMgr.getFirstActor(this._m_arConditionPrimeBuildingRef.id);
            this._m_alCondition = this._m_arConditionBuildingRef == null ? null : _m_sHeroMgr._m_btBattleTeam.ActorMgr.getFirstActor(this._m_arConditionBuildingRef.id);
            this._m_TempOperation = null;

            this._m_iReliveTime = _info.getRelieveTime();
            WCGHeroReliveInfo wcgheroReliveInfo = null;
            for (int i = 0; i < this._m_alActorLvl.hero_relive_time.Count; i++)
            {
                wcgheroReliveInfo = this._m_alActorLvl.hero_relive_time[i];
                if (wcgheroReliveInfo == null)
                {
                    continue;
                }
                if (wcgheroReliveInfo.actor_v_idx == _info.getReliveVIdx() && wcgheroReliveInfo.v == _info.getReliveV())
                {
                    this._m_riReliveNowCostInfo = wcgheroReliveInfo;
                    break;
                }
            }
        }

        private WCGActorHeroMgr _m_sHeroMgr;

        private WCGActorRefObj _m_arActorRef;

        private int _m_iLevel;

        private WCGActorLevel _m_alActorLvl;

        private WCGActorQualityRefObj _m_aqrQuality;

        private int _m_iConditionBuildingLevel;

        private WCGActorRefObj _m_arConditionBuildingRef;

        private WCGActorLevel _m_arConditionBuildingLevel;

        private int _m_iConditionPrimeBuildingLevel;

        private WCGActorRefObj _m_arConditionPrimeBuildingRef;

        private WCGActorLevel _m_arConditionPrimeBuildingLevel;

        private WCGActorLogic _m_alActor;

        private WCGActorLogic _m_alPremise;

        private WCGActorLogic _m_alCondition;

        private WCGSkinPropertyRefObj _m_dSkinPropertyRef;

        private WCGSkinRefObj _m_dSkinRef;

        private EWCGHeroState _m_eHeroState;

        private long _m_lCurStateStartTime;

        /// <summary>
        /// SP saved when the hero last died, reapplied on the next dispatch.
        /// </summary>
        private long _m_flastTimeSp;

        /// <summary>
        /// Milliseconds the current revive lasts, set by calcuReliveTime or by a restored snapshot.
        /// </summary>
        protected int _m_iReliveTime;

        /// <summary>
        /// The relive entry chosen by calcuReliveTime; its hero_relive_cost is what an instant
        /// revive charges.
        /// </summary>
        private WCGHeroReliveInfo _m_riReliveNowCostInfo;

        private _AWCGPlayerOperation _m_TempOperation;
    }




    private WCGBattleTeam _m_btBattleTeam;

    /// <summary>
    /// Created at construction and never replaced, so initHeroList and addNewHero always find a
    /// list.
    /// </summary>
    private List<WCGActorHeroMgr.WCGActorHeroInfo> _m_lHeroList = new List<WCGActorHeroMgr.WCGActorHeroInfo>();

    public Action<EWCGHeroState, WCGActorHeroMgr.WCGActorHeroInfo> onHeroStateChg;

    public Action<WCGActorHeroMgr.WCGActorHeroInfo> onHeroAddChg;

    /// <summary>
    /// Number of instant revives used so far in this battle; it indexes the cooldown list in
    /// addReliveCount.
    /// </summary>
    protected int _m_iAlreadyReliveNowTime;

    /// <summary>
    /// Logic time in milliseconds of the last instant revive, starting at 0.
    /// </summary>
    protected long _m_lLastReliveNowTime;

    /// <summary>
    /// Current instant-revive cooldown in milliseconds. It is 0 until the first instant revive, so
    /// onReliveHeroNowCD is false before then.
    /// </summary>
    private int _m_ReliveNowCD;

}
