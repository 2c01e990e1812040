/*
 * Drives the PVE chapter map screen as a shared window. Showing it clears the info manager's
 * current chapter and then redraws from the manager's curChapterInfo. The redraw covers the
 * background texture, name and description, the NPC body prefab, one level item per level and the
 * previous and next chapter buttons. _refreshChapter also works out why the next chapter may be
 * locked and stores that in two flags and an unlock level, which the next button reads before
 * asking the manager to switch. Level item windows are made once in _onWndInitDone and reused: a
 * reset frees them, and each redraw fills them again.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;


public class WCGGGUIWndPVEFight : _AWCGGGUIBasicWnd< WCGGGUIMonoPVEFight >
{
    public WCGGGUIWndPVEFight()
        : base( EALUIWndLayer.NORMAL )
    {

    }

    /// <summary>
    /// Returns the shared window. The static field initializer already builds one, so the null
    /// branch only covers the field being cleared.
    /// </summary>
    public static WCGGGUIWndPVEFight instance
    {
        get
        {
            if ( null == _g_instance )
            {
                _g_instance = new WCGGGUIWndPVEFight();
            }

            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoPVEFight.assetPath;
        }
    }
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoPVEFight.objName;
        }
    }
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onDiscard()
    {
        if ( null != _m_wChaperBgWnd )
        {
            _m_wChaperBgWnd.discard();
        }

        if ( null != _m_wFightLevelDetailWnd )
        {
            _m_wFightLevelDetailWnd.discard();
        }
        if (null != _m_liCurPrefabInfo)
        {
            _m_liCurPrefabInfo.discard();
        }
        _m_liCurPrefabInfo = null;
        _m_wChaperBgWnd = null;
        _m_wFightLevelDetailWnd = null;
        _m_lPVEFightLevelItemList = null;
    }

    protected override void _onHideWnd()
    {
    }
    /// <summary>
    /// Releases only the background texture and keeps its window. It also resets the detail panel
    /// and frees and hides every level item.
    /// </summary>
    protected override void _onReset()
    {
        if ( null != _m_wChaperBgWnd )
        {
            _m_wChaperBgWnd.discardTexture();
        }

        if ( null != _m_wFightLevelDetailWnd )
        {
            _m_wFightLevelDetailWnd.resetWnd();
        }

        _resetAllLevelItem();

    }
    protected override void _onShowWnd()
    {
        //如果跳转过来之后直接打开的UI 则为空
        WCGSingleton< WCGPVEInfoMgr >.instance.RefreshCurChaper( null );
        // Reads whatever chapter the manager holds after the call above. If there is none,
        // _refreshChapter returns and the screen keeps its earlier contents.
        _refreshChapter();
    }

    /// <summary>
    /// Runs once when the mono is ready. Sub-windows exist only for parts the prefab provides, and
    /// level item wrappers are added in mono list order with null entries skipped.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if ( null == wnd )
        {
            return;
        }

        if ( null != wnd.bgTexture )
        {
            _m_wChaperBgWnd = new WCGGuiWndTexture( wnd.bgTexture );
        }

        if ( null != wnd.levelDetailMono )
        {
            _m_wFightLevelDetailWnd = new WCGGGUIWndPVEFightLevelDetail( wnd.levelDetailMono );
            // The detail panel starts hidden and is shown later through its own init.
            _m_wFightLevelDetailWnd.hideWnd();
        }

        ALUGUICommon.combineBtnClick( wnd.returnBtn, _onClickBackBtn );
        ALUGUICommon.combineBtnClick( wnd.nextChaperBtn, _onNextChaperBtnClick );
        ALUGUICommon.combineBtnClick( wnd.lastChaperBtn, _onLastChaperBtnClick );
        if ( wnd.monoRuleButton != null && wnd.monoRuleButton.btnRule != null )
        {
            ALUGUICommon.combineBtnClick( wnd.monoRuleButton.btnRule, ( obj ) =>
                {
                    WCGSingleton< WCGGUIQueueMgr >.instance.AddNode( new WCGGUIAddQueueRuleNode( wnd.monoRuleButton.title_key,wnd.monoRuleButton.contetn_key ) );
                } );
        }

        _m_lPVEFightLevelItemList = new List<WCGGGUIWndPVEFightLevelItem>();

        // _refreshItem fills these wrappers in this same order.
        for ( int i = 0; i < wnd.pveLevelItemList.Count; ++i )
        {
            if ( null != wnd.pveLevelItemList[ i ] )
            {
                _m_lPVEFightLevelItemList.Add( new WCGGGUIWndPVEFightLevelItem( wnd.pveLevelItemList[ i ] ) );
            }
        }
    }

    private void _refreshChapter()
    {
        WCGPVEChapterInfo chaperInfo = WCGSingleton< WCGPVEInfoMgr >.instance.curChapterInfo;

        if ( null == chaperInfo )
        {
            return;
        }

        // Stored so the next and previous buttons can tell the manager which chapter to move from.
        _m_lCurChaperId = chaperInfo.chapterId;
		if ( null != _m_wChaperBgWnd )
		{
			_m_wChaperBgWnd.setTexture( chaperInfo.chapterBg );
		}
        
        ALUGUICommon.setLabelTxt(wnd.PVEChaperNameText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(chaperInfo.name));
        ALUGUICommon.setLabelTxt(wnd.pveChatperDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(chaperInfo.desc));

		//载入ui
        if (null != _m_liCurPrefabInfo)
        {
            _m_liCurPrefabInfo.discard();
            _m_liCurPrefabInfo = null;
        }
        _showBodyActorObj( chaperInfo.npc_prefab);
        // Frees and hides every item first, so a chapter with fewer levels shows no leftover items
        // from the last one.
        _resetAllLevelItem();

        // Each level takes the first free item in list order. For example, 3 levels and 5 items
        // fill items 0 to 2 and leave 3 and 4 hidden.
        for ( int i = 0; i < chaperInfo.levelInfoList.Count;i++ )
        {
            if ( null != chaperInfo.levelInfoList[ i ] )
            {
                _refreshItem( chaperInfo.levelInfoList[ i ] );
            }
        }

        // The previous button is hidden on the first chapter and the next button on the last.
        ALUGUICommon.setGameObjEnable( wnd.lastChaperBtn, !WCGSingleton< WCGPVEInfoMgr >.instance.CurChaperIsFirst() );
        ALUGUICommon.setGameObjEnable( wnd.nextChaperBtn, !WCGSingleton< WCGPVEInfoMgr >.instance.CurChaperIsLast() );

		if ( WCGSingleton< WCGPVEInfoMgr >.instance.CurChaperIsLast() )
		{
			return;
		}
        WCGPVEChapterInfo NextNewestChaperInfo = WCGSingleton<WCGPVEInfoMgr>.instance.nextNewestChapterInfo;
        WCGPVEChapterInfo NextChaperInfo = WCGSingleton<WCGPVEInfoMgr>.instance.nextChapterInfo;
        WCGPVEChapterInfo NewestChaperInfo = WCGSingleton<WCGPVEInfoMgr>.instance.newestChapterInfo;
        long luLevel = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL];
        if (null == NextChaperInfo)
        {
            return;
        }
        // A next chapter other than the manager's nextNewestChapterInfo counts as open, so both
        // lock flags are cleared and the lock icon is hidden.
        if (NextChaperInfo != NextNewestChaperInfo)
        {
            _m_bIsLockByFinishChaper = false;
            _m_bIsLockByPlayerLevel = false;
            ALUGUICommon.setGameObjEnable(wnd.goNextChaperLock, false);
            return;
        }
        ALUGUICommon.setGameObjEnable( wnd.goNextChaperLock, true );

        // Finishing the current chapter comes first: while it is still in CHALLENGE the next
        // chapter is locked for that reason, and no unlock level is shown.
        if ( chaperInfo.state == WCGPVEChaperState.CHALLENGE )
        {
            _m_bIsLockByFinishChaper = true;
            _m_bIsLockByPlayerLevel = false;
            ALUGUICommon.setLabelTxt( wnd.txtNextChaperUnlockLevel, string.Empty );
            return;
        }
        else if ( NextChaperInfo.state == WCGPVEChaperState.LOCK )
        {
            _m_bIsLockByFinishChaper = false;
            _m_bIsLockByPlayerLevel = true;
            _m_lNextChaperUnlcokLevel = NextChaperInfo.unlockLevel;
            // The earlier check means NextChaperInfo and NextNewestChaperInfo are the same object
            // here. The label and the stored tip level therefore use the same unlockLevel.
            ALUGUICommon.setLabelTxt( wnd.txtNextChaperUnlockLevel, string.Format( WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_fuc_ui_tip"),NextNewestChaperInfo.unlockLevel ) );
            return;
        }
    }

    /// <summary>
    /// The completion callback reads the field again when the load finishes. If the wrapper failed
    /// to build, it logs and leaves nothing shown.
    /// </summary>
    private void _loadBodyActorObj( WCGCommonAssetPathInfo _assetPath)
    {
        _m_liCurPrefabInfo = new WCGGGUIBodyActorLoadInfo(_assetPath, wnd.rectPrefab, wnd.actor_body_order_in_layer);
        _m_liCurPrefabInfo.load( () =>
        {
            if (null == _m_liCurPrefabInfo.wnd)
            {
                Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
                return;
            }

            _m_liCurPrefabInfo.wnd.showWnd();
        });
    }

    /// <summary>
    /// With a load record already present it only shows the window, and does nothing while wnd is
    /// still null.
    /// </summary>
    private void _showBodyActorObj( WCGCommonAssetPathInfo _assetPath)
    {
        if (null == _m_liCurPrefabInfo)
        {
            _loadBodyActorObj(_assetPath);
            return;
        }

        if (null != _m_liCurPrefabInfo.wnd)
        {
            _m_liCurPrefabInfo.wnd.showWnd();
        }
    }

	/// <summary>
	/// Places one level into the first item whose Level is 0, which is how a free item is marked
	/// after resetWnd. If every item is taken it logs an error.
	/// </summary>
	private void _refreshItem( WCGPVELevelInfo _levelInfo  )
    {
		if ( null ==  _levelInfo ||  null == _m_lPVEFightLevelItemList )
		{
			return;
		}

		for ( int i = 0; i < _m_lPVEFightLevelItemList.Count; i++ )
		{
			WCGGGUIWndPVEFightLevelItem item = _m_lPVEFightLevelItemList[ i ];
			if ( null == item )
			{
				if ( null != wnd )
				{
					item = new WCGGGUIWndPVEFightLevelItem( wnd.pveLevelItemList[ i ] );
				}
			}

			if ( 0 == item.Level )
			{
				item.init( _levelInfo );
				// The item's position comes from the level's uiPos, with z fixed at 0.
				item.wnd.transform.localPosition = new Vector3(_levelInfo.uiPos.x, _levelInfo.uiPos.y, 0);
				return;
			}
		}

		Debug.LogError( "pveFightLevelItem Mono is not enough. check mono data!" );
    }

    private void _onClickBackBtn(GameObject _go )
    {
        // Clears the current chapter before rolling back, matching what _onShowWnd does on the
        // next open.
        WCGSingleton< WCGPVEInfoMgr >.instance.RefreshCurChaper( null );
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
    private void _onNextChaperBtnClick( GameObject _go )
    {
        // The finish-chapter lock is checked first, so when both flags are set only its tip is
        // shown.
        if (_m_bIsLockByFinishChaper)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*lock_pve_chaper_by_not_finish")));
            return;
        }
        if (_m_bIsLockByPlayerLevel)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*lock_pve_chaper_by_level"), _m_lNextChaperUnlcokLevel));
            return;
        }

        // The manager moves from the stored chapter id, and the redraw then reads its new
        // curChapterInfo.
        WCGSingleton<WCGPVEInfoMgr>.instance.ChgToNextChaper( _m_lCurChaperId  );
        _refreshChapter();
    }

    private void _onLastChaperBtnClick( GameObject _go )
    {
        WCGSingleton< WCGPVEInfoMgr >.instance.ChgToLastChaper( _m_lCurChaperId );
        _refreshChapter();
    }

    /// <summary>
    /// Makes an empty list when there is none, so callers can always iterate. Each item's reset
    /// sets its Level back to 0, which frees it for _refreshItem.
    /// </summary>
    private void _resetAllLevelItem()
    {
        if ( null == _m_lPVEFightLevelItemList )
        {
            _m_lPVEFightLevelItemList = new List<WCGGGUIWndPVEFightLevelItem>();
        }

        foreach ( WCGGGUIWndPVEFightLevelItem item in _m_lPVEFightLevelItemList )
        {
            if ( null == item )
            {
                continue;
            }

            item.resetWnd();
            item.hideWnd();
        }
    }

    private static WCGGGUIWndPVEFight _g_instance = new WCGGGUIWndPVEFight();

    private long _m_lCurChaperId;

    private WCGGuiWndTexture _m_wChaperBgWnd;
    private List< WCGGGUIWndPVEFightLevelItem > _m_lPVEFightLevelItemList;
    private WCGGGUIWndPVEFightLevelDetail _m_wFightLevelDetailWnd;
    private WCGGGUIBodyActorLoadInfo _m_liCurPrefabInfo;

    /// <summary>
    /// The three fields below are written by _refreshChapter and read by _onNextChaperBtnClick.
    /// </summary>
    private long _m_lNextChaperUnlcokLevel;
    private bool _m_bIsLockByFinishChaper; 
    private bool _m_bIsLockByPlayerLevel; 
}
