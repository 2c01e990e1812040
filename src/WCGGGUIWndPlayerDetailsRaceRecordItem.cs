/*
 * Wraps one prefab record row and renders a rank record as a total game count and a win rate. The
 * row is keyed by the battle statistic type set on the prefab.
 */
using GarvaFen;

public class WCGGGUIWndPlayerDetailsRaceRecordItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerDetailsRaceRecordItem>
{
    #region Member

    #endregion

    #region Property
    /// <summary>
    /// Read from the mono, so it is valid only once the mono exists; the bar uses it to pick this
    /// row's record.
    /// </summary>
    public EBattleStastic raceType
    {
        get { return wnd.stasticType; }
    }
    #endregion

    #region Method
    public WCGGGUIWndPlayerDetailsRaceRecordItem(WCGGGUIMonoPlayerDetailsRaceRecordItem _wnd) : base(_wnd) { }

    protected override void _onDiscard() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onShowWnd() { }
    protected override void _onWndInitDone() { }

    /// <summary>
    /// The total is wins plus losses plus draws, and the rate is wins over the total times 100.
    /// Null data or zero games give 0 and "0%". For example, 3 wins, 1 loss and 0 draws give 4 and
    /// "75.0%".
    /// </summary>
    public void setItem(WCGPlayerRankRecordData _data)
    {
        int count                                                   = 0;
        float rate                                                  = 0f;
        string rateString                                           = string.Empty;
        if (_data != null)
        {
            count                                                   = _data.loseCount + _data.drawCount + _data.winCount;
            rate                                                    = (count > 0? (float)_data.winCount / (float)count : 0) * 100f;
        }

        rateString                                                  = rate > 0 ? rate.ToString("0.0") + "%" : "0%";

        ALUGUICommon.setLabelTxt(wnd.totalCount,                    count);
        ALUGUICommon.setLabelTxt(wnd.winRate, rateString);
    }
    #endregion
}
