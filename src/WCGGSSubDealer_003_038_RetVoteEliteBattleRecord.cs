/*
 * Handles the reply to voting for an elite battle record. A null message is ignored. On success,
 * the record id and the new vote count go to WCGLiveMgr.
 */
using ZALSALIO;

// 给对局点赞
public class WCGGSSubDealer_003_038_RetVoteEliteBattleRecord
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_038_RetVoteEliteBattleRecord>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_038_RetVoteEliteBattleRecord _msg)
    {
        if (_msg == null)
        {
            return;
        }

        // Only codes above zero count as errors.
        if (_msg.getErrCode() > 0)
        {
            // The tip key is built from the code; for example, code 2 looks up
            // "#*select_race_error_2".
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*select_race_error_{0}"
                , _msg.getErrCode())));
        }
        else
        {
            // The vote count from the server is passed on as it is, not added to a count held on
            // the client.
            WCGSingleton<WCGLiveMgr>.instance.retVoteEliteBattleRecord(_msg.getRecordId(),
                                                                       _msg.getVoteNum());
        }
    }
    //====================================================================================================]
}
