/*
 * Registers the 003-prefixed sub-dealers for player data, with the base given 3 and 70: battle
 * records, renaming, GM commands, lineups, seasons and rankings, icons and icon backgrounds,
 * binding, voice settings, gift codes, daily rewards, reports and race selection. The Ret- and
 * Req-named entries run from 001 to 038, the On-named ones from 050 to 062.
 */
using PelneVia;

public class WCGGSMainDealer_003_PlayerOp : ALBasicProtocolMainOrderDealer
{
    public WCGGSMainDealer_003_PlayerOp()
        : base( 3, 70 )
    {
        // Normal and elite battle records each have a list dealer and a detail dealer, 001/002 and
        // 016/017.
        regDealer( new WCGGSSubDealer_003_001_RetNormalBattleRecords() );         
        regDealer( new WCGGSSubDealer_003_002_RetNormalBattleRecordDetail() );
        regDealer( new WCGGSSubDealer_003_003_RetPlayerInfo() );
        regDealer( new WCGGSSubDealer_003_004_RetRename() );
        regDealer( new WCGGSSubDealer_003_005_RetGmCommand() );
        regDealer( new WCGGSSubDealer_003_006_ReqQueryLineups() );
        regDealer( new WCGGSSubDealer_003_007_RetSeasonInfo()); 
        // Two distinct classes share the SeasonRankList suffix, 008 here and 028 further down; the
        // number prefix tells them apart.
        regDealer( new WCGGSSubDealer_003_008_RetSeasonRankList());
        regDealer( new WCGGSSubDealer_003_009_RetPickUpSeasonBalanceReward() );
        regDealer( new WCGGSSubDealer_003_010_RetQueryOwnedIcons() );
        regDealer( new WCGGSSubDealer_003_011_RetChangeIcon() );
        regDealer( new WCGGSSubDealer_003_012_RetQueryPlayerParams() );
        regDealer( new WCGGSSubDealer_003_014_RetBindingMail() );
        regDealer( new WCGGSSubDealer_003_015_RetQueryBindingInfo() );
        regDealer( new WCGGSSubDealer_003_016_RetEliteBattleRecords() );
        regDealer( new WCGGSSubDealer_003_017_RetEliteBattleRecordDetail() );
        regDealer( new WCGGSSubDealer_003_018_ReqNewestPlayerBattleRecord() );
        regDealer( new WCGGSSubDealer_003_019_RetSetVoiceSetting() );
        regDealer( new WCGGSSubDealer_003_020_RetSaveLineup() );
        regDealer( new WCGGSSubDealer_003_021_RetQueryConfirmType() );
        // 023 to 026 pair a reward dealer with a Fetch dealer, for daily ladder grade and for
        // daily first win.
        regDealer( new WCGGSSubDealer_003_022_RetGetGiftByCode() );
        regDealer( new WCGGSSubDealer_003_023_RetDailyLadderGradeReward() );
        regDealer( new WCGGSSubDealer_003_024_RetFetchDailyLadderGradeReward() );
        regDealer( new WCGGSSubDealer_003_025_RetDailyMatchFirstWinLvlReward() );
        regDealer( new WCGGSSubDealer_003_026_RetFetchDailyMatchFirstWinLvlReward() );
        regDealer( new WCGGSSubDealer_003_027_ReqBattleStatList() );
        regDealer( new WCGGSSubDealer_003_028_RetSeasonRankList() );
        regDealer( new WCGGSSubDealer_003_029_RetIconBgkList());
        regDealer( new WCGGSSubDealer_003_030_RetUnlockIconBgk());
        regDealer( new WCGGSSubDealer_003_031_RetChgIconBgk());
        regDealer( new WCGGSSubDealer_003_032_RetReportPlayer() );
        regDealer( new WCGGSSubDealer_003_034_RetTakeVersionUpReward() );
        regDealer( new WCGGSSubDealer_003_037_RetSelectRace() );
        regDealer( new WCGGSSubDealer_003_038_RetVoteEliteBattleRecord() );
        // Start of the On-named group, registered after every Ret and Req entry.
        regDealer( new WCGGSSubDealer_003_050_OnCurrencyUpdate() );
        regDealer( new WCGGSSubDealer_003_051_OnMMRatingUpdate() );
        // 052 and 062 both end in OnGainItemList but are separate classes.
        regDealer( new WCGGSSubDealer_003_052_OnGainItemList() );
        regDealer( new WCGGSSubDealer_003_053_OnGainBoxItemList() );
        regDealer( new WCGGSSubDealer_003_054_OnPlayerGainIcon());
        regDealer( new WCGGSSubDealer_003_056_OnPlayerParamUpdated());
        regDealer( new WCGGSSubDealer_003_057_OnUpdateSeasonBalance());
        regDealer( new WCGGSSubDealer_003_058_OnUpdateJoinGuildRemainSec());
        regDealer( new WCGGSSubDealer_003_059_OnSeasonRankUpdated() );
        regDealer( new WCGGSSubDealer_003_060_OnBattleStatUpdated() );
        regDealer( new WCGGSSubDealer_003_061_OnPlayerGainIconBgk() );
        regDealer( new WCGGSSubDealer_003_062_OnGainItemList() );
    }
}
