/*
 * Builds the main dealer for live battle messages: the constructor passes 10 and 60 to its base
 * and registers a new instance of each battle sub-dealer. WCGGSMainDealer_010_ReplayBattleOp also
 * passes 10 and reuses many of the same sub-dealer classes. Each main dealer constructs its own
 * instances, so the two never share a sub-dealer object.
 */
using PelneVia;


public class WCGGSMainDealer_010_BattleOp : ALBasicProtocolMainOrderDealer
{
    /// <summary>
    /// The registered class names skip 009, 024, 027, 037, 041 to 049 and 051.
    /// </summary>
    public WCGGSMainDealer_010_BattleOp() : base(10, 60)
    {
        // 001 and 003 are the two entries the replay dealer swaps for its Replay variants. Entries
        // 010 through 034 appear in both dealers as the same classes.
        regDealer(new WCGGSSubDealer_010_001_BattleInitInfo()); //战斗初始化包
        regDealer(new WCGGSSubDealer_010_002_CurBattleInfo()); //服务器确认连接战斗，并返回当前战斗信息
        regDealer(new WCGGSSubDealer_010_003_BattleStart()); //客户端请求战斗开始，并提供信息
        regDealer(new WCGGSSubDealer_010_004_OperationSerialize()); //战斗逐帧信息 GC2S
        regDealer(new WCGGSSubDealer_010_005_ResetBattleStartTimeLeftMS()); //重置战斗开始
        regDealer(new WCGGSSubDealer_010_006_HeartPack()); //战斗心跳包
        // 007 and 008 carry the same comment but are two separate classes with separate
        // registrations.
        regDealer(new WCGGSSubDealer_010_007_BattleTickFrame()); //战斗逐帧信息 S2GC
        regDealer(new WCGGSSubDealer_010_008_BattleTickDieCheck()); //战斗逐帧信息 S2GC
        regDealer(new WCGGSSubDealer_010_010_PutActor()); //投放城堡，防塔（不用做判定）
        regDealer(new WCGGSSubDealer_010_011_PutPreBuilding()); //投放建筑
        regDealer(new WCGGSSubDealer_010_012_PutHero()); //投放英雄
        regDealer(new WCGGSSubDealer_010_013_DoActorOperation()); //操作工人
        regDealer(new WCGGSSubDealer_010_014_CancelActorOperation()); //取消工人操作
        regDealer(new WCGGSSubDealer_010_015_AddProduce()); //点兵
        regDealer(new WCGGSSubDealer_010_016_ReduceProduce()); //撤兵
        regDealer(new WCGGSSubDealer_010_017_BattleEnd()); //客户端战斗结束
        regDealer(new WCGGSSubDealer_010_018_PutBuilding()); //补行为
        regDealer(new WCGGSSubDealer_010_019_PutHeroBuilding()); //补行为（不用做判定）
        regDealer(new WCGGSSubDealer_010_020_UnlockHero()); //选英雄操作
        regDealer(new WCGGSSubDealer_010_021_ReliveHeroNow()); //立即治愈英雄
        regDealer(new WCGGSSubDealer_010_022_CancelUnlockHero()); //取消解锁英雄
        regDealer(new WCGGSSubDealer_010_023_CancelReliveHero()); //取消治愈英雄
        regDealer(new WCGGSSubDealer_010_025_UseTeamSkillToActor()); //使用团队光环（指向单位）
        regDealer(new WCGGSSubDealer_010_026_UseTeamSkillToPos()); //使用团队技能（召唤、轰炸等）
        regDealer(new WCGGSSubDealer_010_028_ExchangeCard()); //转换类型
        regDealer(new WCGGSSubDealer_010_029_MapRemark()); //地图标记
        regDealer(new WCGGSSubDealer_010_030_UseHeroSkillToPos()); //使用英雄技能（指向地形）
        regDealer(new WCGGSSubDealer_010_031_RetSurrender()); //提出投降
        regDealer(new WCGGSSubDealer_010_032_RetSetSurrenderAccept()); //对队友投降表态
        regDealer(new WCGGSSubDealer_010_033_DoShareActorOperation()); //共享操作
        regDealer(new WCGGSSubDealer_010_034_CancelShareActorOperation()); //取消操作
        // From 035 onward none of these entries is registered by the replay dealer, whose list
        // stops at 034.
        regDealer(new WCGGSSubDealer_010_035_SendBattleFace()); //战斗中发送表情
        regDealer(new WCGGSSubDealer_010_036_OnBattleResult()); //战斗结束
        regDealer(new WCGGSSubDealer_010_038_OnRetSyncView()); //视距广播
        regDealer(new WCGGSSubDealer_010_039_OnBattleQuickMessage()); //战斗中收到快捷消息
        regDealer(new WCGGSSubDealer_010_040_OnBattleAIHosting()); //OB AI托管

        regDealer(new WCGGSSubDealer_010_050_CheckActor()); //检查Actor
        regDealer(new WCGGSSubDealer_010_052_RetPlayerLoadingProcess()); //选手加载战斗资源的进度
    }
}
