/*
 * Logs the match's final MM rating as an error-level entry in the Unity console; this handler does
 * not store or show the value.
 */
using UnityEngine;

public class WCGGSSubDealer_003_051_OnMMRatingUpdate
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_051_OnMMRatingUpdate>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_051_OnMMRatingUpdate _msg)
    {
        Debug.LogError("本场比赛最后积分值:" + _msg.getMmRating());
    }
    //====================================================================================================]
}
