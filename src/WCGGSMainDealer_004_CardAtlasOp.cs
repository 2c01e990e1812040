/*
 * Registers the 004-prefixed card sub-dealers, with the base given 4 and 30: card lists and info,
 * combining, chip buying, level upgrades with their queue and timing, unlock notices and
 * chip-to-coin conversion.
 */
using PelneVia;

public class WCGGSMainDealer_004_CardAtlasOp : ALBasicProtocolMainOrderDealer
{
    public WCGGSMainDealer_004_CardAtlasOp()
        : base( 4, 30 )
    {
        regDealer( new WCGGSSubDealer_004_001_RetCardList() );
        regDealer( new WCGGSSubDealer_004_002_OnCardInfoUpdate() );
        regDealer( new WCGGSSubDealer_004_003_RetCombineCard() );
        regDealer( new WCGGSSubDealer_004_004_ReqBuyCardChip() );
        regDealer( new WCGGSSubDealer_004_005_ReqGetOneCardInfo() );
        regDealer( new WCGGSSubDealer_004_006_RetUpgradeCardLevel() );
        regDealer( new WCGGSSubDealer_004_007_RetBuyCardUpQueue() );
        regDealer( new WCGGSSubDealer_004_008_RetReduceCardUpNeedTime() );
        regDealer( new WCGGSSubDealer_004_009_RetCheckCardsCanUpgrade() );
        // 020 and 021 follow 009.
        regDealer( new WCGGSSubDealer_004_020_OnCardUnlocked() );
        regDealer( new WCGGSSubDealer_004_021_CardChipToCoin() );
    }
}
