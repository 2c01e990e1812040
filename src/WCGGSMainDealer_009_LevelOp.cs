/*
 * Registers four sub-dealers, 001 to 003 and then 010, after passing 9 and 20 to the base
 * constructor.
 */
using PelneVia;

public class WCGGSMainDealer_009_LevelOp : ALBasicProtocolMainOrderDealer
{
    public WCGGSMainDealer_009_LevelOp() : base(9, 20)
    {
        regDealer(new WCGGSSubDealer_009_001_RetPVELevelList()); //获得PVELevelInfo列表
        regDealer(new WCGGSSubDealer_009_002_RetEnterPVELevel()); //进入关卡
        regDealer(new WCGGSSubDealer_009_003_RetCommitPVEBattle()); //提交PVE战斗成绩
        regDealer(new WCGGSSubDealer_009_010_OnUpdatePVELevel()); //(刷新回调) 刷新PVELevelInfo列表
    }
}
