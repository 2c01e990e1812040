//------------------------------------------------------------------------------
//	此代码标记为自动生成，重新生成此代码将丢失对此文件的手动更改。
//	生成时间 : 2015/2/24 18:35:53
//------------------------------------------------------------------------------

using UnityEngine;
using System.Collections.Generic;



#region NewPVELevelDetails
/// <summary>
/// Level details popup. init opens the window and fills the name, description, reward grid, detail
/// texture and star condition texts. The fight button checks lock, repeat and fight permission
/// before asking to enter the level. Closing is done by rolling back the details node in the UI
/// queue.
/// </summary>
public class WCGGGUIWndNewPVELevelDetails : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoNewPVELevelDetails>
{
    #region field define
    /// <summary>
    /// Copied from the level info in init and sent with the enter request.
    /// </summary>
    private long                            _m_lLevelId;
    private WCGGGUIWndTaskRewardGrid        _m_wRewardGrid;
    private WCGGuiWndTexture                _m_wDetailTextureWnd;
    private WCGPVELevelInfo                 _m_dlevelInfo;
    /// <summary>
    /// True when the level is in the PASS state; it is passed to the reward grid as its flag.
    /// </summary>
    private bool                            _m_bRewardGet;

    public WCGGGUIWndNewPVELevelDetails( WCGGGUIMonoNewPVELevelDetails _wnd ) : base( _wnd ) {}

    #endregion
    
    #region override
    
    /// <summary>
    /// 显示Wnd
    /// </summary>
    protected override void _onShowWnd () {
        // The close mask tracks visibility, so a click outside the panel closes it only while the
        // panel is shown.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.closeMask);
    }
    
    /// <summary>
    /// 隐藏Wnd
    /// </summary>
    protected override void _onHideWnd () {
        GarvaFen.ALUGUICommon.setGameObjDisable(wnd.closeMask);
    }
    
    /// <summary>
    /// Wnd重置
    /// </summary>
    protected override void _onReset () {
        // Reset frees the loaded texture and resets the reward grid but keeps both wrappers for
        // the next init.
        if (_m_wDetailTextureWnd != null)
        {
            _m_wDetailTextureWnd.discardTexture();
        }

        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.resetWnd();
        }
    }

    /// <summary>
    /// 销毁                                                                       
    /// </summary>
    protected override void _onDiscard () {
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.discard();
        }
        _m_wRewardGrid = null;

        if (_m_wDetailTextureWnd != null)
        {
            _m_wDetailTextureWnd.discard();
        }
            
        _m_wDetailTextureWnd = null;
    }
    
    /// <summary>
    /// Wnd的初始化
    /// </summary>
    protected override void _onWndInitDone () {
        
        if(null == this.wnd ) return;
        
        GarvaFen.ALUGUICommon.combineBtnClick ( wnd.comfirmBtn , _onClickFightBtn );
        GarvaFen.ALUGUICommon.combineBtnClick ( wnd.closeBtn , _onClickCloseBtn );
        GarvaFen.ALUGUICommon.combineBtnClick ( wnd.closeMask , _onClickCloseBtn );
        // The mask starts disabled and is only enabled by _onShowWnd.
        GarvaFen.ALUGUICommon.setGameObjDisable( wnd.closeMask );
        
        if ( wnd.pveLevelRewardGridMono != null )
        {
            _m_wRewardGrid = new WCGGGUIWndTaskRewardGrid( wnd.pveLevelRewardGridMono );
        }

        if (wnd.levelDetailTexture != null)
        {
            _m_wDetailTextureWnd = new WCGGuiWndTexture(wnd.levelDetailTexture);
        }
    }
    #endregion
    
    
    #region private private
    public void init(WCGPVELevelInfo _levelInfo)
    {
        // showWnd runs before the null checks, so a null level still opens the window with the
        // previous content.
        showWnd();

        if (wnd == null || _levelInfo == null)return;

        _m_lLevelId = _levelInfo.levelId;
        _m_bRewardGet = _levelInfo.state == WCGPVEFightLevelState.PASS?true:false;
        _m_dlevelInfo = _levelInfo;
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.levelDetailIntorduce,_levelInfo.levelDes);
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.levelNameText,_levelInfo.levelName);

        if (_m_wRewardGrid != null && _levelInfo != null && _levelInfo.rewardInfoList != null)
        {
            _m_wRewardGrid.setItemList(_m_bRewardGet,_levelInfo.rewardInfoList.ToArray());
        }

        if (_m_wDetailTextureWnd != null)
        {
            _m_wDetailTextureWnd.setTexture(_levelInfo.levelDetailIcon);
        }

        _setStarDes(_levelInfo);
    }

    /// <summary>
    /// Writes one description per star slot and enables that slot's root, then disables the unused
    /// slots. Example: 2 descriptions and 3 slots show slots 0 and 1 and hide slot 2. If there are
    /// more descriptions than slots, the method returns at the first slot that does not exist.
    /// </summary>
    private void _setStarDes(WCGPVELevelInfo _levelInfo)
    {
        if (wnd == null || wnd.starDes == null || _levelInfo == null)return;

        List<string> _desList = _levelInfo.getStarDes();
        for (int _i = 0;_i < _desList.Count;_i++)
        {
            if ( _i >= wnd.starDes.Count )return;

            if (wnd.starDes[_i] != null)
            {
                wnd.starDes[_i].des.text = _desList[_i];
                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.starDes[_i].totalRoot);
            }
        }
        
        for (int _j = _desList.Count;_j < wnd.starDes.Count;_j++)
        {
            if (wnd.starDes[_j] == null)
                continue;

            GarvaFen.ALUGUICommon.setGameObjDisable(wnd.starDes[_j].totalRoot);
        }

    }
    #endregion


    #region action
    /// <summary>
    /// 点击战斗
    /// </summary>
    /// <param name="_go">_go.</param>
    private void _onClickFightBtn( GameObject _go )
    {
        // The checks run in this order: locked, repeat forbidden, fight forbidden. The first one
        // that fails shows its tip and stops.
        if (_m_dlevelInfo == null)return;

        if (_m_dlevelInfo.state == WCGPVEFightLevelState.LOCK)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pve_level_locked"));
            return;
        }

        if (!_m_dlevelInfo.canRepeatChallenge)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pve_level_forbid_repeat_challenge"));
            return;
        }

        if (!_m_dlevelInfo.isCanFight)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pve_level_forbid_challenge"));
            return;
        }
        WCGSingleton<WCGPVEInfoMgr>.instance.reqEnterPVELevel(_m_lLevelId);
        // After the enter request, the details node is rolled back by type, which closes this
        // popup.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueNewPVELevelDetaislNode));
    }
    
    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    /// <param name="_go">_go.</param>
    private void _onClickCloseBtn( GameObject _go )
    {   
        // Both the close button and the mask use this rollback rather than hiding the window
        // directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueNewPVELevelDetaislNode));
    }
    #endregion
    
}
#endregion
