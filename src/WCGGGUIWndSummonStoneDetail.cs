/*
 * Shows the detail panel for one summon stone slot: icon, name, total unlock time, reward grid,
 * progress ring, countdown, one-key-open gem cost and speed-up items. SetData binds a
 * SummonStoneStateInfo. After that, state changes arrive through the SummonStoneMgr events
 * subscribed at init, and a next-frame task queued on show refreshes the countdown and cost every
 * frame while the window is shown. The most recently constructed instance is published as a static
 * singleton, so speed-up item windows can query time margins and send requests through it. Cached
 * seconds, minutes, cost and state let repeated refreshes skip label writes when nothing changed.
 */
using GarvaFen;
using Common;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndSummonStoneDetail : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSummonStoneDetai>
{
    #region 私有成员
    private WCGGuiWndTexture _m_wIcon;
    private WCGGGUIWndShopBoxGoodsRandomGrid _m_wItemGrid;
    private List<WCGGGUIWndSummonSpeedItem> _m_wSpeedItems;
    /// <summary>
    /// Bound stone info; null until SetData, and the refresh paths return early while it is null.
    /// </summary>
    private SummonStoneStateInfo _m_trStateInfo;

    /// <summary>
    /// Stone whose icon, name and reward grid are loaded; these are reloaded only when the bound
    /// stone id differs.
    /// </summary>
    private int _m_curStoneId;
    /// <summary>
    /// Last applied state; it starts at EMPTY after _resetData, so the first known state triggers a
    /// full refresh.
    /// </summary>
    private EWCGSummonStoneState _m_curState;

    /// <summary>
    /// Overwritten by each constructor call, so other windows reach the most recently created
    /// detail window.
    /// </summary>
    private static WCGGGUIWndSummonStoneDetail _m_instance = null;

    /// 剩余开启时间剩余的秒
    private long _m_remainSecond;
    /// 剩余开启时间剩余分
    private long _m_remainMinute;
    /// 一键开启需要的钻石数量
    private int _m_remainAKeyOpenCostNum;
    /// <summary>
    /// Extra seconds added to the remaining time before a speed-up item counts as covering it; read
    /// at init and left at 0 when the general entry is missing.
    /// </summary>
    private int _m_speedTipRemainSec;
    private float _m_fTmpProgress;
    #endregion

    #region 构造&析构
    public WCGGGUIWndSummonStoneDetail(WCGGGUIMonoSummonStoneDetai _wnd) : base(_wnd) 
    {
        _m_instance = this;
    }
    public static WCGGGUIWndSummonStoneDetail instance
    {
        get { return _m_instance; }
    }
    public SummonStoneStateInfo StateInfo
    {
        get{return _m_trStateInfo;}
    }
    protected override void _onDiscard()
    {
        if (_m_wIcon != null)
        {
            _m_wIcon.discard();
        }
        _m_wIcon = null;
        if(_m_wItemGrid!=null)
        {
            _m_wItemGrid.discard();
        }
        _m_wItemGrid = null;
        if(null!=_m_wSpeedItems)
        {
            for(int i=0; i<_m_wSpeedItems.Count; ++i)
            {
                if(_m_wSpeedItems[i]!=null)
                {
                    _m_wSpeedItems[i].discard();
                }
            }
            _m_wSpeedItems = null;
        }
        // Detaches the handlers that _onWndInitDone attached.
        WCGSingleton<SummonStoneMgr>.instance.AcStoneStateChg -= _chgState;
        WCGSingleton<SummonStoneMgr>.instance.AcStoneSpeed -= _bgeinSpeed;
    }
    #endregion

    #region 基类接口-公开
    protected override void _onReset()
    {
        if(_m_wIcon!=null)
        {
            _m_wIcon.discardTexture();
        }
        if(_m_wItemGrid!=null)
        {
            _m_wItemGrid.resetWnd();
        }
        if (null != _m_wSpeedItems)
        {
            for (int i = 0; i < _m_wSpeedItems.Count; ++i)
            {
                if (_m_wSpeedItems[i] != null)
                {
                    _m_wSpeedItems[i].resetWnd();
                }
            }
            // The list is emptied after the reset, so _refreshSpeedItemNum and _onDiscard act on
            // no items until it is filled again.
            _m_wSpeedItems.Clear();
        }
    }
    protected override void _onHideWnd() { }
    protected override void _onShowWnd()
    {
        // Starts the per-frame countdown loop; the task re-queues itself each frame and ends once
        // the window is no longer shown.
        ALMonoTaskMgr.instance.addNextFrameTask(new WCGSummonStoneDetailUnlockingMonoTask(this));
    }
    protected override void _onWndInitDone()
    {
        if(null==wnd)
        {
            return;
        }
        if(null!=wnd.imgStoneIcon)
        {
            _m_wIcon = new WCGGuiWndTexture(wnd.imgStoneIcon);
        }
        if(wnd.monoItemGrid!=null)
        {
            _m_wItemGrid = new WCGGGUIWndShopBoxGoodsRandomGrid(wnd.monoItemGrid);
        }
        if (null != wnd.monoSpeedItems)
        {
            _m_wSpeedItems = new List<WCGGGUIWndSummonSpeedItem>();
            WCGGGUIWndSummonSpeedItem item = null;
            // One speed item window per non-null mono, shown immediately; null monos are skipped,
            // so list indices need not match mono indices.
            for (int i=0; i<wnd.monoSpeedItems.Count; ++i)
            {
                if(wnd.monoSpeedItems[i]!=null)
                {
                    item = new WCGGGUIWndSummonSpeedItem(wnd.monoSpeedItems[i]);
                    item.showWnd();
                    _m_wSpeedItems.Add(item);
                }
            }
        }
        WCGGeneralRefObj generalRef = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000);
        if(generalRef!=null)
        {
            _m_speedTipRemainSec = generalRef.summon_speed_tip_remain_sec;
        }
        ALUGUICommon.combineBtnClick(wnd.btnBeginUnlock, _onClickBeginUnlock);
        ALUGUICommon.combineBtnClick(wnd.btnContinueUnlock, _onClickBeginUnlock);
        ALUGUICommon.combineBtnClick(wnd.btnAKeyOpen, _onClickAKeyOpen);
        ALUGUICommon.combineBtnClick(wnd.btnOpen, _onClickAKeyOpen);
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);

        WCGSingleton<SummonStoneMgr>.instance.AcStoneStateChg += _chgState;
        WCGSingleton<SummonStoneMgr>.instance.AcStoneSpeed += _bgeinSpeed;

        _resetData();
    }
    #endregion

    private void _resetData()
    {
        _m_trStateInfo = null;
        _m_curState = EWCGSummonStoneState.EMPTY;
        _m_curStoneId = 0;
        // -1 differs from any real remaining time or cost, so the next refresh always writes the
        // labels.
        _m_remainSecond = -1;
        _m_remainMinute = -1;
        _m_remainAKeyOpenCostNum = -1;
        // Remaining 1 of total 1 gives progress 0: the ring is empty and the moving point is
        // hidden.
        _setProgressSlider(1, 1);
    }

    #region 公开接口
    public void SetData(SummonStoneStateInfo _info)
    {
        if (null == wnd)
        {
            return;
        }
        // Caches are cleared first, so binding a new stone, or null, starts from the unset values.
        _resetData();
        if (null == _info)
        {
            return;
        }
        _m_trStateInfo = _info;
        _chgPos();
        _chgState();
    }
    #endregion

    #region 私有接口
    private void _chgPos()
    {
        if(null==wnd || _m_trStateInfo == null)
        {
            return;
        }
        wnd.LocateX(_m_trStateInfo.Pos);
    }
    /// <summary>
    /// Event handler: the manager reports a slot position, and only the slot bound here is
    /// refreshed.
    /// </summary>
    private void _chgState(int _pos)
    {
        if (_m_trStateInfo == null || _m_trStateInfo.Pos != _pos)
        {
            return;
        }
        _chgState();
    }
    private void _chgState()
    {
        if (_m_trStateInfo == null)
        {
            return;
        }
        // The slider and speed item counts refresh on every call, even when the state itself has
        // not changed.
        if (_m_trStateInfo.summonRef != null)
        {
            _setProgressSlider(_m_trStateInfo.GetRemainUnlockingCD(), _m_trStateInfo.summonRef.unlock_times);
        }
        _refreshSpeedItemNum();
        EWCGSummonStoneState state = _m_trStateInfo.GetState();
        if (_m_curState == state)
        {
            return;
        }
        //前台不确定到底是什么状态，先不刷新
        if (state == EWCGSummonStoneState.EMPTY||(int)state==0)
        {
            return;
        }

        //尝试刷新解锁中/暂停解锁--------------------------------
        if (_m_curState == EWCGSummonStoneState.WAIT_UNLOCK ||_m_curState==EWCGSummonStoneState.PAUSE)
        {
            if(state==EWCGSummonStoneState.UNLOCKING)
            {
                _m_curState = state;
                WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
                return;
            }
        }

        //刷新--------------------------------
        _m_curState = state;
        _refreshShow(state);
        // If the summon reference is missing, the method stops here, after the state groups were
        // already switched and the new id was stored.
        if(_m_curStoneId!=_m_trStateInfo.SummonStoneId)
        {
            _m_curStoneId = _m_trStateInfo.SummonStoneId;
            WCGSummonRefObj _sumonRef = WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef(_m_curStoneId);
            if (_sumonRef == null)
            {
                return;
            }
            if (_m_wIcon != null)
            {
                _m_wIcon.setTexture(_sumonRef.icon);
            }
            ALUGUICommon.setLabelTxt(wnd.txtStoneName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_sumonRef.name));
            // Whole hours by integer division: 10800 s shows 3 and 5400 s shows 1.
            ALUGUICommon.setLabelTxt(wnd.txtTotalUnlockTime, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*hour_word"), _sumonRef.unlock_times / 3600));
            if (_m_curState == EWCGSummonStoneState.WAIT_UNLOCK)
            {
                _refreshAKeyOpenCostNum();
            }
            if(_m_wItemGrid!=null)
            {
                _m_wItemGrid.SetDataByDrawcardId(_sumonRef.draw_card_id);
            }
        }

        // RefreshUnlockingCDAndRemainOpenCost does nothing outside UNLOCKING and PAUSE.
        RefreshUnlockingCDAndRemainOpenCost();
        _refreshSpeedItemNum();
    }
    private void _refreshShow(EWCGSummonStoneState _state)
    {
        if(null==_m_trStateInfo)
        {
            return;
        }
        int idx = -1;
        // Enables the group whose state matches and disables the rest; with duplicate entries,
        // only the last match is explicitly enabled.
        for(int i=0;i<wnd.stateToGoListInfoList.Count;++i)
        {
            if(wnd.stateToGoListInfoList[i]==null)
            {
                continue;
            }
            if(wnd.stateToGoListInfoList[i].state == _state)
            {
                idx = i;
                continue;
            }
            ALUGUICommon.setGameObjEnable(wnd.stateToGoListInfoList[i].goShowList, false);
        }
        if(idx!=-1)
        {
            ALUGUICommon.setGameObjEnable(wnd.stateToGoListInfoList[idx].goShowList, true); 
        }
        int unlockingPos = WCGSingleton<SummonStoneMgr>.instance.GetUnlockingPos();
        //不是正在解锁的那个
        ALUGUICommon.setGameObjEnable(wnd.goOtherUnlocking, unlockingPos != _m_trStateInfo.Pos && unlockingPos != -1);
        // When another slot is unlocking, the player's buff named by summon_auto_unlock_buf picks
        // the VIP or non-VIP group; otherwise the VIP group is shown.
        if (unlockingPos != _m_trStateInfo.Pos && unlockingPos != -1)
        {
            WCGGeneralRefObj generalRef = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000);
            if (generalRef == null)
            {
                return;
            }
            bool isVIP = WCGSingleton<WCGPlayerBuffMgr>.instance.getPlayerBuff(generalRef.summon_auto_unlock_buf) != null;
            ALUGUICommon.setGameObjEnable(wnd.goShowListNotVIP, !isVIP);
            ALUGUICommon.setGameObjEnable(wnd.goShowListVIP,isVIP);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.goShowListNotVIP,false);
            ALUGUICommon.setGameObjEnable(wnd.goShowListVIP,true);
        }
    }

    /// <summary>
    /// Called every frame by WCGSummonStoneDetailUnlockingMonoTask and after state changes; it acts
    /// only in UNLOCKING or PAUSE.
    /// </summary>
    public void RefreshUnlockingCDAndRemainOpenCost()
    {
        if(null==wnd || _m_trStateInfo==null)
        {
            return;
        }
        if (_m_curState != EWCGSummonStoneState.UNLOCKING && _m_curState != EWCGSummonStoneState.PAUSE)
        {
            return;
        }
        long newSecond = _m_trStateInfo.GetRemainUnlockingCD();
        //-1说明正在等待确认，等会儿全部重获getRemainUnlockingCD
        if (newSecond < 0)
        {
            // _setProgressSlider clamps the negative value to 0, so the ring shows full while
            // waiting.
            if (_m_trStateInfo.summonRef != null)
            {
                _setProgressSlider(newSecond, _m_trStateInfo.summonRef.unlock_times);
            }
            return;
        }
        if (_m_remainSecond != newSecond)
        {
            _m_remainSecond = newSecond;
            // Above an hour the label is rewritten only when the minute count changes: 7265 s
            // gives 121, and the label stays until 7259 s gives 120. The slider still moves every
            // second.
            if (_m_remainSecond > 3600)
            {
                if (_m_remainSecond / 60 != _m_remainMinute)
                {
                    _m_remainMinute = _m_remainSecond / 60;
                    ALUGUICommon.setLabelTxt(wnd.txtUnlockingCD, LANRARIATimeUtil.SecondsToTime_Two(_m_remainSecond));
                }
            }
            else
            {
                ALUGUICommon.setLabelTxt(wnd.txtUnlockingCD, LANRARIATimeUtil.SecondsToTime_Two(_m_remainSecond));
            }
           
            _setProgressSlider(_m_remainSecond, _m_trStateInfo.summonRef.unlock_times);
        }
        _refreshAKeyOpenCostNum();
    }
    private void _setProgressSlider(float _remain,float _total)
    {
        if(null==wnd||wnd.progressSlider==null||wnd.progressPoint==null)
        {
            return;
        }
        if(_total<=0)
        {
            return;
        }
        if(_remain<0)
        {
            _remain = 0;
        }
        // Elapsed fraction: 900 of 3600 remaining gives (3600 - 900) / 3600 = 0.75.
        _m_fTmpProgress = (_total - _remain)/_total;
        _m_fTmpProgress = Mathf.Clamp01(_m_fTmpProgress);
        // At exactly empty or full, the point marker is hidden.
        if(_m_fTmpProgress<=0||_m_fTmpProgress>=1)
        {
            ALUGUICommon.setGameObjDisable(wnd.progressPoint);
            ALUGUICommon.setSliderScale(wnd.progressSlider,  _m_fTmpProgress);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.progressPoint);
            ALUGUICommon.setSliderScale(wnd.progressSlider,  _m_fTmpProgress);
            // The point turns clockwise around a circle whose radius is its current distance from
            // the anchor, starting at the top: at 0.75, x = -t and y = 0, on the left.
            wnd.progressPoint.eulerAngles = new Vector3(0, 0, -_m_fTmpProgress * 360);
            float t = Mathf.Sqrt(Mathf.Pow(wnd.progressPoint.anchoredPosition.x, 2) + Mathf.Pow(wnd.progressPoint.anchoredPosition.y, 2));
            float x = t * Mathf.Sin(Mathf.PI * 2 * _m_fTmpProgress);
            float y = t * Mathf.Cos(Mathf.PI * 2 * _m_fTmpProgress);
            ALUGUICommon.setUIPos(wnd.progressPoint, new Vector2(x, y));
        }
    }
    private void _refreshAKeyOpenCostNum()
    {
        // The cost is cached before anything else. The nested _chgState call comes back here
        // through RefreshUnlockingCDAndRemainOpenCost and returns at the equality check instead of
        // recursing.
        int num = _m_trStateInfo.GetAKeyOpenCostNum();
        if(num == _m_remainAKeyOpenCostNum)
        {
            return;
        }
        _m_remainAKeyOpenCostNum = num;
        // A positive cost is shown and coloured by comparing it with the player's gems; a cost of
        // 0 or less re-evaluates the state instead.
        if (_m_remainAKeyOpenCostNum > 0)
        {
            ALUGUICommon.setLabelTxt(wnd.txtAKeyOpenCostNum, _m_remainAKeyOpenCostNum.ToString());
            long curNum = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);
            //足够
            if (curNum >= _m_remainAKeyOpenCostNum)
            {
                ALUGUICommon.setUIObjColor(wnd.txtAKeyOpenCostNum, wnd.colorForDiamondEnough);
            }
            else
            {
                ALUGUICommon.setUIObjColor(wnd.txtAKeyOpenCostNum, wnd.colorForDiamondNotEnough);
            }
        }
        else
        {
            _chgState();
        }
    }

    private void _onClickBeginUnlock(GameObject _go)
    {
        if(_m_trStateInfo==null)
        {
            return;
        }
        WCGSingleton<SummonStoneMgr>.instance.ReqChgUnlock(_m_trStateInfo.Pos);
    }
    private void _onClickAKeyOpen(GameObject _go)
    {
        if (_m_trStateInfo == null)
        {
            return;
        }
        // A stone ready to open is opened without a gem check and the panel closes at once.
        // Otherwise the cached cost is checked first, and the panel closes in the request's
        // callback.
        if(_m_curState == EWCGSummonStoneState.WAIT_OPEN)
        {
            WCGSingleton<SummonStoneMgr>.instance.ReqOpenSummon(_m_trStateInfo.Pos);
            //回到堆叠
            _onClickClose(null);
            return;
        }

        if (WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, _m_remainAKeyOpenCostNum, true))
        {
            WCGSingleton<SummonStoneMgr>.instance.ReqAkeyOpenSummon(_m_trStateInfo.Pos,
                delegate () 
                {
                    _onClickClose(null);
                }
            );
        }
    }
    private void _onClickClose(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    public void ReqSpeedSummon(long _itemId)
    {
        WCGSingleton<SummonStoneMgr>.instance.ReqSpeedSummon(_m_trStateInfo.Pos, _itemId);
    }

    public bool IsSpeedSecEnough(long _sec)
    {
        // In WAIT_UNLOCK the full unlock time of the current stone is compared instead of the
        // cached countdown; the result is false if that reference is missing.
        if(_m_curState == EWCGSummonStoneState.WAIT_UNLOCK)
        {
            WCGSummonRefObj refObj= WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef(_m_curStoneId);
            if(refObj==null)
            {
                return false;
            }
            return refObj.unlock_times + _m_speedTipRemainSec <= _sec;
        }
        return _m_remainSecond + _m_speedTipRemainSec <= _sec;
    }

    //是否可以打开
    public bool IsCanOpen()
    {
        return _m_trStateInfo!=null && _m_trStateInfo.GetState() == EWCGSummonStoneState.WAIT_OPEN;
    }

    private void _refreshSpeedItemNum()
    {
        if (null != _m_wSpeedItems)
        {
            for (int i = 0; i < _m_wSpeedItems.Count; ++i)
            {
                if (_m_wSpeedItems[i] != null)
                {
                    _m_wSpeedItems[i].RefreshCount();
                }
            }
        }
    }
    /// <summary>
    /// Plays the animation mapped to the used item id, stopping any running one first; an id with
    /// no mapping plays nothing.
    /// </summary>
    private void _bgeinSpeed(long _speedUpItemId)
    {
        if(null==wnd||wnd.animSpeed==null||wnd.speedUpAnimList==null)
        {
            return;
        }
        string _animName = string.Empty;
        for (int i=0;i<wnd.speedUpAnimList.Count;++i)
        {
            if(wnd.speedUpAnimList[i].speedUpItemId ==_speedUpItemId)
            {
                _animName = wnd.speedUpAnimList[i].animName;
                break;
            }
        }
        if(!string.IsNullOrEmpty(_animName))
        {
            if(wnd.animSpeed.isPlaying)
            {
                wnd.animSpeed.Stop();
            }
            wnd.animSpeed.Play(_animName);
        }
    }
    private void _speedDone()
    {
        _refreshSpeedItemNum();
        RefreshUnlockingCDAndRemainOpenCost();
    }
    #endregion
}


/// <summary>
/// Next-frame task that refreshes the countdown once per frame while the detail window is shown.
/// </summary>
public class WCGSummonStoneDetailUnlockingMonoTask : _IALBaseMonoTask
{
    private WCGGGUIWndSummonStoneDetail _m_wItem;
    public WCGSummonStoneDetailUnlockingMonoTask(WCGGGUIWndSummonStoneDetail _item)
    {
        _m_wItem = _item;
    }

    public void deal()
    {
        // The loop ends because the task is not re-queued once the window is hidden or absent.
        if(_m_wItem==null || !_m_wItem.isShow)
        {
            return;
        }
        _m_wItem.RefreshUnlockingCDAndRemainOpenCost();
        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}
