/*
 * Renders one past-season row. A grade icon wrapper, built at init only if the prefab has an icon,
 * shows grade, star and legend score, and two labels show the translated season number and rank.
 */
using GarvaFen;

public class WCGGGUIWndPlayerDetailsSeasonRecordItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerDetailsSeasonRecordItem>
{
    #region Member
    private WCGGGUIWndGradeIcon                         _m_wGradeIcon;
    #endregion

    #region Method
    public WCGGGUIWndPlayerDetailsSeasonRecordItem(WCGGGUIMonoPlayerDetailsSeasonRecordItem _wnd)
        : base(_wnd) { }

    protected override void _onDiscard()
    {
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.discard();
        }
    }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onShowWnd() { }
    protected override void _onWndInitDone()
    {
        if (wnd.gradeIcon != null)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd.gradeIcon);
        }
    }

    /// <summary>
    /// Expects a non-null record. The grade icon is skipped when absent, but both text labels are
    /// always set.
    /// </summary>
    public void setSeasonItem(WCGPlayerSeasonRankData _info)
    {
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.setGrades(_info.grade, _info.star, _info.legendScore);
        }
        _setRankAndSeasonNum(_info.seasonId, _info.rank);
    }

    /// <summary>
    /// 赛季号，排名
    /// </summary>
    /// <param name="_seasonId"></param>
    /// <param name="_rank"></param>
    private void _setRankAndSeasonNum(long _seasonId, int _rank)
    {
        // The season id is formatted into the translated season_num template.
        string seasonNum                                                = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*season_num"), _seasonId);
        ALUGUICommon.setLabelTxt(wnd.seasonNum,                         seasonNum);

        // Ranks from 1 to 100 use the rank_num template, so 57 is shown through it. Zero, negative
        // ranks and ranks above 100 show the not_on_list text instead.
        string rank                                                     = _rank > 100 || _rank <= 0 ? WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*not_on_list") : string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*rank_num"), _rank);
        ALUGUICommon.setLabelTxt(wnd.seasonRank,                        rank);
    }
    #endregion
}
