/*
 * Manages one node's go-to panel, which has a small and a big layout, each holding a row of
 * function items. SetData reads three parallel lists from a progress config row: function types,
 * target views and argument strings. It sizes both containers from the item count, fills pooled
 * items in both rows and hides surplus ones. Expanding and collapsing is coordinated by the main
 * progress window. Clicks here call its ChgPanel, which then calls ChgToBig, ChgToSmall or
 * ChgPanel on this object.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndGrowUpProgressNodeGoToPanel : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGrowUpProgressNodeGoToPanel>
{
    #region Private
    /// <summary>
    /// Pooled item wrappers for the small and big rows; the pools only grow, and entries past the
    /// current count are hidden rather than removed.
    /// </summary>
    private List<WCGGGUIWndGrowUpProgressNodeGoToPanelItem> _m_wSmallItems;
    private List<WCGGGUIWndGrowUpProgressNodeGoToPanelItem> _m_wBigItems;
    #endregion

    public WCGGGUIWndGrowUpProgressNodeGoToPanel(WCGGGUIMonoGrowUpProgressNodeGoToPanel _wnd) : base( _wnd )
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
    }

    protected override void _onDiscard ()
    {
    }

    protected override void _onWndInitDone ()
    {
        if ( null == wnd )
        {
            return;
        }
        // The pools are created only when the view exists, and SetData relies on them.
        _m_wSmallItems = new List<WCGGGUIWndGrowUpProgressNodeGoToPanelItem>();
        _m_wBigItems = new List<WCGGGUIWndGrowUpProgressNodeGoToPanelItem>();
        ALUGUICommon.combineBtnClick( wnd.btnChgToBig, _onClickChgToBig );
    }

    public void SetData( WCGGrowUpProgressRefObj _ref )
    {
        if ( _ref == null )
        {
            return;
        }
        List<EWCGLockFuncType> tFuncTypeList = _ref.unlock_func_list;
        List<EWCGUIViewType> tViewTypeList = _ref.go_to_for_func_list;
        List<string> tArgsList = _ref.args;
        // Lists of different lengths leave the panel unchanged, since index i is read from all
        // three.
        if ( tFuncTypeList.Count != tViewTypeList.Count || tFuncTypeList.Count != tArgsList.Count)
        {
            return;
        }
        if ( tFuncTypeList.Count == 0 )
        {
            hideWnd();
            return;
        }

        // Widths are set before filling so both rows match the item count.
        _chgContainerSize( tFuncTypeList.Count );

        WCGGGUIWndGrowUpProgressNodeGoToPanelItem tItemWnd = null;
        int tSmallIndex = 0;
        int tBigIndex = 0;
        if ( tFuncTypeList.Count > 0 )
        {
            for (int i = 0; i < tFuncTypeList.Count; i++)
            {
                // This is called on every pass, so the last pass decides. The bag layout appears
                // only when the list is a single BAG entry. For [BAG, SHOP], pass 0 sets true and
                // pass 1 sets false, giving the non-bag layout.
                if ( i == 0 && tFuncTypeList[i] == EWCGLockFuncType.BAG )
                {
                    _chgTypeShow( true );
                }
                else
                {
                    _chgTypeShow( false );
                }
                
                // An index past the pool creates a new item; otherwise the pooled item at i is
                // reused.
                if ( i >= _m_wSmallItems.Count )
                {
                    tItemWnd = _createAndAddItemSmall();
                }
                else
                {
                    tItemWnd = _m_wSmallItems[i];
                }
                tItemWnd.showWnd();
                tItemWnd.SetData( tFuncTypeList[i], tViewTypeList[i], tArgsList[i] );
                tSmallIndex += 1;

                if (i >= _m_wBigItems.Count)
                {
                    tItemWnd = _createAndAddItemBig();
                }
                else
                {
                    tItemWnd = _m_wBigItems[i];
                }
                tItemWnd.showWnd();
                tItemWnd.SetData(tFuncTypeList[i], tViewTypeList[i], tArgsList[i]);
                tBigIndex += 1;
            }
        }

        // tSmallIndex equals the item count here, so every pooled item beyond it is hidden.
        for (int i = tSmallIndex; i < _m_wSmallItems.Count; i++)
        {
            _m_wSmallItems[i].hideWnd();
        }

        for (int i = tBigIndex; i < _m_wBigItems.Count; i++)
        {
            _m_wBigItems[i].hideWnd();
        }
    }

    private void _chgPanel( bool _toBig )
    {
        // Shows exactly one of the two layouts.
        if ( wnd == null || wnd.goPanelBig == null || wnd.goPanelSmall == null )
        {
            return;
        }

        ALUGUICommon.setGameObjEnable( wnd.goPanelBig, _toBig );
        ALUGUICommon.setGameObjEnable( wnd.goPanelSmall, !_toBig );
    }

    /// <summary>
    /// Routed through the main window so any other expanded panel collapses first.
    /// </summary>
    private void _onClickChgToBig( GameObject _go )
    {
        WCGGGUIWndGrowUpProgress.instance.ChgPanel( this );
    }

    public void ChgPanelByClickParent()
    {
        WCGGGUIWndGrowUpProgress.instance.ChgPanel( this );
    }

    #region Private Function
    public void _chgTypeShow( bool _havaBagType )
    {
        if ( wnd == null )
        {
            return;
        }

        // Switches by scale 0 or 1 rather than by active state.
        ALUGUICommon.setUIObjScale( wnd.bagTypeShowGo, _havaBagType? 1f : 0f );
        ALUGUICommon.setUIObjScale( wnd.notBagTypeShowGo, _havaBagType ? 0f : 1f);
    }
    #endregion



    public void ChgToSmall()
    {
        _chgPanel( false );
    }

    public void ChgToBig()
    {
        _chgPanel( true );
    }

    /// <summary>
    /// Flips each layout's active state separately, so layouts that start in opposite states stay
    /// exclusive.
    /// </summary>
    public void ChgPanel()
    {
        if ( wnd == null || wnd.goPanelBig == null || wnd.goPanelSmall == null )
        {
            return;
        }
        wnd.goPanelBig.SetActive( !wnd.goPanelBig.activeSelf );
        wnd.goPanelSmall.SetActive( !wnd.goPanelSmall.activeSelf );
    }

    /// <summary>
    /// Applies the small and big widths of the first sizeInfoList entry whose itemNum equals the
    /// child count. With no match, both widths are left as they were. Example: with entries for 1,
    /// 2 and 3 items and a count of 2, the second entry's widths are used.
    /// </summary>
    private void _chgContainerSize( int _childNum  )
    {
        if ( wnd.transPanelSmall == null || wnd.transPanelBig == null || wnd.sizeInfoList == null )
        {
            return;
        }

        for (int i = 0; i < wnd.sizeInfoList.Count; i++)
        {
            if ( wnd.sizeInfoList[i] != null && wnd.sizeInfoList[i].itemNum == _childNum )
            {
                wnd.transPanelSmall.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, wnd.sizeInfoList[i].widthForSmall );
                wnd.transPanelBig.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, wnd.sizeInfoList[i].widthForBig );
                break;
            }
        }
    }

    /// <summary>
    /// Clones the small-row template under its parent and resets its local position, rotation and
    /// scale. It then wraps the clone and appends it to the pool.
    /// </summary>
    private WCGGGUIWndGrowUpProgressNodeGoToPanelItem _createAndAddItemSmall()
    {
        WCGGGUIMonoGrowUpProgressNodeGoToPanelItem tMono = null;
        WCGGGUIWndGrowUpProgressNodeGoToPanelItem tItemWnd = null;
        tMono = GameObject.Instantiate(wnd.tempMonoSmallPanelItem);
        tMono.transform.SetParent( wnd.transParentForSmallItem );
        tMono.transform.localPosition = Vector3.zero;
        tMono.transform.localScale = Vector3.one;
        tMono.transform.localEulerAngles = Vector3.zero;
        tItemWnd = new WCGGGUIWndGrowUpProgressNodeGoToPanelItem(tMono);
        _m_wSmallItems.Add( tItemWnd );
        return tItemWnd;
    }

    /// <summary>
    /// Same as the small variant, but uses the big-row template, parent and pool.
    /// </summary>
    private WCGGGUIWndGrowUpProgressNodeGoToPanelItem _createAndAddItemBig()
    {
        WCGGGUIMonoGrowUpProgressNodeGoToPanelItem tMono = null;
        WCGGGUIWndGrowUpProgressNodeGoToPanelItem tItemWnd = null;
        tMono = GameObject.Instantiate(wnd.tempMonoBigPanelItem);
        tMono.transform.SetParent( wnd.transParentForBigItem );
        tMono.transform.localPosition = Vector3.zero;
        tMono.transform.localScale = Vector3.one;
        tMono.transform.localEulerAngles = Vector3.zero;
        tItemWnd = new WCGGGUIWndGrowUpProgressNodeGoToPanelItem(tMono);
        _m_wBigItems.Add(tItemWnd);
        return tItemWnd;
    }
}
