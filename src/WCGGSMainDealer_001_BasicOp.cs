/*
 * Registers the 001-prefixed sub-dealers across two ALBasicProtocolMainOrderDealer subclasses that
 * give the base the same arguments, 1 and 30: one takes user state, player lookups, remote effect
 * results, qualifying state, notices and chat, the other basic info, heartbeat, relogin key,
 * reconnect info and received messages.
 */
using PelneVia;

public class WCGGSMainDealer_001_BasicOp : ALBasicProtocolMainOrderDealer
{
    public WCGGSMainDealer_001_BasicOp()
        : base( 1, 30 )
    {
        regDealer( new WCGGSSubDealer_001_005_RetUserState() );
        regDealer( new WCGGSSubDealer_001_006_ReqLookUpOtherPlayerInfo() );
        regDealer( new WCGGSSubDealer_001_007_RetDealRemoteEffectRes() );
        regDealer( new WCGGSSubDealer_001_011_RetQualifyingOpenState() );
        // 010 is registered after 011, so the list is not in numeric order.
        regDealer( new WCGGSSubDealer_001_010_RetSystemNotice() );
        regDealer( new WCGGSSubDealer_001_022_RetChatConnectInfo());
        regDealer( new WCGGSSubDealer_001_023_RetChatInfo());
    }
}

public class WCGGSMainDealer_001_BasicOp_Unsafe : ALBasicProtocolMainOrderDealer
{
    public WCGGSMainDealer_001_BasicOp_Unsafe()
        : base( 1, 30 )
    {
        regDealer( new WCGGSSubDealer_001_001_ReqBasicInfo() );
        regDealer( new WCGGSSubDealer_001_002_HeartPack() );
        regDealer( new WCGGSSubDealer_001_003_ReRetReloginKey() );
        regDealer( new WCGGSSubDealer_001_020_RetReconnectInfo() );
        regDealer( new WCGGSSubDealer_001_021_ReceivedMsg() );
    }
}
