/*
 * Handles a failed race selection reply.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_037_RetSelectRace
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_037_RetSelectRace>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_037_RetSelectRace _msg)
    {
        if (_msg == null)
        {
            return;
        }

        // Only codes above zero are failures; zero or negative codes do nothing here.
        if (_msg.getErrCode() > 0)
        {
            // The queue is rolled back to WCGGUIWndQueueMainReuseNode only while the first-time
            // race selection window is showing.
            if (WCGGGUIWndFirstTimesSelectRace.instance.isShow)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueMainReuseNode));
            }
            // A translated tip follows in every failure; for example, code 5 looks up
            // "#*select_race_error_5".
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*select_race_error_{0}"
                , _msg.getErrCode())));
        }
    }
    //====================================================================================================]
}
