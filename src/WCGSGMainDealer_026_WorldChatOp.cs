/*
 * Registers the world chat sub-dealers 001 to 003, 006 and 007 after passing 26 and 10 to the base
 * constructor; 004 and 005 are not registered.
 */
using PelneVia;

public class WCGSGMainDealer_026_WorldChatOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_026_WorldChatOp() : base(26, 10)
    {
        regDealer(new WCGGSSubDealer_026_001_RetOtherUser());
        regDealer(new WCGGSSubDealer_026_002_RetChatReport()); //获得聊天举报数据
        regDealer(new WCGGSSubDealer_026_003_RetSetChatReportEndTime());
        regDealer(new WCGGSSubDealer_026_006_RetChgSession());
        regDealer(new WCGGSSubDealer_026_007_RetReport());
    }


}
