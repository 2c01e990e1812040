/*
 * Base for a battle opponent: stores race, city level, map group, AI settings, voice setting and
 * two card lists, regular actors and heroes, as WCGLinkActor entries. The constructor copies
 * non-null actor infos into these lists and resolves the group from the dungeon reference. addCard
 * appends later cards, routing them by their reference type and refusing ids already present.
 * Lookups such as checkCardHave, isSelectedCard and getActorSkinID scan actors first, then heroes,
 * skipping null entries. Subclasses supply the display members such as name and pictures.
 */
using System.Collections.Generic;

/// <summary>
/// Defaults describe a non-AI opponent on EASY difficulty with autoBattleID 0.
/// </summary>
public class AiInfo
{
    public bool isAI = false;
    public EWCGDifficulty difficulty = EWCGDifficulty.EASY;
    public int autoBattleID;
}

public abstract class _AWCGOpponent
{
    /// <summary>
    /// Not assigned anywhere in this class, so uid reads 0 unless a subclass sets it.
    /// </summary>
    protected long _m_lUid;
    public long raceId;
    public int cityLevel;
    public WCGMapGroupObj groupObj;

    protected Common.Common_VoiceSetting voiceSetting;

    public List<WCGLinkActor> actorIds = new List<WCGLinkActor>();

    public List<WCGLinkActor> heroIds = new List<WCGLinkActor>();

    protected AiInfo aiInfo = new AiInfo();

    /// <summary>
    /// _dungeonRef must be non-null because GetGroupObj is called on it. Null lists and null
    /// entries inside them are skipped, and no duplicate check is made, so repeated ids are copied
    /// as given.
    /// </summary>
    public _AWCGOpponent(WCGDungeonRefObj _dungeonRef, long _raceId, int _cityLvl, int _groupId, 
        List<Common.Common_ActorInfo> _actorIds,List<Common.Common_ActorInfo> _heroIds,
        bool _isAI, EWCGDifficulty _difficulty, int _autoBattleID, Common.Common_VoiceSetting _voiceSetting, bool _isAIControl = false)
    {
        raceId = _raceId;
        cityLevel = _cityLvl;
        groupObj = _dungeonRef.GetGroupObj(_groupId);
        aiInfo.isAI = _isAI;
        aiInfo.difficulty = _difficulty;
        aiInfo.autoBattleID = _autoBattleID;
        voiceSetting = _voiceSetting;

        _m_bISAiControl = _isAIControl;

        Common.Common_ActorInfo info = null;

        if (_actorIds != null)
        {
            for (int i = 0; i < _actorIds.Count; i++)
            {
                info = _actorIds[i];
                if (info != null)
                {
                    actorIds.Add(new WCGLinkActor() { Id = info.getActorId(), level = info.getLvl(), skinID = info.getSkin_id() });
                }
            }
        }

        if (_heroIds != null)
        {
            for (int i = 0; i < _heroIds.Count; i++)
            {
                info = _heroIds[i];
                if (info != null)
                {
                    heroIds.Add(new WCGLinkActor() { Id = info.getActorId(), level = info.getLvl(), skinID = info.getSkin_id() });
                }
            }
        }
    }

    /// <summary>
    /// Returns false when the id is already in either list or has no actor reference; cards added
    /// here get a level but no skinID.
    /// </summary>
    public bool addCard(long _cardId, int _level)
    {
        if (isSelectedCard(_cardId))
        {
            return false;
        }

        WCGActorRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_cardId);
        if (refObj == null)
        {
            return false;
        }

        // Only HERO-typed references go to heroIds; every other actor type goes to actorIds.
        if (refObj.actor_type == EWCGActorType.HERO)
        {
            heroIds.Add(new WCGLinkActor() { Id = _cardId, level = _level });
        }
        else
        {
            actorIds.Add(new WCGLinkActor() { Id = _cardId, level = _level });
        }

