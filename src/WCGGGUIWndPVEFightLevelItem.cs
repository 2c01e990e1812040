/*
 * Drives one level button on the chapter map. init takes its id, state, repeat flag, icon and name
 * from the level data, turns on the object group for that state and shows the item. A Level of 0
 * marks an unused item, and a reset sets it back to 0. Clicks act on the stored state. The item
 * also listens to the manager's onPveLevelStateChg and redraws when its own level changes state.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndPVEFightLevelItem : _AWCCGGGUIBasicSubWnd< WCGGGUIMonoPVEFightLevelItem >
{
    public WCGGGUIWndPVEFightLevelItem( WCGGGUIMonoPVEFightLevelItem _wnd ) : base( _wnd )
    {

    }

    public long Level
    {
        get
        {
            return _m_lLevel;
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if ( null != _m_wLevelIconWnd )
        {
            _m_wLevelIconWnd.discardShowTexture();
        }

        // A Level of 0 lets the chapter screen's _refreshItem treat this item as free again.
        _m_lLevel = 0;
    }

    protected override void _onDiscard()
    {
        WCGSingleton<WCGPVEInfoMgr>.instance.onPveLevelStateChg -= _changeLevelStaet;
        if ( null != _m_wLevelIconWnd )
        {
            _m_wLevelIconWnd.discard();
        }

        _m_wLevelIconWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if ( null == wnd )
        {
            return;
        }

        // Starts hidden and in NONE, so only init makes the item visible.
        _m_eCurLevelState = WCGPVEFightLevelState.NONE;
        _m_bCanRepeatChallenge = false;
        ALUGUICommon.combineBtnClick( wnd.comfirmBtn, _onClickComfrimBtn );
        WCGSingleton<WCGPVEInfoMgr>.instance.onPveLevelStateChg += _changeLevelStaet;

        if ( null != wnd.levelIcon )
        {
            _m_wLevelIconWnd = new WCGGuiWndSprite(wnd.levelIcon);
        }

        hideWnd();
    }

    public void init( WCGPVELevelInfo _levelInfo )
    {
        if ( null == wnd || null == _levelInfo )
        {
            return;
        }

        _m_lLevel = _levelInfo.levelId;
        _m_eCurLevelState = _levelInfo.state;
        _m_bCanRepeatChallenge = _levelInfo.canRepeatChallenge;
        if ( null != _m_wLevelIconWnd )
        {
            _m_wLevelIconWnd.setTexture( _levelInfo.icon );
        }

        ALUGUICommon.setLabelTxt(wnd.levelText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_levelInfo.levelName ));
        _setStageChg( _m_eCurLevelState );
           
        showWnd();
    }

    private void _onClickComfrimBtn( GameObject _go )
    {
        // NONE does nothing. PASS opens the detail only when the level can be replayed and shows a
        // tip otherwise. CHALLENGE always opens the detail, and LOCK shows a tip about the level
        // before it.
        switch ( _m_eCurLevelState )
        {
            case WCGPVEFightLevelState.NONE:
            {
                
            }
            break;

            case WCGPVEFightLevelState.PASS:
            {
                if ( _m_bCanRepeatChallenge )
                {
                    WCGSingleton<WCGPVEInfoMgr>.instance.showLevelDetail( _m_lLevel );
                }
                else
                {
                    WCGGGUIWndCenterTips.instance.showTextInfo( WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*challenge_has_been_fulfilled"));
                }
            }
            break;

            case WCGPVEFightLevelState.CHALLENGE:
            {
                WCGSingleton<WCGPVEInfoMgr>.instance.showLevelDetail( _m_lLevel );
            }
            break;

            case WCGPVEFightLevelState.LOCK:
            {
                //解锁状态
                WCGGGUIWndCenterTips.instance.showTextInfo( WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*need_to_complete_the_lead_level"));
            }
            break;

        }
    }

    /// <summary>
    /// The three branches each enable one group and disable the other two. NONE, or any other
    /// state, changes no group and only stores the state.
    /// </summary>
    private void _setStageChg( WCGPVEFightLevelState _state )
    {
        _m_eCurLevelState = _state;

        if ( _state == WCGPVEFightLevelState.CHALLENGE )
        {
            _setChallenge( true );
            _setClearance( false );
            _setUnlock( false );
        }
        else if ( _state == WCGPVEFightLevelState.PASS )
        {
            _setChallenge( false );
            _setClearance( true );
            _setUnlock(  false );
        }
        else if( _state == WCGPVEFightLevelState.LOCK )
        {
            _setChallenge( false );
            _setClearance( false );
            _setUnlock( true );
        }
    }

    /// <summary>
    /// Every object in the list is toggled together. A missing mono or list is skipped.
    /// </summary>
    private void _setChallenge( bool _show )
    {
        if ( null == wnd || null == wnd.chanllengeShowGo )
        {
            return;
        }

        for ( int i = 0; i < wnd.chanllengeShowGo.Count; ++i )
        {
            ALUGUICommon.setGameObjEnable( wnd.chanllengeShowGo[ i ], _show );
        }
    }

    private void _setClearance( bool _show )
    {
        if ( null == wnd || null == wnd.clearanceShowGo )
        {
            return;
        }

        for ( int i = 0; i < wnd.clearanceShowGo.Count; ++i )
        {
            ALUGUICommon.setGameObjEnable( wnd.clearanceShowGo[ i ], _show );
        }


    }

    private void _setUnlock( bool _show )
    {
        if ( null == wnd || null == wnd.unlockShowGo )
        {
            return;
        }

        for ( int i = 0; i < wnd.unlockShowGo.Count; ++i )
        {
            ALUGUICommon.setGameObjEnable( wnd.unlockShowGo[ i ], _show );
        }

    }

    private void _changeLevelStaet( long _levelID )
    {
        // The level info is fetched only when the event's id matches this item. Other items get
        // null and return, and a state that has not changed is ignored.
        WCGPVELevelInfo _levelInfo = _levelID == _m_lLevel ? WCGSingleton<WCGPVEInfoMgr>.instance.getPVELevelInfo( _levelID ) : null;
        if ( null == _levelInfo || _levelInfo.state == _m_eCurLevelState )
        {
            return;
        }

        // _setStageChg also stores the new state, so the next click acts on it.
        _setStageChg( _levelInfo.state );
    }

    private WCGPVEFightLevelState _m_eCurLevelState;
    private bool _m_bCanRepeatChallenge;

    private long _m_lLevel;
    private WCGGuiWndSprite _m_wLevelIconWnd;
}
