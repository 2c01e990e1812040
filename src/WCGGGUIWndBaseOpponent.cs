/*
 * Shows one opponent's summary inside a parent UI window by driving three child widgets: a player
 * icon, a grade display and a race sprite. The children are built in _onWndInitDone only for the
 * view parts the mono actually has, so every later method checks each of them for null.
 * setOpponentDetail fills them from a BattleRecordOpponent, _onReset clears their content, and
 * _onDiscard releases them and drops the references.
 */
using UnityEngine;

public class WCGGGUIWndBaseOpponent : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBaseOpponent>
{
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    private WCGGGUIWndGradeIcon _m_wGradeWnd;
    private WCGGuiWndSprite _m_wRaceIconWnd;

    public WCGGGUIWndBaseOpponent(WCGGGUIMonoBaseOpponent _wnd)
        : base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Reset keeps the child wrappers for reuse. The race sprite only drops its texture, while the
    /// other two reset themselves.
    /// </summary>
    protected override void _onReset()
    {
        if(null != this._m_wPlayerIcon)
        {
            this._m_wPlayerIcon.resetWnd();
        }
        if(null != this._m_wGradeWnd)
        {
            this._m_wGradeWnd.resetWnd();
        }
        if(null != this._m_wRaceIconWnd)
        {
            this._m_wRaceIconWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (null != this._m_wPlayerIcon)
        {
            this._m_wPlayerIcon.discard();
        }
        this._m_wPlayerIcon = null;

        if (null != this._m_wGradeWnd)
        {
            this._m_wGradeWnd.discard();
        }
        this._m_wGradeWnd = null;

        if (null != this._m_wRaceIconWnd)
        {
            this._m_wRaceIconWnd.discard();
        }
        this._m_wRaceIconWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == this.wnd)
        {
            return;
        }

        if (null != this.wnd.monoPlayerIcon)
        {
            this._m_wPlayerIcon = new WCGGGUIWndPlayerIcon(this.wnd.monoPlayerIcon);
        }
        if (null != this.wnd.monoGradeIcon)
        {
            this._m_wGradeWnd = new WCGGGUIWndGradeIcon(this.wnd.monoGradeIcon);
        }
        if(null != this.wnd.imgRaceIcon)
        {
            this._m_wRaceIconWnd = new WCGGuiWndSprite(this.wnd.imgRaceIcon);
        }
    }

    /// <summary>
    /// A null opponent leaves the previous content on screen. The uid is not shown raw: it goes
    /// through the "#*uid" language lookup as an argument.
    /// </summary>
    public void setOpponentDetail(BattleRecordOpponent _opponent)
    {
        if (null == _opponent)
        {
            return;
        }
        if (null != this._m_wPlayerIcon)
        {
            this._m_wPlayerIcon.setPlayerInfo(_opponent.texIndex, _opponent.name, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid", _opponent.uid), _opponent.iconBgk);
        }
        if (null != this._m_wGradeWnd)
        {
            this._m_wGradeWnd.setGrades(_opponent.grade, _opponent.starHoner, _opponent.legendScore);
        }
        if(null != this._m_wRaceIconWnd)
        {
            this._m_wRaceIconWnd.setTexture(_opponent.raceIcon);
        }
    }
}
