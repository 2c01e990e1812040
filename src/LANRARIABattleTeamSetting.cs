/*
 * Holds the stored lineups, grouped by team configuration and race, together with the lineup
 * chosen last. reset builds one config entry per team configuration in WCGRefCoreMgr.
 * onGetRaceTeamList then fills the matching race entries from a server reply and picks the last
 * team, while card level and skin updates are pushed into every config. LANRARIABattleTeamInfo is
 * one lineup: an ordinary actor list and a hero list of WCGSimpleActorInfo, built from and
 * converted back to Common_Lineup for network messages.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

public class LANRARIABattleTeamSetting : WCGSingleton<LANRARIABattleTeamSetting>
{
    /// <summary>
    /// The lineup selected or saved last; it is null until a server reply or a save sets it, and
    /// reset does not clear it.
    /// </summary>
    LANRARIABattleTeamInfo _m_btLastTeam = null;
    /// <summary>
    /// One entry per team configuration, in the order of WCGRefCoreMgr.teamConfigList; rebuilt from
    /// scratch by reset.
    /// </summary>
    List<WCGTeamInfoDataWithConfigID> _m_lTeamConfigInfoList = new List<WCGTeamInfoDataWithConfigID>();

    public LANRARIABattleTeamSetting()
    {
        _m_lTeamConfigInfoList = new List<WCGTeamInfoDataWithConfigID>();

        // Fills the config list at construction, so getTeamBattleInfo and saveBattleTeam can find
        // entries before any server reply arrives.
        reset();
    }

    public LANRARIABattleTeamInfo LastRaceTeam { get { return _m_btLastTeam; } }

    /// <summary>
    /// Copies each lineup in the server reply into the stored entry for its config ID and race.
    /// Items without a lineup, or whose pair has no stored entry, are dropped rather than added.
    /// </summary>
    public void onGetRaceTeamList(ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineups _msg)
    {
        LANRARIABattleTeamInfo btTeamInfo = null;
        ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineupItem _lineUpItem = null;
        for (int i = 0; i < _msg.getLineups().Count; ++i)
        {
            _lineUpItem = _msg.getLineups()[i];
            if (_lineUpItem == null || _lineUpItem.getLineUp() == null)
            {
                continue;
            }
            btTeamInfo = getTeamBattleInfo(_lineUpItem.getSelectedTeamConfigID(), _lineUpItem.getLineUp().getRaceId());
            if (btTeamInfo == null) { continue; }

            btTeamInfo.setInfo(_lineUpItem.getLineUp());
            // The entry that matches both the reply's selected race and its selected config
            // becomes the last team.
            if (btTeamInfo.RaceId == _msg.getSelectedRace() && btTeamInfo.TeamConfigID == _msg.getSelectedTeamConfigID())
            {
                _m_btLastTeam = btTeamInfo;
            }
        }

        // The last team is not cleared at the start, so a value from an earlier reply or save
        // survives a reply with no match. Only when none exists does the first config's
        // FirstTeamInfo become the fallback.
        if (_m_btLastTeam == null && _m_lTeamConfigInfoList.Count > 0)
        {
            _m_btLastTeam = _m_lTeamConfigInfoList[0].FirstTeamInfo;
        }
    }

    /// <summary>
    /// Passes the new level to every team config that may hold the card.
    /// </summary>
    public void onActorUpdate(Common.ZALSALIO_PlayerCardInfo _cardInfo)
    {
        for (int i = 0; i < _m_lTeamConfigInfoList.Count; ++i)
        {
            _m_lTeamConfigInfoList[i].updateActorLevel(_cardInfo.getCardId(), _cardInfo.getLevel());
        }
    }

    /// <summary>
    /// Like the level update, this walks every config without stopping early.
    /// </summary>
    public void onUpdateActorSkin(WCGCardSkinInfo _skinInfo)
    {
        // A null skin info is ignored before any config is touched.
        if(null == _skinInfo) { return; }

        for (int i = 0; i < _m_lTeamConfigInfoList.Count; ++i)
        {
            _m_lTeamConfigInfoList[i].updateActorSkin(_skinInfo);
        }
    }

    /// <summary>
    /// Returns the race entry of the first config whose ID matches. The search stops there even if
    /// that config has no entry for the race, which gives null; it is also null when no config has
    /// the ID.
    /// </summary>
    public LANRARIABattleTeamInfo getTeamBattleInfo(long _teamConfigID, long _raceId)
    {
        if (_m_lTeamConfigInfoList != null)
        {
            WCGTeamInfoDataWithConfigID configInfo = null;
            for (int i = 0; i < _m_lTeamConfigInfoList.Count; ++i)
            {
                configInfo = _m_lTeamConfigInfoList[i];
                if (configInfo.TeamConfigID == _teamConfigID)
                {
                    return configInfo.getBattleInfo(_raceId);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Copies the actors and heroes of the given lineup into the stored entry with the same config
    /// ID and race, then makes the given object itself the last team.
    /// </summary>
    public void saveBattleTeam(LANRARIABattleTeamInfo _teamInfo)
    {
        if (_teamInfo == null || _m_lTeamConfigInfoList == null)
        {
            return;
        }

        WCGTeamInfoDataWithConfigID configInfo = null;
        LANRARIABattleTeamInfo dataTeamInfo = null;
        for (int i = 0; i < _m_lTeamConfigInfoList.Count;++i )
        {
            configInfo = _m_lTeamConfigInfoList[i];
            if (configInfo == null) { continue; }

            if (configInfo.TeamConfigID == _teamInfo.TeamConfigID)
            {
                for (int j = 0; j < configInfo.BattleInfoCount; ++j)
                {
                    dataTeamInfo = configInfo.getTeamInfoWithIndex(j);
                    if (dataTeamInfo == null) { continue; }

                    if (dataTeamInfo.RaceId == _teamInfo.RaceId)
                    {
                        // setActorIds keeps only actors known to actorMap. setHeroIds stores the
                        // passed list itself, so the stored entry and _teamInfo afterwards share
                        // one hero list object.
                        dataTeamInfo.setActorIds(_teamInfo.ActorIds);
                        dataTeamInfo.setHeroIds(_teamInfo.HeroIds);
                        _m_btLastTeam = dataTeamInfo;
                        // Leaves only the race loop; the config loop carries on, so a second
                        // config with the same ID would also be updated.
                        break;
                    }
                }
            }
        }
        // Runs even when no stored entry matched, so after any call with a non-null lineup the
        // last team is that passed object.
        _m_btLastTeam = _teamInfo;
    }

    /// <summary>
    /// 根据当前_raceTeamInfo配置的actor卡牌， 取得在_raceActorList中对应的信息，按照配置的顺序排列
    /// </summary>
    public static List<WCGGGUIWndCommonActorGridItemActorInfo> getCacheTeam(LANRARIABattleTeamInfo _raceTeamInfo, List<WCGGGUIWndCommonActorGridItemActorInfo> _raceActorList)
    {
        // Output order follows getAllActorIds, with ordinary actors first and heroes after. An ID
        // with no match in _raceActorList is skipped, and an ID matching several items adds each
        // of them. Example: IDs [7, 3] against items [3, 7] give [item 7, item 3].
        List<WCGGGUIWndCommonActorGridItemActorInfo> rtnList = new List<WCGGGUIWndCommonActorGridItemActorInfo>();

        long actorId = 0;
        WCGGGUIWndCommonActorGridItemActorInfo actorInfo = null;
        List<long> actorIds = _raceTeamInfo.getAllActorIds();
        for (int i = 0; i < actorIds.Count;++i )
        {
            actorId = actorIds[i];
            for (int j = 0; j < _raceActorList.Count; ++j)
            {
                actorInfo = _raceActorList[j];
                if (actorInfo == null) { continue; }
                if (actorId == actorInfo.actorRef.id)
                {
                    rtnList.Add(actorInfo);
                }
            }
        }

        return rtnList;
    }

    /// <summary>
    /// Discards all stored lineups and creates an empty entry for each non-null team configuration;
    /// the last team is left as it was.
    /// </summary>
    public void reset()
    {
        WCGTeamConfigRefObj teamConfigRefObj = null;
        WCGTeamInfoDataWithConfigID configInfo = null;

        _m_lTeamConfigInfoList.Clear();
        // Reads the reference configuration on every call, so calling reset after that data
        // changes rebuilds the entries to match it.
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.teamConfigList.Count; ++i)
        {
            teamConfigRefObj = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigList[i];
            if (teamConfigRefObj == null) { continue; }

            configInfo = new WCGTeamInfoDataWithConfigID(teamConfigRefObj.id);
            _m_lTeamConfigInfoList.Add(configInfo);
        }
    }
}
/// <summary>
/// One lineup for one race under one team configuration: ordinary actors and heroes, each kept with
/// its ID, level and skin.
/// </summary>
public class LANRARIABattleTeamInfo
{
    private long raceId;
    WCGRaceRefObj _m_roRaceObj = null;

    /// <summary>
    /// Stays 0 unless setTeamConfigID is called; neither constructor nor setInfo writes it.
    /// </summary>
    long teamConfigID = 0;

    List<WCGSimpleActorInfo> actorIds;

    List<WCGSimpleActorInfo> heroIds;

    /// <summary>
    /// Empty lineup with race 0, no race ref and config ID 0. The lists are created here so the
    /// other members can use them without null checks.
    /// </summary>
    public LANRARIABattleTeamInfo()
    {
        raceId = 0;
        _m_roRaceObj = null;
        teamConfigID = 0;
        actorIds = new List<WCGSimpleActorInfo>();
        heroIds = new List<WCGSimpleActorInfo>();
    }

    /// <summary>
    /// Builds the object from a server lineup and keeps the race and its ref object. Actors missing
    /// from actorMap are dropped, while every non-null hero is kept without that check.
    /// </summary>
    public LANRARIABattleTeamInfo(Common_Lineup _lineUp)
    {
        raceId = _lineUp.getRaceId();
        _m_roRaceObj = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(raceId);

        actorIds = new List<WCGSimpleActorInfo>();
        heroIds = new List<WCGSimpleActorInfo>();

        Common_ActorInfo actor = null;
        WCGActorRefObj roActor = null;
        for (int i = 0; i < _lineUp.getActorList().Count; ++i)
        {
            actor = _lineUp.getActorList()[i];
            if (actor == null) { continue; }
            roActor = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(actor.getActorId());
            if (roActor == null) { continue; }

            actorIds.Add(new WCGSimpleActorInfo(actor.getActorId(), actor.getLvl(), actor.getSkin_id()));
        }

        for (int i = 0; i < _lineUp.getHeroActorList().Count; ++i)
        {
            actor = _lineUp.getHeroActorList()[i];
            if (actor == null) { continue; }

            heroIds.Add(new WCGSimpleActorInfo(actor.getActorId(), actor.getLvl(), actor.getSkin_id()));
        }
    }

    public long RaceId { get { return raceId; } }
    public WCGRaceRefObj RaceObj { get { return _m_roRaceObj; } }

    public long TeamConfigID { get { return teamConfigID; } }

    public List<WCGSimpleActorInfo> ActorIds { get { return actorIds; } }
    public List<WCGSimpleActorInfo> HeroIds { get { return heroIds; } }

    public bool hasSelectCard
    {
        get
        {
            return actorIds.Count > 0 || heroIds.Count > 0;
        }
    }

    /// <summary>
    /// Applies a skin change to the first matching actor, or otherwise to the first matching hero.
    /// The skin ID is set when the skin is in use and 0 otherwise. Returns whether a card was
    /// found; later duplicates are not touched.
    /// </summary>
    public bool updateActorSkin(WCGCardSkinInfo _skinInfo)
    {
        for (int i = 0; i < actorIds.Count; ++i)
        {
            if (actorIds[i].actorID == _skinInfo.actorID)
            {
                if (_skinInfo.IsUsing)
                {
                    actorIds[i].skinId = _skinInfo.skinPropertyID;
                }
                else
                {
                    actorIds[i].skinId = 0;
                }

                return true;
            }
        }

        for (int i = 0; i < heroIds.Count; ++i)
        {
            if (heroIds[i].actorID == _skinInfo.actorID)
            {
                if (_skinInfo.IsUsing)
                {
                    heroIds[i].skinId = _skinInfo.skinPropertyID;
                }
                else
                {
                    heroIds[i].skinId = 0;
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Sets the level of the first actor, or otherwise the first hero, with this ID, and reports
    /// whether one was found.
    /// </summary>
    public bool updateActor(long _actorId, int _newLevel)
    {
        if (actorIds == null) { return false; }
        for (int i = 0; i < actorIds.Count; ++i)
        {
            if (actorIds[i].actorID == _actorId)
            {
                actorIds[i].actorLevel = _newLevel;
                return true;
            }
        }

        for (int i = 0; i < heroIds.Count; ++i)
        {
            if (heroIds[i].actorID == _actorId)
            {
                heroIds[i].actorLevel = _newLevel;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 从Common_Lineup中取得数据设置为本类的信息
    /// </summary>
    public void setInfo(Common_Lineup _lineUp)
    {
        // A null lineup leaves this object unchanged; otherwise both lists are emptied before they
        // are refilled.
        if(null == _lineUp) { return; }

        actorIds.Clear();
        heroIds.Clear();

        // A race ID of 0 keeps the current race and its ref object, so only the cards are
        // replaced.
        if(0 != _lineUp.getRaceId())
        {
            raceId = _lineUp.getRaceId();
            _m_roRaceObj = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(raceId);
        }

        Common_ActorInfo actorInfo = null;
        WCGActorRefObj actorRefObj = null;
        for (int i = 0; i < _lineUp.getActorList().Count; ++i)
        {
            actorInfo = _lineUp.getActorList()[i];
            if(null == actorInfo) { continue; }

            // As in the constructor, actors must exist in actorMap, while heroes below are copied
            // without that check.
            actorRefObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(actorInfo.getActorId());
            if(null == actorRefObj) { continue; }

            actorIds.Add(new WCGSimpleActorInfo(actorInfo.getActorId(), actorInfo.getLvl(), actorInfo.getSkin_id()));
        }

        for (int i = 0; i < _lineUp.getHeroActorList().Count; ++i)
        {
            actorInfo = _lineUp.getHeroActorList()[i];
            if (null == actorInfo) { continue; }

            heroIds.Add(new WCGSimpleActorInfo(actorInfo.getActorId(), actorInfo.getLvl(), actorInfo.getSkin_id()));
        }
    }

    /// <summary>
    /// Returns ordinary actor IDs first, then hero IDs, each in stored order; getCacheTeam relies
    /// on this order for its output.
    /// </summary>
    public List<long> getAllActorIds()
    {
        List<long> rtnList = new List<long>();

        for (int i = 0; i < actorIds.Count; ++i)
        {
            rtnList.Add(actorIds[i].actorID);
        }
        for (int i = 0; i < heroIds.Count;++i )
        {
            rtnList.Add(heroIds[i].actorID);
        }

        return rtnList;
    }

    public void setTeamConfigID(long _teamConfigID)
    {
        teamConfigID = _teamConfigID;
    }

    /// <summary>
    /// Also refreshes the cached race ref object, so RaceObj follows the new ID.
    /// </summary>
    public void setRaceId( long _raceId )
    {
        raceId = _raceId;
        _m_roRaceObj = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(raceId);
    }

    /// <summary>
    /// 设置actor队伍
    /// </summary>
    public void setActorIds(List<WCGSimpleActorInfo> _actorIds)
    {
        // Starts from a new list instead of clearing the old one, so a list returned earlier by
        // ActorIds is not altered. Null or unknown actors are dropped by _addActor.
        actorIds = new List<WCGSimpleActorInfo>();
        for (int i = 0; i < _actorIds.Count; ++i )
        {
            _addActor(_actorIds[i]);
        }
    }

    /// <summary>
    /// 向基础队伍中加入actor
    /// </summary>
    public void addActor(WCGSimpleActorInfo _actor)
    {
        _addActor(_actor);
    }

    /// <summary>
    /// Appends only actors whose ID exists in actorMap and ignores null; there is no duplicate
    /// check.
    /// </summary>
    protected void _addActor(WCGSimpleActorInfo _actor)
    {
        if (_actor == null) { return; }
        WCGActorRefObj _refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actor.actorID);
        if (_refObj == null)
        { return; }

        actorIds.Add(_actor);
    }

    /// <summary>
    /// 设置英雄队伍
    /// </summary>
    public void setHeroIds(List<WCGSimpleActorInfo> _heroIds)
    {
        // Stores the passed list itself with no filtering, unlike setActorIds; later changes made
        // through either reference show in both.
        heroIds = _heroIds;
    }

    /// <summary>
    /// Returns true as soon as any actor or hero fails WCGCardInfoMgr.isCardCanUse for its ID and
    /// level; empty lists give false.
    /// </summary>
    public bool IsHasInvalidCard()
    {
        for (int i = 0; i < actorIds.Count;++i )
        {
            if(!WCGSingleton<WCGCardInfoMgr>.instance.isCardCanUse(actorIds[i].actorID, actorIds[i].actorLevel))
            { return true; }
        }

        for (int i = 0; i < heroIds.Count; ++i)
        {
            if (!WCGSingleton<WCGCardInfoMgr>.instance.isCardCanUse(heroIds[i].actorID, heroIds[i].actorLevel))
            { return true; }
        }

        return false;
    }

    /// <summary>
    /// Converts the lineup back to a Common_Lineup with race, actors and heroes in stored order,
    /// carrying level and skin for each card; teamConfigID is not written.
    /// </summary>
    public Common_Lineup toData()
    {
        Common_Lineup rtnData = new Common_Lineup();
        rtnData.setRaceId( raceId );
        rtnData.setCityLvl(1);  // 本活动暂时用不到，所以写死值

        Common_ActorInfo itemActorInfo = null;
        for (int i = 0; i < actorIds.Count; ++i )
        {
            itemActorInfo = new Common_ActorInfo();
            itemActorInfo.setActorId(actorIds[i].actorID);
            itemActorInfo.setLvl(actorIds[i].actorLevel);
            itemActorInfo.setSkin_id(actorIds[i].skinId);

            rtnData.getActorList().Add(itemActorInfo);
        }

        for (int i = 0; i < heroIds.Count; ++i)
        {
            itemActorInfo = new Common_ActorInfo();
            itemActorInfo.setActorId(heroIds[i].actorID);
            itemActorInfo.setLvl(heroIds[i].actorLevel);
            itemActorInfo.setSkin_id(heroIds[i].skinId);

            rtnData.getHeroActorList().Add(itemActorInfo);
        }

        return rtnData;
    }

    /// <summary>
    /// Debug text listing the race, then the counts and IDs of actors and heroes, separated by
    /// tabs.
    /// </summary>
    public override string ToString()
    {
        string str = "raceId: " + raceId;
        str += "\t\tactorCount: " + actorIds.Count;
        for (int i = 0; i < actorIds.Count; ++i )
        {
            str += "\tactorId:  " + actorIds[i].actorID;
        }

        str += "\t\theroCount: " + heroIds.Count;
        for (int i = 0; i < heroIds.Count; ++i)
        {
            str += "\theroId:  " + heroIds[i].actorID;
        }

        return str;
    }
}
