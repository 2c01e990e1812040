/*
 * Shows the details of one PVE level: its name, description, detail texture and a reward grid. It
 * also has a fight button that asks the info manager to enter the stored level and then rolls back
 * the UI queue. init can be called directly or through the manager's PVEFightLevelChg event, which
 * is subscribed when the mono is ready and removed on discard. It always shows the panel but
 * redraws only when the level id differs from the one shown. Showing the panel adds a queue node
 * for it to the UI queue manager.
 */
using System.Linq;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndPVEFightLevelDetail : _AWCCGGGUIBasicSubWnd< WCGGGUIMonoPVEFightLevelDetail >
{
    public WCGGGUIWndPVEFightLevelDetail( WCGGGUIMonoPVEFightLevelDetail _wnd ) : base( _wnd )
    {

    }

    public long CurFightLevel
    {
        get
        {
            return _m_lCurFightLevel;
        }
    }

    protected override void _onShowWnd()
    {
        WCGSingleton< WCGGUIQueueMgr >.instance.AddNode( new WCGGUIWndQueuePVEFightLevelDetailNode( this ) );
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        // Clearing the id to 0 means the next init redraws whatever level it is given.
        _m_lCurFightLevel = 0;

        if ( null != _m_wDetailTextureWnd )
        {
            _m_wDetailTextureWnd.discardTexture();
        }

        if ( null != _m_wPVELevelRewardGrid )
        {
            _m_wPVELevelRewardGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if ( null != _m_wPVELevelRewardGrid )
        {
            _m_wPVELevelRewardGrid.discard();
        }
        _m_wPVELevelRewardGrid = null;

        if ( null != _m_wDetailTextureWnd )
        {
            _m_wDetailTextureWnd.discard();
        }
        _m_wDetailTextureWnd = null;

        // Removes the handler added in _onWndInitDone.
        WCGSingleton<WCGPVEInfoMgr>.instance.PVEFightLevelChg -= init;
    }

    protected override void _onWndInitDone()
    {
        if ( null == wnd )
        {
            return;
        }

        ALUGUICommon.combineBtnClick( wnd.comfirmBtn, _onClickFightBtn );
        ALUGUICommon.combineBtnClick( wnd.closeBtn, _onClickCloseBtn );
        WCGSingleton<WCGPVEInfoMgr>.instance.PVEFightLevelChg += init;
        
        if ( null != wnd.pveLevelRewardGridMono )
        {
            _m_wPVELevelRewardGrid = new WCGGGUIWndCommonItemGrid( wnd.pveLevelRewardGridMono );
        }

        if ( null != wnd.levelDetailTexture )
        {
            _m_wDetailTextureWnd = new WCGGuiWndTexture( wnd.levelDetailTexture );
        }
    }

    /// <summary>
    /// The panel is shown even when the arguments are null or the level is the same one. In those
    /// cases the earlier content stays unchanged.
    /// </summary>
    public void init( WCGPVELevelInfo _levelInfo)
    {
        showWnd();

        if ( null == wnd || null == _levelInfo || _m_lCurFightLevel == _levelInfo.levelId )
        {
            return;
        }

        _m_lCurFightLevel = _levelInfo.levelId;

        // Only a PASS level counts as having its reward collected. _checkRewardGetState later
        // reads this flag.
        _m_bRewardGet = ( _levelInfo.state ==WCGPVEFightLevelState.PASS ) ? true :false;
        ALUGUICommon.setLabelTxt(wnd.levelDetailIntorduce, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_levelInfo.levelDes ));
        ALUGUICommon.setLabelTxt(wnd.levelNameText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_levelInfo.levelName ));

        if ( null != _m_wPVELevelRewardGrid && null != _levelInfo && null != _levelInfo.rewardInfoList )
        {
            // The grid receives _checkRewardGetState as a callback, and that callback picks the
            // "reward_get" or "reward_noget" marker from _m_bRewardGet.
            _m_wPVELevelRewardGrid.setItemList( true, _checkRewardGetState, _levelInfo.rewardInfoList.ToArray() );
        }

        if ( null != _m_wDetailTextureWnd )
        {
            _m_wDetailTextureWnd.setTexture( _levelInfo.levelDetailIcon );
        }
    }

    private void _checkRewardGetState()
    {
        if ( null != _m_wPVELevelRewardGrid )
        {
            _m_wPVELevelRewardGrid.setRewardGetShow( _m_bRewardGet ? "reward_get" : "reward_noget" );
        }
    }

    private void _onClickFightBtn( GameObject _go )
    {
        // Sends the stored level id, which is 0 if no level has been shown since the last reset.
        WCGSingleton< WCGPVEInfoMgr >.instance.reqEnterPVELevel( _m_lCurFightLevel );
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickCloseBtn( GameObject _go )
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private long _m_lCurFightLevel;
    private WCGGGUIWndCommonItemGrid _m_wPVELevelRewardGrid;
    private WCGGuiWndTexture _m_wDetailTextureWnd;

    private bool _m_bRewardGet;
}
