/*
 * Shows one function entry in a go-to panel and carries out its jump when clicked. SetData stores
 * the function type, target view type and argument string. It then shows either a bag item or a
 * function icon with its name. On click, _onClickGoTo picks an action from the stored view type
 * and argument string.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndGrowUpProgressNodeGoToPanelItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGrowUpProgressNodeGoToPanelItem>
{
    #region Private
    private WCGGuiWndTexture _m_wIcon;
    private WCGGGUIWndTaskRewardItem _m_wUniformItem;
    /// <summary>
    /// Both start as NONE at init, so a click before SetData shows the not-yet-unlocked tip.
    /// </summary>
    private EWCGUIViewType _m_eViewType;
    private EWCGLockFuncType _m_eLockFuncType;
    /// <summary>
    /// Its meaning depends on the type: an item id, a card chip id, a chapter id, an asset path
    /// string or a serialized effect.
    /// </summary>
    private string _m_sAgrs;
    #endregion

    public WCGGGUIWndGrowUpProgressNodeGoToPanelItem( WCGGGUIMonoGrowUpProgressNodeGoToPanelItem _wnd ) : base( _wnd )
    {
    }

    protected override void _onShowWnd ()
    {
    }

    protected override void _onHideWnd ()
    {
    }

    protected override void _onReset ()
    {
        // Releases the icon texture and resets the item view but keeps both wrappers for reuse;
        // _onDiscard drops them.
        if ( _m_wIcon != null )
        {
            _m_wIcon.discardTexture();
        }

        if ( _m_wUniformItem != null )
        {
            _m_wUniformItem.resetWnd();
        }
    }

    protected override void _onDiscard ()
    {
        if ( _m_wIcon != null )
        {
            _m_wIcon.discard();
        }
        _m_wIcon = null;

        if ( _m_wUniformItem != null )
        {
            _m_wUniformItem.discard();
        }
        _m_wUniformItem = null;
    }

    protected override void _onWndInitDone ()
    {
        if ( null == wnd )
        {
            return;
        }

        if ( wnd.imgFunc != null )
        {
            _m_wIcon = new WCGGuiWndTexture( wnd.imgFunc );
        }

        if ( wnd.monoUniform != null )
        {
            _m_wUniformItem = new WCGGGUIWndTaskRewardItem( wnd.monoUniform );
        }
        // Both buttons share one handler, and SetData shows only one of them.
        ALUGUICommon.combineBtnClick( wnd.btnGoTo, _onClickGoTo );
        ALUGUICommon.combineBtnClick( wnd.btnShowPrefab, _onClickGoTo );
        _m_eViewType = EWCGUIViewType.NONE;
        _m_eLockFuncType = EWCGLockFuncType.NONE;
    }

    public void SetData( EWCGLockFuncType _funcType, EWCGUIViewType _viewType, string _args )
    {
        _m_eViewType = _viewType;
        _m_eLockFuncType = _funcType;
        _m_sAgrs = _args;
        // Preview views (PREFAB_SHOW, PREFAB_CARD) get the preview button; every other view type
        // gets the go-to button.
        ALUGUICommon.setGameObjEnable( wnd.btnGoTo, !(_viewType == EWCGUIViewType.PREFAB_SHOW || _viewType == EWCGUIViewType.PREFAB_CARD ) );
        ALUGUICommon.setGameObjEnable( wnd.btnShowPrefab, _viewType == EWCGUIViewType.PREFAB_SHOW || _viewType == EWCGUIViewType.PREFAB_CARD );
        if ( _funcType == EWCGLockFuncType.BAG )
        {
            ALUGUICommon.setGameObjEnable(wnd.goFunc, false);
            ALUGUICommon.setGameObjEnable(wnd.goUniform, true);

            if ( _m_wUniformItem != null )
            {
                long tBagId = 0;
                // A failed parse leaves the id at 0.
                long.TryParse( _args, out tBagId );
                ItemShowData tShowData = new ItemShowData(tBagId, string.Empty);
                _m_wUniformItem.setTaskRewardItem(tShowData);
                ALUGUICommon.setLabelTxt(wnd.txtName, tShowData.getItemName());
            }
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.goFunc, true);
            ALUGUICommon.setGameObjEnable(wnd.goUniform, false);
            // Takes the unlock config of the matching type; with no match, the name and icon keep
            // their previous values.
            WCGUnlockFuncRefObj tRef = WCGSingleton<WCGRefCoreMgr>.instance.functionUnlockMap.getRef( (_obj) => { return _obj.unlock_func_type == _funcType; } );
            if ( tRef != null )
            {
                ALUGUICommon.setLabelTxt( wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage( tRef.name ) );
                if ( _m_wIcon != null )
                {
                    _m_wIcon.setTexture( tRef.funcIcon );
                }
            }
        }
    }

    #region Private Function
    private void _onClickGoTo( GameObject _go )
    {
        // Preview and card views are handled before the unlock check, so they open even for a
        // locked function.
        if ( _m_eViewType == EWCGUIViewType.PREFAB_SHOW )
        {
            WCGCommonAssetPathInfo tPathInfo = WCGCommonAssetPathInfo.readFromStr( _m_sAgrs );
            // Loads the prefab named by the stored path under the main window's preview parent and
            // shows it once loading completes.
            WCGGGUIWndGrowUpFuncPrefabShow tWnd = new WCGGGUIWndGrowUpFuncPrefabShow( WCGGGUIWndGrowUpProgress.instance.FuncPrefabShowParent, tPathInfo );
            tWnd.load( () =>
            {
                tWnd.show();
            });
            return;
        }

        if ( _m_eViewType == EWCGUIViewType.PREFAB_CARD )
        {
            long tCardChipId = 0;
            long.TryParse( _m_sAgrs, out tCardChipId );
            WCGSOUniformRefObj tRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef( tCardChipId );
            // Only an id that resolves to a CARD_CHIP item queues the card info; any other id does
            // nothing.
            if ( tRef != null && tRef.type == EWCGItemType.CARD_CHIP )
            {
                WCGCardInfo tInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo( tRef.sub_id );
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGGUIAddQueueCardInfoSimple( tInfo ) );
            }
            return;
        }

        if (_m_eViewType == EWCGUIViewType.NONE ||  !WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(_m_eLockFuncType) )
        {
            // The tip text is looked up by a key built from the enum name and formatted with the
            // unlock level.
            WCGGGUIWndCenterTips.instance.showTextInfo( string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_soon_" + _m_eLockFuncType), WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(_m_eLockFuncType)));
            return;
        }

        if ( _m_eViewType == EWCGUIViewType.GO_TO_DEAL && !string.IsNullOrEmpty( _m_sAgrs ) )
        {
            // Uses the running battle's next logic time when a battle stage exists, otherwise 0.
            long tLogicTime = _AWCGGStageBattle.instance != null ? _AWCGGStageBattle.instance.BattleMgr._nextLogicTimeMS : 0;
            WCGTutorialEffectDealMgr.instance.dealTutorialEffect(WCGTutorialEffectSerializeInfo.readEffect(_m_sAgrs), null, tLogicTime);
            return;
        }
        else if ( _m_eViewType == EWCGUIViewType.PVE_BATTLE )
        {
            // PVE_BATTLE enters the chapter view and then falls through to the view queue below;
            // GO_TO_DEAL with an empty argument also reaches it.
            long tChapterId = 0;
            long.TryParse( _m_sAgrs, out tChapterId );
            WCGSingleton<WCGPVEInfoMgr>.instance.enterChapterView(tChapterId);
        }

        // The target view is queued only if the main stage allows entering it.
        if ( WCGGStageMain.instance.judgeViewEnterEnable( _m_eViewType ) )
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(_m_eViewType));
        }
    }
    #endregion
}
