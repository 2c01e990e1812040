/*
 * Builds casual-mode request objects from OBLANOR.p017_CasualOp. The two lineup factories take a
 * Common_Lineup the caller has already built, whereas the equitable arena writer assembles its
 * lineup from card ids. The other factories carry a single index, race or casual id, or no data at
 * all.
 */
using OBLANOR.p017_CasualOp;
using Common;

public static class WCGGSWriter_017_CasualOp
{

    
    public static OBLANOR_017_001_ReqSetLineupInAll make_001_ReqSetLineupInAll(Common_Lineup _teamSetting)
    {
        OBLANOR_017_001_ReqSetLineupInAll retS = new OBLANOR_017_001_ReqSetLineupInAll();
        retS.setLineup(_teamSetting);
        return retS;
    }


    /// <summary>
    /// Works like make_001_ReqSetLineupInAll but also writes a team config id, after the lineup.
    /// </summary>
    public static OBLANOR_017_002_ReqSetLineupInOwned make_002_ReqSetLineupInOwned(long _teamConfigID, Common_Lineup _teamSetting)
    {
        OBLANOR_017_002_ReqSetLineupInOwned retS = new OBLANOR_017_002_ReqSetLineupInOwned();
        retS.setLineup(_teamSetting);
        retS.setTeamConfigID(_teamConfigID);
        return retS;
    }


    public static OBLANOR_017_003_ReqQueryCardChoices make_003_ReqQueryCardChoices()
    {
        OBLANOR_017_003_ReqQueryCardChoices retS = new OBLANOR_017_003_ReqQueryCardChoices();
        return retS;
    }


    /// <summary>
    /// _index is written as given, with no bounds check against any list of choices.
    /// </summary>
    public static OBLANOR_017_004_ReqChooseCard make_004_ReqChooseCard(int _index)
    {
        OBLANOR_017_004_ReqChooseCard retS = new OBLANOR_017_004_ReqChooseCard();
        retS.setIndex( _index );
        return retS;
    }


    public static OBLANOR_017_005_ReqChooseRace make_005_ReqChooseRace(long _race)
    {
        OBLANOR_017_005_ReqChooseRace retS = new OBLANOR_017_005_ReqChooseRace();
        retS.setRace( _race );
        return retS;
    }


    public static OBLANOR_017_006_ReqJoinCasualMatch make_006_ReqJoinCasualMatch(int _casualId)
    {
        OBLANOR_017_006_ReqJoinCasualMatch retS = new OBLANOR_017_006_ReqJoinCasualMatch();
        retS.setCasualId( _casualId );
        return retS;
    }

    /// <summary>
    /// Unlike the other factories in this class, this one's name repeats the 017 group code.
    /// </summary>
    public static OBLANOR_017_007_ReqCasualStatList make_017_007_ReqCasualStatList()
    {
        OBLANOR_017_007_ReqCasualStatList retS = new OBLANOR_017_007_ReqCasualStatList();
        return retS;
    }
}
