/*
 * Shows one custom recharge goods item. setGoodsInfo fills the icon, name, price, sold-out mark
 * and buy-limit text, then refreshAllState rebuilds the state tag sub-prefabs. Tags come from the
 * goods config's own state type and, for each listed activity the player is currently in, from
 * that activity's current step: its state list and its custom tag. Tags load asynchronously into a
 * list. While the item is shown it listens for activity updates to rebuild its tags, and the buy
 * button passes the goods info to onClickGoodsItem.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndCustomRechargeGoodsItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomRechargeGoodsItem>
{
    public Action<LANRARIARechargeGoodsInfo> onClickGoodsItem = null;
    private WCGGuiWndTexture _m_wGoodsIconWnd = null;
    private WCGGuiWndSprite _m_wResIconSubWnd = null;
    private LANRARIARechargeGoodsInfo _m_giGoodsInfo = null;
    private List<WCGGGUIGoodsStateSubPrefab> _m_wGoodsStateSubPrefab = new List<WCGGGUIGoodsStateSubPrefab>();
    public WCGGGUIWndCustomRechargeGoodsItem(WCGGGUIMonoCustomRechargeGoodsItem _wnd) : base(_wnd)
    {

    }

    public long gameGoodsId
    {
        get
        {
            // Returns 0 until goods info is set, and again after discard clears it.
            return _m_giGoodsInfo != null ?_m_giGoodsInfo.gameGoodsId : 0;
        }
    }

    protected override void _onShowWnd()
    {
        if(_m_wGoodsIconWnd != null)
        {
            _m_wGoodsIconWnd.showWnd();
        }
        if(_m_wResIconSubWnd != null)
        {
            _m_wResIconSubWnd.showWnd();
        }

        // Registered on show and removed on hide, so activity updates rebuild tags only while the
        // item is visible.
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, _onActivityUpdate);
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, _onActivityUpdate);
    }

    protected override void _onReset()
    {
        // Reset releases only the icon textures; the icon sub-windows stay alive until discard.
        if(_m_wGoodsIconWnd != null)
        {
            _m_wGoodsIconWnd.discardTexture();
        }
        if(_m_wResIconSubWnd != null)
        {
            _m_wResIconSubWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wGoodsIconWnd != null)
        {
            _m_wGoodsIconWnd.discard();
        }
        _m_wGoodsIconWnd = null;

        if(_m_wResIconSubWnd != null)
        {
            _m_wResIconSubWnd.discard();
        }
        _m_wResIconSubWnd = null;

        _m_giGoodsInfo = null;

        _discardAllState();
    }

    //销毁所有状态；
    protected void _discardAllState()
    {
        // Discards every tag, whether loaded or still loading, and empties the list. Emptying the
        // list is what stops pending load callbacks from showing their tags.
        for(int i = 0; i < _m_wGoodsStateSubPrefab.Count; ++i)
        {
             _m_wGoodsStateSubPrefab[i].discard();
        }
        _m_wGoodsStateSubPrefab.Clear();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.imgGoodsIcon != null)
        {
            _m_wGoodsIconWnd = new WCGGuiWndTexture(wnd.imgGoodsIcon);
        }

        if(wnd.imgResType != null)
        {
            _m_wResIconSubWnd = new WCGGuiWndSprite(wnd.imgResType);
        }

        // Clearing here drops any click handler that was attached before init completed.
        onClickGoodsItem = null;

        ALUGUICommon.combineBtnClick(wnd.btnBuy, _onClickBuyButton);
    }

    private void _onActivityUpdate(params object[] _objs)
    {
        if(null == wnd)
        {
            return;
        }
        refreshAllState();
    }

    public void setGoodsInfo(LANRARIARechargeGoodsInfo _goodsInfo)
    {
        // Stored before the null check, so passing null clears the goods info; a later activity
        // update then leaves no tags.
        _m_giGoodsInfo = _goodsInfo;

        if(_goodsInfo == null)
        {
            return;
        }

        if(_m_wGoodsIconWnd != null)
        {
            _m_wGoodsIconWnd.setTexture(_goodsInfo.goodsInfoCfg.getTexIcon());
        }

        ALUGUICommon.setLabelTxt(wnd.txtGoodsName,_goodsInfo.goodsInfoCfg.getName());

        ALUGUICommon.setLabelTxt(wnd.txtPrice, _goodsInfo.goodsInfoCfg.getShowPrice());

        ALUGUICommon.setGameObjEnable(wnd.goSoldOutMark, _goodsInfo.isSoldOut);

        // The limit row is shown only for a nonzero buyTimeLimit. For example, 3 shows the row
        // with translated text built from 3, while 0 hides the row and leaves its old text
        // unchanged.
        ALUGUICommon.setGameObjEnable(wnd.goBuyLimit, _goodsInfo.buyTimeLimit != 0);

        if(_goodsInfo.buyTimeLimit != 0)
        {
            ALUGUICommon.setLabelTxt(wnd.txtBuyLimitDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*recharge_goods_buy_limit", _goodsInfo.buyTimeLimit));
        }

        refreshAllState();

    }

    public void refreshAllState()
    {
        // Old tags are discarded first, so repeated refreshes do not stack duplicate tags.
        _discardAllState();

        if (_m_giGoodsInfo == null || _m_giGoodsInfo.goodsInfoCfg == null)
        {
            return;
        }

        //弹窗自带的状态显示；
        _showGoodsStateSubPrefab(_m_giGoodsInfo.goodsInfoCfg.goods_state_type);

        //显示活动所设置的状态和自定义标签；
        if(_m_giGoodsInfo.goodsInfoCfg.activityIdList != null)
        {
            // Each entry is a string parsed as a long. A parse failure, or any exception while
            // building that activity's tags, skips only that entry.
            for (int i = 0; i < _m_giGoodsInfo.goodsInfoCfg.activityIdList.Count; ++i)
            {
                try
                {
                    long activityId = long.Parse(_m_giGoodsInfo.goodsInfoCfg.activityIdList[i]);

                    WCGActivityInfo activityInfo = WCGSingleton<WCGActivityMgr>.instance.isInActivity(activityId);

                    // Activities the player is not in, or ones without a current step, add no
                    // tags.
                    if(activityInfo == null || activityInfo.curStepInfo == null)
                    {
                        continue;
                    }
                    _showGoodsStateSubPrefab(activityInfo.curStepInfo.stepRef.goods_state_list);
                    // The custom tag is loaded by its path with state NONE, which bypasses the
                    // NONE check in the one-argument overload.
                    _loadGoodsStateSubPrefab(activityInfo.curStepInfo.stepRef.goods_cus_tag, EWCGGoodsStateType.NONE);
                }
                catch (Exception)
                {
                    continue;
                }
            }
        }
    }

    private void _showQualityColor()
    {
        if (wnd == null || wnd.qualityColorControlList == null)
        {
            return;
        }

        if (_m_giGoodsInfo == null || _m_giGoodsInfo.goodsInfoCfg == null)
        {
            return;
        }

        WCGActorQualityRefObj actorQuality = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_m_giGoodsInfo.goodsInfoCfg.quality);

        if(actorQuality != null)
        {
            ALUGUICommon.setUIObjColor(wnd.qualityColorControlList, actorQuality.color);
        }
    }

    private void _showGoodsStateSubPrefab(List<EWCGGoodsStateType> _goodsState)
    {
        for(int i = 0; i < _goodsState.Count; ++i)
        {
            _loadGoodsStateSubPrefab(_goodsState[i]);
        }
    }

    private void _showGoodsStateSubPrefab(EWCGGoodsStateType _goodsState)
    {
        _loadGoodsStateSubPrefab(_goodsState);
    }

    private void _loadGoodsStateSubPrefab(EWCGGoodsStateType _goodsState)
    {
        // NONE adds no tag, and neither does a state for which the mono window returns no asset
        // path.
        if(wnd == null || _goodsState == EWCGGoodsStateType.NONE)
        {
            return;
        }

        WCGCommonAssetPathInfo assetPath = wnd.getGoodsStateAssetPathInfo(_goodsState);
        if(assetPath == null)
        {
            return;
        }

        _loadGoodsStateSubPrefab(assetPath, _goodsState);
    }

    private void _loadGoodsStateSubPrefab(WCGCommonAssetPathInfo _custTagPath, EWCGGoodsStateType _goodsState)
    {
        // A null or empty asset path or object name adds no tag.
        if(wnd == null || _custTagPath == null || _custTagPath.assetPath == null || _custTagPath.assetPath.Length <= 0
            || _custTagPath.wndObjName == null || _custTagPath.wndObjName.Length <= 0)
        {
            return;
        }

        WCGGGUIGoodsStateSubPrefab newStateTag = new WCGGGUIGoodsStateSubPrefab(_custTagPath, wnd.parentGoodsState, _goodsState);

        // Added to the list before loading starts, so a refresh or discard during loading can
        // still remove it.
        _m_wGoodsStateSubPrefab.Add(newStateTag);

        newStateTag.load(() =>
        {
            // If the tag was removed from the list while loading, it stays hidden.
            if (!_m_wGoodsStateSubPrefab.Contains(newStateTag))
            {
                return;
            }

            newStateTag.show();
        });
    }

    private void _onClickBuyButton(GameObject _go)
    {
        // Does nothing until goods info is set; what a click does is up to the onClickGoodsItem
        // listener.
        if(_m_giGoodsInfo == null)
        {
            return;
        }

        if(onClickGoodsItem != null)
        {
            onClickGoodsItem(_m_giGoodsInfo);
        }
    }
}
