/*
 * Registers four skin sub-dealers, 001 to 004 with no gaps, after passing 25 and 40 to the base
 * constructor.
 */
using PelneVia;

public class WCGSGMainDealer_025_SkinOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_025_SkinOp() : base(25, 40)
    {
        regDealer(new WCGGSSubDealer_025_001_RetAllSkinInfoList());

        regDealer(new WCGGSSubDealer_025_002_RetSetUsingSkin());

        regDealer(new WCGGSSubDealer_025_003_RetUpdateSkinInfo());

        regDealer(new WCGGSSubDealer_025_004_RetBuySkin());
    }
}
