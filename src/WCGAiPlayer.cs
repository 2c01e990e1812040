/*
 * Builds an opponent's battle setup: its race, group, difficulty, auto battle id and the lists of
 * normal actors and heroes it fields. Both constructors use a given list when it is non-empty.
 * Otherwise they pick actors at random from the race's battle actors in WCGRefCoreMgr and convert
 * the reference objects to Common_ActorInfo at level 1. WCGAiPlayer holds static converters from
 * WCGSimpleActorInfo that keep level and skin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;


public class PVEAiPlayerInfo
{
    long _m_lUid;
    long _m_iRaceID;
    WCGRaceRefObj _m_roRaceRefObj;
    int _m_iGroupID;
    int _m_iAutoBattleID;
    List<Common.Common_ActorInfo> _m_lActorList;
    List<Common.Common_ActorInfo> _m_lHeroList;
    EWCGDifficulty _m_eDifficulty;

    /// <summary>
    /// The race id and reference are set before the lists because the random pickers read them.
    /// Null or empty actor and hero lists are replaced by random picks of _actorCount and
    /// _heroCount.
    /// </summary>
    public PVEAiPlayerInfo(long _uid, long _raceID, int _groupID, EWCGDifficulty _difficulty, int _autoID, int _actorCount, int _heroCount,
        List<Common.Common_ActorInfo> _actorInfo = null, List<Common.Common_ActorInfo> _heroInfo = null)
    {
        _m_lUid = _uid;
        _m_iRaceID = _raceID;
        _m_roRaceRefObj = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_m_iRaceID);

        _m_iGroupID = _groupID;
        _m_eDifficulty = _difficulty;

        _m_lActorList = (_actorInfo == null || _actorInfo.Count == 0) ? _randomSelectActor(_actorCount) : _actorInfo;
        _m_lHeroList = (_heroInfo == null || _heroInfo.Count == 0) ? _randomSelectHero(_heroCount) : _heroInfo;

        _m_iAutoBattleID = _autoID;
    }

    /// <summary>
    /// Works like the first constructor, but difficulty, auto battle id and the preset lists come
    /// from the AI reference. Converted lists that are null or empty fall back to random picks.
    /// </summary>
    public PVEAiPlayerInfo(long _uid, long _raceID, int _groupID, int _actorCount, int _heroCount, WCGAIRefObj _aiRef)
    {
        _m_lUid = _uid;
        _m_iRaceID = _raceID;
        _m_roRaceRefObj = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_m_iRaceID);

        _m_iGroupID = _groupID;
        _m_eDifficulty = _aiRef.difficulty;
        _m_iAutoBattleID = _aiRef.auto_battle_id;
        List<Common_ActorInfo> tmpActors = WCGAiPlayer.transformDateList(_aiRef.normal_actor_info);
        _m_lActorList = (tmpActors == null || tmpActors.Count == 0) ? _randomSelectActor(_actorCount) : tmpActors;

        List<Common_ActorInfo> tmpHeroes = WCGAiPlayer.transformDateList(_aiRef.hero_actor_info);
        _m_lHeroList = (tmpHeroes == null || tmpHeroes.Count == 0) ? _randomSelectHero(_heroCount) : tmpHeroes;
    }

    public long Uid { get { return _m_lUid; } }
    public long RaceID { get { return _m_iRaceID; } }
    public WCGRaceRefObj RaceRefObj { get { return _m_roRaceRefObj; } }
    public int GroupID { get { return _m_iGroupID; } }
    public List<Common.Common_ActorInfo> ActorList { get { return _m_lActorList; } }
    public List<Common.Common_ActorInfo> HeroList { get { return _m_lHeroList; } }
    public EWCGDifficulty Difficulty { get { return _m_eDifficulty; } }
    public int AutoBattleID { get { return _m_iAutoBattleID; } }

    /// <summary>
    /// These fields are scratch state shared by the selection helpers, so a helper such as
    /// _selectActorWithLevel overwrites actorRefList for the others.
    /// </summary>
    private System.Random ran = new System.Random();
    private List<WCGActorRefObj> actorRefList;
    private List<Common_ActorInfo> resActorRefList;
    private WCGActorRefObj tempActorRef;
    /// <summary>
    /// When the race has fewer normal actors than requested, all of them are taken. Otherwise
    /// _count distinct actors are drawn and then level-checked. The race's default house actor is
    /// appended afterwards, so 4 requested yields 5 entries.
    /// </summary>
    private List<Common.Common_ActorInfo> _randomSelectActor(int _count)
    {
        actorRefList = WCGSingleton<WCGRefCoreMgr>.instance.getBattleRaceActors(_m_iRaceID, EWCGActorType.NORMAL);
        if (actorRefList == null)
            return null;
        if (actorRefList.Count < _count)
        {
            resActorRefList = _transformDateList(actorRefList);
        }
        else
        {
            resActorRefList = _transformDateList(_randomSelectActor(actorRefList, _count, true));
        }
        if (_m_roRaceRefObj != null)
        {
            resActorRefList.Add(_transformDate(WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_roRaceRefObj.race_default_house_id)));
        }
        return resActorRefList;
    }

    /// <summary>
    /// Works like the actor picker, but with no level check and no extra house actor.
    /// </summary>
    private List<Common.Common_ActorInfo> _randomSelectHero(int _count)
    {
        actorRefList = WCGSingleton<WCGRefCoreMgr>.instance.getBattleRaceActors(_m_iRaceID, EWCGActorType.HERO);
        if (actorRefList == null)
            return null;
        if (actorRefList.Count < _count)
        {
            return _transformDateList(actorRefList);
        }
        return _transformDateList(_randomSelectActor(actorRefList, _count, false));
    }
    /// <summary>
    /// Keeps the pick if it holds an actor whose recommend_condition is 1, or fills the first null
    /// slot with such an actor. Otherwise one random entry is removed and the race's first level-1
    /// actor is added. The out parameter refers to the same list, so the change is made in place.
    /// </summary>
    private void _checkActorWithLevel(List<WCGActorRefObj> _beforeActorRefList, out List<WCGActorRefObj> _actorRefList)
    {
        _actorRefList = _beforeActorRefList;
        for (int i = 0; i < _actorRefList.Count; i++)
        {
            if (_actorRefList[i] == null)
            {
                _actorRefList[i] = _selectActorWithLevel(1);
                return;
            }
            else if (_actorRefList[i].recommend_condition == 1)
                return;
        }
        if (_actorRefList.Count != 0)
            _actorRefList.RemoveAt(ran.Next(0, _actorRefList.Count));
        _actorRefList.Add(_selectActorWithLevel(1));
    }
    private WCGActorRefObj _selectActorWithLevel(int _level)
    {
        actorRefList = WCGSingleton<WCGRefCoreMgr>.instance.getBattleRaceActors(_m_iRaceID, EWCGActorType.NORMAL);
        if (actorRefList == null)
            return null;
        for (int i = 0; i < actorRefList.Count; i++)
        {
            if (actorRefList[i].recommend_condition == _level)
                return actorRefList[i];
        }
        return null;
    }
    /// <summary>
    /// Draws random indices until _maxValue distinct references are collected. Callers reach this
    /// only when the source has at least _maxValue entries.
    /// </summary>
    private List<WCGActorRefObj> _randomSelectActor(List<WCGActorRefObj> _actorRefList, int _maxValue, bool _check)
    {
        if (_actorRefList == null)
            return null;
        List<WCGActorRefObj> selfActorInfo = new List<WCGActorRefObj>();
        while (selfActorInfo.Count < _maxValue)
        {
            tempActorRef = _actorRefList[ran.Next(0, _actorRefList.Count)];
            if (!selfActorInfo.Contains(tempActorRef))
                selfActorInfo.Add(tempActorRef);
        }
        if (_check)
            _checkActorWithLevel(selfActorInfo, out selfActorInfo);
        return selfActorInfo;
    }
    /// <summary>
    /// Null references are skipped, so the result can be shorter than the input.
    /// </summary>
    private List<Common.Common_ActorInfo> _transformDateList(List<WCGActorRefObj> _actorRefList)
    {
        if (_actorRefList == null)
            return null;
        WCGActorRefObj tmp;
        List<Common.Common_ActorInfo> actorInfoList = new List<Common.Common_ActorInfo>();
        for (int i = 0; i < _actorRefList.Count; i++)
        {
            tmp = _actorRefList[i];
            if (tmp == null)
                continue;
            actorInfoList.Add(_transformDate(tmp));
        }
        return actorInfoList;
    }

    /// <summary>
    /// Sets only the id and level 1; the skin is not set.
    /// </summary>
    private Common.Common_ActorInfo _transformDate(WCGActorRefObj _actorRef)
    {
        if (_actorRef == null)
            return null;
        Common_ActorInfo actorInfo = new Common_ActorInfo();
        actorInfo.setActorId(_actorRef.id);
        actorInfo.setLvl(1);
        return actorInfo;
    }

}
/// <summary>
/// Static converters from configured actor info to Common_ActorInfo that carry over id, level and
/// skin.
/// </summary>
public class WCGAiPlayer
{
    public static List<Common_ActorInfo> transformDateList(List<WCGSimpleActorInfo> _actorInfo)
    {
        if (_actorInfo == null)
            return null;
        WCGSimpleActorInfo tmp;
        List<Common_ActorInfo> actorList = new List<Common_ActorInfo>();
        for (int i = 0; i < _actorInfo.Count; i++)
        {
            tmp = _actorInfo[i];
            if (_actorInfo == null)
                continue;
            actorList.Add(transformDate(tmp));
        }
        return actorList;
    }
    public static Common_ActorInfo transformDate(WCGSimpleActorInfo _actorInfo)
    {
        if (_actorInfo == null)
            return null;
        Common_ActorInfo actorInfo = new Common_ActorInfo();
        actorInfo.setActorId(_actorInfo.actorID);
        actorInfo.setLvl(_actorInfo.actorLevel);
        actorInfo.setSkin_id(_actorInfo.skinId);
        return actorInfo;
    }
}