        return true;
    }

    /// <summary>
    /// Gives the same answer as isSelectedCard but also tolerates a null list.
    /// </summary>
    public bool checkCardHave(long _actorID)
    {
        WCGLinkActor linkActor;
        if (actorIds != null)
        {
            for (int i = 0; i < actorIds.Count; i++)
            {
                linkActor = actorIds[i];
                if (linkActor == null)
                {
                    continue;
                }
                if (linkActor.Id == _actorID)
                {
                    return true;
                }
            }
        }
        if (heroIds != null)
        {
            for (int i = 0; i < heroIds.Count; i++)
            {
                linkActor = heroIds[i];
                if (linkActor == null)
                {
                    continue;
                }
                if (linkActor.Id == _actorID)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public abstract bool isCurPlayer { get; }

    public abstract WCGGTextureIndex playerHeadPic { get; }

    public abstract string playerName { get; }

    public abstract WCGGTextureIndex playerRankPic { get; }



    public abstract string PlayerRankName { get; }

    public abstract WCGIconBgk iconBgk { get; }

    public long uid { get { return _m_lUid; } }

    /// <summary>
    /// aiInfo is created at construction, so these null fallbacks matter only if a subclass clears
    /// it.
    /// </summary>
    public bool IsAi { get { return aiInfo == null ? false : aiInfo.isAI; } }

    public EWCGDifficulty Difficulty { get { return aiInfo == null ? EWCGDifficulty.EASY : aiInfo.difficulty; } }


    public int AutoBattleID { get { return aiInfo == null ? 0 : aiInfo.autoBattleID; } }

    public bool isSelectedCard(long _cardId)
    {
        WCGLinkActor linkActor = null;
        for (int i = 0; i < actorIds.Count; i++)
        {
            linkActor = actorIds[i];
            if (linkActor == null)
            {
                continue;
            }

            if (linkActor.Id == _cardId)
            {
                return true;
            }
        }

        for (int i = 0; i < heroIds.Count; i++)
        {
            linkActor = heroIds[i];
            if (linkActor == null)
            {
                continue;
            }

            if (linkActor.Id == _cardId)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// With no voice setting both isSpeakerOn and isMicroOn report false.
    /// </summary>
    public bool IsHaveVoiceSetting { get { return voiceSetting == null ? false : true; } }

    public bool isSpeakerOn() 
    {
        if (IsHaveVoiceSetting)
        {
            return voiceSetting.getIsSpeakerOn();
        }
        return false;           
    }

    public bool isMicroOn() 
    {
        if (IsHaveVoiceSetting)
        {
            return voiceSetting.getIsMicroOn();
        }
        return false;
    }

    /// <summary>
    /// Null is accepted and turns both voice queries off.
    /// </summary>
    public void voiceSettingChg(Common.Common_VoiceSetting _voiceSetting) { voiceSetting = _voiceSetting; }

    /// <summary>
    /// Set from the constructor's optional _isAIControl, which defaults to false, and changeable
    /// later through IsAiControl; it is stored apart from aiInfo.isAI.
    /// </summary>
    private bool _m_bISAiControl = false;

    public bool IsAiControl { get { return _m_bISAiControl; } set { _m_bISAiControl = value; } }

    /// <summary>
    /// Returns 0 when the id is in neither list; the first match wins, with actors checked before
    /// heroes.
    /// </summary>
    public long getActorSkinID(long _actorID)
    {
        if (actorIds == null)
        {
            return 0;
        }

        WCGLinkActor linkActor;
        for (int i = 0; i < actorIds.Count; i++)
        {
            linkActor = actorIds[i];
            if (linkActor == null)
            {
                continue;
            }
            if (linkActor.Id == _actorID)
            {
                return linkActor.skinID;
            }
        }

        for (int i = 0; i < heroIds.Count; i++)
        {
            linkActor = heroIds[i];
            if (linkActor == null)
            {
                continue;
            }
            if (linkActor.Id == _actorID)
            {
                return linkActor.skinID;
            }
        }

        return 0;
    }
}
