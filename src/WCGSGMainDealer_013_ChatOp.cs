/*
 * Registers four team chat and battle quick message sub-dealers, 001, 011, 020 and 021, after
 * passing 13 and 30 to the base constructor.
 */
using PelneVia;

public class WCGSGMainDealer_013_ChatOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_013_ChatOp() : base(13, 30)
    {
        regDealer(new WCGGSSubDealer_013_001_RetTeamChat());//同队聊天
        regDealer(new WCGGSSubDealer_013_011_OnTeamChatNotify());
        regDealer(new WCGGSSubDealer_013_020_RetBattleQuickMessageInfo());
        regDealer(new WCGGSSubDealer_013_021_RetChangeBattleQuickMessageInfo());
    }


}
