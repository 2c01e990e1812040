/*
 * Builds the main dealer for replayed battles: it passes 10 and 50 to its base and registers its
 * own fresh set of battle sub-dealers. It shares the 10 with WCGGSMainDealer_010_BattleOp and
 * takes Replay variants for the 001 and 003 entries. It reuses the live operation classes from 010
 * to 034, each as a new instance.
 */
using PelneVia;

public class WCGGSMainDealer_010_ReplayBattleOp : ALBasicProtocolMainOrderDealer
{
    /// <summary>
    /// Apart from the two Replay variants, this list leaves out 002, 004 to 008, and every number
    /// from 035 up that the live dealer registers.
    /// </summary>
    public WCGGSMainDealer_010_ReplayBattleOp() : base(10, 50)
    {
        regDealer(new WCGGSSubDealer_010_001_ReplayBattleInitInfo()); //战斗初始化包
        regDealer(new WCGGSSubDealer_010_003_ReplayBattleStart()); //客户端请求战斗开始，并提供信息
        // The entries from 010 on follow the live dealer's order and numbering, including its gaps
        // at 024 and 027.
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
    }
}
