/*
 * Displays one player's side of a live match: a normal actor grid, a hero grid, a player avatar, a
 * grade icon, a rank label and a name. At init, sub-widgets are built only for the monos that
 * exist. Reset and discard pass down to each of them. init(WCGLivePlayerInfo, WCGDungeonRefObj)
 * fills them all from one record.
 */
using GarvaFen;
using UnityEngine;
public class WCGGGUIWndLivePlayerInfo :_AWCCGGGUIBasicSubWnd<WCGGGUIMonoLivePlayerInfo>
{
    private WCGGGUIWndLivePlayerInfoActorGrid _m_wActorGrid;
    private WCGGGUIWndLivePlayerInfoActorGrid _m_wHeroGrid;
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    private WCGGGUIWndGradeIcon _m_wGradeIcon;
    /// <summary>
    /// UID of the record last passed to init, exposed through PlayerUid; it is 0 before init.
    /// </summary>
    private long _m_lPlayerUid;
    public WCGGGUIWndLivePlayerInfo(WCGGGUIMonoLivePlayerInfo _wnd) : base(_wnd)
    {
    }

    public long PlayerUid
    {
        get { return _m_lPlayerUid; }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Resets the sub-widgets but keeps them, unlike _onDiscard, which discards them and drops the
    /// references.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wActorGrid != null)
        {
            _m_wActorGrid.resetWnd();
        }

        if (_m_wHeroGrid != null)
        {
            _m_wHeroGrid.resetWnd();
        }

        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }
        if (_m_wGradeIcon !=null)
        {
            _m_wGradeIcon.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wActorGrid != null)
        {
            _m_wActorGrid.discard();
        }

        if (_m_wHeroGrid != null)
        {
            _m_wHeroGrid.discard();
        }

        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }

        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.discard();
        }

        _m_wActorGrid = null;
        _m_wHeroGrid = null;
        _m_wPlayerIcon = null;
        _m_wGradeIcon = null;
        _m_wPlayerIcon = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        if (wnd.normalActorGrid !=null)
        {
            _m_wActorGrid = new WCGGGUIWndLivePlayerInfoActorGrid(wnd.normalActorGrid);
        }

        if (wnd.heroGrid != null)
        {
            _m_wHeroGrid = new WCGGGUIWndLivePlayerInfoActorGrid(wnd.heroGrid);
        }

        if (wnd.playerIcon !=null)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerIcon);
        }

        if (wnd.gradeIcon != null)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd.gradeIcon);
        }
    }

    public void init(WCGLivePlayerInfo _livePlayerInfo,WCGDungeonRefObj _dungeoRef)
    {
        // A null record leaves every widget and PlayerUid as they were.
        if (_livePlayerInfo == null)
        {
            return;
        }

        _m_lPlayerUid = _livePlayerInfo.UID;
        
        // The normal actor grid passes false and the hero grid passes true for the hero slot flag.
        if (_m_wActorGrid != null)
        {
            _m_wActorGrid.initGrid(_livePlayerInfo.ActorList,_dungeoRef, false);
        }

        if (_m_wHeroGrid != null)
        {
            _m_wHeroGrid.initGrid(_livePlayerInfo.HeroList,_dungeoRef,true);
        }
        if (_m_wGradeIcon !=null)
        {
            // The grade icon takes the grade level, StartHoner and LegendScore together.
            _m_wGradeIcon.setGrades(_livePlayerInfo.GradeLevel,_livePlayerInfo.StartHoner,_livePlayerInfo.LegendScore);
        }

        if (_m_wPlayerIcon !=null)
        {
            _m_wPlayerIcon.setPlayerHead(_livePlayerInfo.PlayerTexure, _livePlayerInfo.iconBgk);
        }

        //设置文字部分信息

        ALUGUICommon.setLabelTxt(wnd.RankText, WCGTextTranslate.instance.getLanguage(_livePlayerInfo.GradeSrc));
        // The name is set as given. The rank label just before it is looked up by using GradeSrc
        // as a translation key.
        ALUGUICommon.setLabelTxt(wnd.txtName, _livePlayerInfo.PlayerName);
    }
}
