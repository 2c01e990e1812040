/*
 * Two plain wrappers, not sub-windows. Each holds one row's data object from the season panel's
 * prefab and writes a game count and a win rate into its labels. The bar matches records to them
 * by rank type or by casual id.
 */
using GarvaFen;

public class WCGGGUIPlayerDetailsRankRecordItem
{
    #region Member
    private WCGGGUIPlayerDetailsRankRecordData _m_iItemMono;
    #endregion

    #region Property
    /// <summary>
    /// Falls back to BATTLE_C when no data object was given.
    /// </summary>
    public EBattleStastic rankType
    {
        get { return _m_iItemMono == null ? EBattleStastic.BATTLE_C : _m_iItemMono.rankType; }
    }
    #endregion

    #region Method
    public WCGGGUIPlayerDetailsRankRecordItem(WCGGGUIPlayerDetailsRankRecordData _monoData)
    {
        _m_iItemMono                                                    = _monoData;
    }

    /// <summary>
    /// Wins plus losses plus draws give the count, and wins over the count times 100 give the rate,
    /// shown as "0%" when it is zero. For example, 1 win, 1 loss and 2 draws give 4 and "25.0%".
    /// Null data shows 0 and "0%".
    /// </summary>
    public void setItem(WCGPlayerRankRecordData _data)
    {
        int count                                                       = 0;
        float rate                                                      = 0f;
        string rateString                                               = string.Empty;
        if (_data != null)
        {
            count = _data.loseCount + _data.drawCount + _data.winCount;
            rate                                = (count > 0 ? (float)_data.winCount / (float)count : 0) * 100f;
        }
        rateString                                                      = rate > 0 ? rate.ToString("0.0") + "%" : "0%";

        ALUGUICommon.setLabelTxt(_m_iItemMono.totalCount,               count);
        ALUGUICommon.setLabelTxt(_m_iItemMono.winRate,                  rateString);
    }
    #endregion
}

public class WCGGGUIWndPlayerDetailsCasualRecordItem
{
    #region Member
    private WCGGGUIPlayerDetailsCasualRecordData _m_iItemMono;
    #endregion

    #region Property
    /// <summary>
    /// -1 when no data object was given; the bar compares this value with each record's casual id.
    /// </summary>
    public long casualId
    {
        get { return _m_iItemMono == null ? -1 : _m_iItemMono.casualId; }
    }
    #endregion

    #region Method
    public WCGGGUIWndPlayerDetailsCasualRecordItem(WCGGGUIPlayerDetailsCasualRecordData _ItemMono)
    {
        _m_iItemMono = _ItemMono;
    }

    /// <summary>
    /// Uses the same count and rate rules as the rank row.
    /// </summary>
    public void setItem(WCGPlayerCasualRecordData _data)
    {
        int count                                                       = 0;
        float rate                                                      = 0f;
        string rateString                                               = string.Empty;
        if (_data != null)
        {
            count                                   = _data.winCount + _data.loseCount + _data.drawCount;
            rate                                    = (count > 0 ? (float)_data.winCount / (float)count : 0) * 100f;
        }

        rateString                                                      = rate > 0 ? rate.ToString("0.0") + "%" : "0%";
        ALUGUICommon.setLabelTxt(_m_iItemMono.totalCount,               count);
        ALUGUICommon.setLabelTxt(_m_iItemMono.winRate,                  rateString);
    }
    #endregion
}
