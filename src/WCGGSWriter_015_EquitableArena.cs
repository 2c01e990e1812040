/*
 * Builds equitable-arena request objects from OBLANOR.p015_EquitableArenaOp, and most factories
 * only allocate a request and copy an int arena type or phase into it.
 * make_006_ReqSetEquitableArenaTeamLineup instead assembles a Common_Lineup from card ids. It
 * reads each card's level from WCGSingleton<WCGCardInfoMgr>.instance and its skin from
 * WCGSingleton<WCGCardSkinMgr>.instance, so a card unknown to the card info manager at call time
 * is left out of the lineup. Each request is returned, not sent.
 */
using System.Collections.Generic;



using  OBLANOR.p015_EquitableArenaOp;
using Common;

public static class WCGGSWriter_015_EquitableArena
{

    
    public static OBLANOR_015_001_ReqQueryEquitableArenaInfo make_001_ReqQueryEquitableArenaInfo()
    {
        OBLANOR_015_001_ReqQueryEquitableArenaInfo retS = new OBLANOR_015_001_ReqQueryEquitableArenaInfo();
        return retS;
    }


    public static OBLANOR_015_002_ReqPickUpEquitableArenaPhasePrize make_002_ReqPickUpEquitableArenaPhasePrize(int _phasePrize)
    {
        OBLANOR_015_002_ReqPickUpEquitableArenaPhasePrize retS = new OBLANOR_015_002_ReqPickUpEquitableArenaPhasePrize();
        retS.setPhase( _phasePrize );
        return retS;
    }


    public static OBLANOR_015_003_ReqPickUpEquitableArenaBalanceBox make_003_ReqPickUpEquitableArenaBalanceBox(int _arenaType)
    {
        OBLANOR_015_003_ReqPickUpEquitableArenaBalanceBox retS = new OBLANOR_015_003_ReqPickUpEquitableArenaBalanceBox();
        retS.setArenaType( _arenaType );
        return retS;
    }


    public static OBLANOR_015_004_ReqOpenNewEquitableArena make_004_ReqOpenNewEquitableArena(int _arenaType)
    {
        OBLANOR_015_004_ReqOpenNewEquitableArena retS = new OBLANOR_015_004_ReqOpenNewEquitableArena();
        retS.setArenaType( _arenaType );
        return retS;
    }


    public static OBLANOR_015_005_ReqJoinEquitableArenaMatch make_005_ReqJoinEquitableArenaMatch(int _arenaType)
    {
        OBLANOR_015_005_ReqJoinEquitableArenaMatch retS = new OBLANOR_015_005_ReqJoinEquitableArenaMatch();
        retS.setArenaType( _arenaType );
        return retS;
    }


    /// <summary>
    /// Regular actor ids fill the actor list first, the optional house actor is appended after
    /// them, hero ids then fill the separate hero list, and _teamConfigID is set last. Both lists
    /// must be non-null because their Count is read without a check. Example: actors [10, 11] where
    /// 11 has no card info, house actor 5 and heroes [20] give the actor list 10, 5 and the hero
    /// list 20.
    /// </summary>
    public static OBLANOR_015_006_ReqSetEquitableArenaTeamLineup make_006_ReqSetEquitableArenaTeamLineup(long _teamConfigID, long _raceId, List<long> _actorList, List<long> _heroList, long _houseActorId)
    {
        OBLANOR_015_006_ReqSetEquitableArenaTeamLineup retS = new OBLANOR_015_006_ReqSetEquitableArenaTeamLineup();
        
        Common_Lineup lineup = new Common_Lineup();
        lineup.setRaceId( _raceId );
        // The city level is fixed at 1 for every lineup built here rather than taken from an
        // argument.
        lineup.setCityLvl( 1 );
        
        Common_ActorInfo lineupInfo = null;
        WCGCardInfo tcardInfo = null;
        long tcardID = 0;
        for( int i=0;i<_actorList.Count;++i )
        {
            tcardID =_actorList[i];
            tcardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo( tcardID );
            // An id with no card info is skipped silently, so the lineup can hold fewer actors
            // than _actorList.
            if( tcardInfo == null ) continue;
            lineupInfo = new Common_ActorInfo();
            lineupInfo.setActorId(  tcardID );
            lineupInfo.setLvl( tcardInfo.cardLevel );
            lineupInfo.setSkin_id( WCGSingleton<WCGCardSkinMgr>.instance.getSkinByActor( tcardID ) );
            lineup.addActorList( lineupInfo );
        }
        
        // Zero means no house actor. A nonzero id is added after all regular actors at level 1 and
        // with no skin id, because it is never looked up in either manager.
        if( _houseActorId != 0 )
        {
            lineupInfo = new Common_ActorInfo();
            lineupInfo.setActorId(  _houseActorId );
            lineupInfo.setLvl( 1 );
            lineup.addActorList( lineupInfo );
        }
        
        // Heroes go through the same lookup as actors but are added with addHeroActorList, and a
        // hero id with no card info is likewise skipped.
        for( int i=0;i<_heroList.Count;++i )
        {
            tcardID =_heroList[i];
            tcardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo( tcardID );
            if( tcardInfo == null ) continue;
            lineupInfo = new Common_ActorInfo();
            lineupInfo.setActorId(  tcardID );
            lineupInfo.setLvl( tcardInfo.cardLevel  );
            lineupInfo.setSkin_id( WCGSingleton<WCGCardSkinMgr>.instance.getSkinByActor( tcardID ) );
            lineup.addHeroActorList( lineupInfo );
        }
        
        retS.setLineupInfo( lineup );
        retS.setTeamConfigID( _teamConfigID );
        return retS;
    }


    public static OBLANOR_015_007_ReqConfirmEquitableArenaReady make_007_ReqConfirmEquitableArenaReady()
    {
        OBLANOR_015_007_ReqConfirmEquitableArenaReady retS = new OBLANOR_015_007_ReqConfirmEquitableArenaReady();
        return retS;
    }


    public static OBLANOR_015_008_ReqQueryEquitableArenaConfirmingInfo make_008_ReqQueryEquitableArenaConfirmingInfo()
    {
        OBLANOR_015_008_ReqQueryEquitableArenaConfirmingInfo retS = new OBLANOR_015_008_ReqQueryEquitableArenaConfirmingInfo();
        return retS;
    }


    public static OBLANOR_015_010_ReqQueryEquitableArenaInfoOfType make_010_ReqQueryEquitableArenaInfoOfType(int _arenaType)
    {
        OBLANOR_015_010_ReqQueryEquitableArenaInfoOfType retS = new OBLANOR_015_010_ReqQueryEquitableArenaInfoOfType();
        retS.setArenaType( _arenaType );
        return retS;
    }

}
