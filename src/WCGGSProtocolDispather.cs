/*
 * Builds the three protocol dispatchers the client uses, each filled at construction with
 * main-order dealers through RegProtocol.
 */
using GarvaFen;
using UnityEngine;
using PelneVia;
using LitJson;

public class WCGGSProtocolDispather : ALBasicProtocolDispather
{
    /// <summary>
    /// Registers one dealer for each main order from 001 through 026. WCGGSClientListener routes
    /// every counted incoming message here.
    /// </summary>
    public WCGGSProtocolDispather()
    {
        RegProtocol(new WCGGSMainDealer_001_BasicOp());
        RegProtocol(new WCGGSMainDealer_002_MatchOp());
        RegProtocol(new WCGGSMainDealer_003_PlayerOp());
        RegProtocol(new WCGGSMainDealer_004_CardAtlasOp());
        RegProtocol(new WCGGSMainDealer_005_ShopOp());
        RegProtocol(new WCGSGMainDealer_006_MailOp());
        RegProtocol(new WCGSGMainDealer_007_FriendOp());
        RegProtocol(new WCGGSMainDealer_008_CustomGameOp());
        RegProtocol(new WCGGSMainDealer_009_LevelOp());
        RegProtocol(new WCGGSMainDealer_010_BattleOp());
        RegProtocol(new WCGSGMainDealer_011_ClientDataOp());
        RegProtocol(new WCGSGMainDealer_012_TaskOp());
        RegProtocol(new WCGSGMainDealer_013_ChatOp());
        RegProtocol(new WCGSGMainDealer_014_GuildOp());
        RegProtocol(new WCGSGMainDealer_015_EquitableArenaOp());
        RegProtocol(new WCGSGMainDealer_016_ActivityOp());
        RegProtocol(new WCGSGMainDealer_017_CasualOp());
        RegProtocol(new WCGSGMainDealer_018_SummonOp());
        RegProtocol(new WCGGSMainDealer_019BagOp());
        RegProtocol(new WCGSGMainDealer_020_GrowUpOp());
        RegProtocol(new WCGSGMainDealer_021_RechargeOp());
        RegProtocol(new WCGSGMainDealer_022_PlayerBuffOp());
        RegProtocol(new WCGSGMainDealer_023_SocialOp());
        RegProtocol(new WCGSGMainDealer_024_PveOp());
        RegProtocol(new WCGSGMainDealer_025_SkinOp());

        RegProtocol(new WCGSGMainDealer_026_WorldChatOp());
    }
};

public class WCGReplayDispather : ALBasicProtocolDispather
{
    /// <summary>
    /// Holds only the replay variant of the 010 battle dealer.
    /// </summary>
    public WCGReplayDispather()
    {
        RegProtocol(new WCGGSMainDealer_010_ReplayBattleOp());
    }
};

public class WCGGSUnsafeProtocolDispather : ALBasicProtocolDispather
{
    /// <summary>
    /// WCGGSClientListener.receiveMes consults this first, and whatever it handles skips counting
    /// and acknowledgement.
    /// </summary>
    public WCGGSUnsafeProtocolDispather()
    {
        RegProtocol(new WCGGSMainDealer_001_BasicOp_Unsafe());  //服务器心跳包回复
    }
};
