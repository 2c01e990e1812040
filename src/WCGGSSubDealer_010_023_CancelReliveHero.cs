/*
 * Receives the cancel-relive-hero message and queues no command, so it leaves battle state
 * untouched.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

public class WCGGSSubDealer_010_023_CancelReliveHero : WCGSubDealer<ZALSALIO_010_023_CancelReliveHero>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_023_CancelReliveHero _msg)
    {
        //纯动画播放暂时不要
    }
}
