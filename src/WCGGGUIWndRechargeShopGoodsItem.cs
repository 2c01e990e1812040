/*
 * Displays one recharge goods entry. setGoodsInfo fills the icon, name, price, sold-out mark and
 * buy-limit text from the goods config. It then calls refreshAllState, which rebuilds the
 * goods-state tag sub-prefabs under parentGoodsState from the config's state type and from the
 * current step of each listed activity that isInActivity reports. Tags load asynchronously and are
 * kept in a list, and every refresh discards the whole list before loading again. The buy button
 * raises onClickGoodsItem with the current goods info for the owning grid to handle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndRechargeShopGoodsItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoRechargeShopGoodsItem>
{
    public Action<LANRARIARechargeGoodsInfo> onClickGoodsItem;

    private WCGGuiWndTexture _m_wGoodsIconWnd = null;
    private WCGGuiWndSprite _m_wResIconSubWnd = null;

    private LANRARIARechargeGoodsInfo _m_giGoodsInfo = null;

    /// <summary>
    /// Holds every tag created by this item, including ones still loading; the load callback checks
    /// membership here to tell whether its tag has been discarded.
    /// </summary>
    List<WCGGGUIGoodsStateSubPrefab> _m_wGoodsStateSubPrefab = new List<WCGGGUIGoodsStateSubPrefab>();

    public WCGGGUIWndRechargeShopGoodsItem(WCGGGUIMonoRechargeShopGoodsItem _wnd)
        : base(_wnd)
    {

    }

    /// <summary>
    /// Returns 0 while no goods info is set; the grid matches items to goods by this id.
    /// </summary>
    public long gameGoodsId { get { return this._m_giGoodsInfo == null ? 0 : this._m_giGoodsInfo.gameGoodsId; } }

    protected override void _onShowWnd()
    {
        if (null != this._m_wGoodsIconWnd)
        {
            this._m_wGoodsIconWnd.showWnd();
        }
        if (null != this._m_wResIconSubWnd)
        {
            this._m_wResIconSubWnd.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        if (null != this._m_wGoodsIconWnd)
        {
            // Reset releases only the loaded textures; the sub windows are kept, and discard frees
            // them.
            this._m_wGoodsIconWnd.discardTexture();
        }
        if (null != this._m_wResIconSubWnd)
        {
            this._m_wResIconSubWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (null != this._m_wGoodsIconWnd)
        {
            this._m_wGoodsIconWnd.discard();
        }
        this._m_wGoodsIconWnd = null;

        if (null != this._m_wResIconSubWnd)
        {
            this._m_wResIconSubWnd.discard();
        }
        this._m_wResIconSubWnd = null;
        this._m_giGoodsInfo = null;
        this._discardAllState();
    }


    protected void _discardAllState()
    {
        for (int index = 0; index < this._m_wGoodsStateSubPrefab.Count; index++)
        {
            this._m_wGoodsStateSubPrefab[index].discard();
        }
        this._m_wGoodsStateSubPrefab.Clear();
    }
    
    protected override void _onWndInitDone()
    {
        if(null == this.wnd)
        {
            return;
        }
        if(null != this.wnd.imgGoodsIcon)
        {
            this._m_wGoodsIconWnd = new WCGGuiWndTexture(this.wnd.imgGoodsIcon);
        }
        if(null != this.wnd.imgResType)
        {
            this._m_wResIconSubWnd = new WCGGuiWndSprite(this.wnd.imgResType);
        }
        // Any click handler set before init finishes is cleared here.
        this.onClickGoodsItem = null;
        ALUGUICommon.combineBtnClick(this.wnd.btnBuy, this._onClickBuyButton);
    }

    public void setGoodsInfo(LANRARIARechargeGoodsInfo _goodsInfo)
    {
        // The info is stored even when null, but the null case returns before touching the UI, so
        // the previous texts and tags stay on screen.
        this._m_giGoodsInfo = _goodsInfo;
        if (null == _goodsInfo)
        {
            return;
        }

        if (null != this._m_wGoodsIconWnd)
        {
            this._m_wGoodsIconWnd.setTexture(_goodsInfo.goodsInfoCfg.getTexIcon());
        }
        ALUGUICommon.setLabelTxt(this.wnd.txtGoodsName, _goodsInfo.goodsInfoCfg.getName());

        ALUGUICommon.setLabelTxt(this.wnd.txtPrice, _goodsInfo.goodsInfoCfg.getShowPrice());
        ALUGUICommon.setGameObjEnable(this.wnd.goSoldOutMark, _goodsInfo.isSoldOut);

        // A zero buyTimeLimit means no limit: the limit object is hidden and its text is left
        // unchanged.
        ALUGUICommon.setGameObjEnable(this.wnd.goBuyLimit, _goodsInfo.buyTimeLimit != 0);
        if (_goodsInfo.buyTimeLimit != 0)
        {
            ALUGUICommon.setLabelTxt(this.wnd.txtBuyLimitDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*recharge_goods_buy_limit", _goodsInfo.buyTimeLimit));
        }
        
        this.refreshAllState();
    }

    public void refreshAllState()
    {
        // Discarding first means repeated refreshes, such as one per activity update, replace the
        // tags instead of stacking them.
        this._discardAllState();
        if (this._m_giGoodsInfo == null || this._m_giGoodsInfo.goodsInfoCfg == null)
        {
            return;
        }
        this._showGoodsStateSubPrefab(this._m_giGoodsInfo.goodsInfoCfg.goods_state_type);
        // 活动的主题显示
        if (this._m_giGoodsInfo.goodsInfoCfg.activityIdList != null)
        {
            for (int index = 0; index < this._m_giGoodsInfo.goodsInfoCfg.activityIdList.Count; index++)
            {
                try
                {
                    // Activity ids are stored as strings; a parse failure or any other exception
                    // affects only this entry, and the loop moves on to the next.
                    long actId = long.Parse(this._m_giGoodsInfo.goodsInfoCfg.activityIdList[index]);
                    WCGActivityInfo actInfo = WCGSingleton<WCGActivityMgr>.instance.isInActivity(actId);
                    if (actInfo == null || actInfo.curStepInfo == null)
                    {
                        continue;
                    }
                    this._showGoodsStateSubPrefab(actInfo.curStepInfo.stepRef.goods_state_list);
                    // The custom tag goes with state NONE straight to the path overload, which
                    // does not filter on NONE, so it loads whenever its path and name are
                    // non-empty.
                    this._loadGoodsStateSubPrefab(actInfo.curStepInfo.stepRef.goods_cus_tag, EWCGGoodsStateType.NONE);
                }
                catch (Exception)
                {
                    
                }
            }
        }
    }

    private void _showGoodsStateSubPrefab(List<EWCGGoodsStateType> _goodsState)
    {
        for (int index = 0; index < _goodsState.Count; index++)
        {
            this._loadGoodsStateSubPrefab(_goodsState[index]);
        }
    }

    private void _showGoodsStateSubPrefab(EWCGGoodsStateType _goodsState)
    {
        this._loadGoodsStateSubPrefab(_goodsState);
    }

    private void _loadGoodsStateSubPrefab(EWCGGoodsStateType _goodsState)
    {
        // NONE means no tag; for any other state the mono maps it to a path info, and a state with
        // no mapping loads nothing.
        if (null == this.wnd || _goodsState == EWCGGoodsStateType.NONE)
        {
            return;
        }
        WCGCommonAssetPathInfo custTagPath = this.wnd.getGoodsStateAssetPathInfo(_goodsState);
        if (custTagPath == null)
        {
            return;
        }
        this._loadGoodsStateSubPrefab(custTagPath, _goodsState);
    }

    private void _loadGoodsStateSubPrefab(WCGCommonAssetPathInfo _custTagPath, EWCGGoodsStateType _goodsState)
    {
        if (null == this.wnd || _custTagPath == null || _custTagPath.assetPath == null || _custTagPath.assetPath.Length <= 0 || _custTagPath.wndObjName == null || _custTagPath.wndObjName.Length <= 0)
        {
            return;
        }
        WCGGGUIGoodsStateSubPrefab newStateTag = new WCGGGUIGoodsStateSubPrefab(_custTagPath, this.wnd.parentGoodsState, _goodsState);
        this._m_wGoodsStateSubPrefab.Add(newStateTag);
        // If refreshAllState or discard clears the list before loading finishes, the tag is no
        // longer in it and this callback does not show it.
        newStateTag.load(() =>
        {
            if (!this._m_wGoodsStateSubPrefab.Contains(newStateTag))
            {
                return;
            }
            newStateTag.show();
        });
    }

    private void _onClickBuyButton(GameObject _go)
    {
        if (null == this._m_giGoodsInfo)
        {
            return;
        }
        // With no subscriber, the click does nothing.
        if (null != this.onClickGoodsItem)
        {
            this.onClickGoodsItem(this._m_giGoodsInfo);
        }
    }
}
