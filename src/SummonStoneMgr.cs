/*
 * Keeps the client-side list of summon stone slots, sends summon-stone requests to the game server
 * and applies its replies. RetSummonList rebuilds the slot list through _init from config, fills
 * each slot whose position matches a server entry, and then fires AcStoneLoaded. RetSummonInfo
 * later updates one slot by position and fires AcStoneStateChg. The replies for unlock, one-key
 * open, open and position change show a shared tip on a nonzero error code and then clear all
 * local notifications; the speed-up reply instead calls AcStoneSpeed on success. Query helpers
 * scan the same list for counts, the unlocking slot and local push timing, and several of them
 * return a default while the list is still null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Common;
using ZALSALIO.p018_SummonOp;
using OBLANOR.p018_SummonOp;

/// <summary>
/// 召唤石管理器
/// </summary>
public class SummonStoneMgr : WCGSingleton<SummonStoneMgr>
{
    /// <summary>
    /// 召唤石状态列表
    /// </summary>
    List<SummonStoneStateInfo> _m_stoneStateInfos;
    /// <summary>
    /// 单个召唤石分钟解锁价格
    /// </summary>
    float _m_iPerMinuteUnlockCost;
    /// <summary>
    /// 召唤石加载完成回调
    /// </summary>
    Action _m_acStoneLoaded;
    /// <summary>
    /// 召唤石状态变化回调
    /// </summary>
    Action<int> _m_acStoneStateChg;
    /// <summary>
    /// 召唤石加速回调
    /// </summary>
    Action<long> _m_acStoneSpeed;
    /// <summary>
    /// 召唤石状态列表
    /// </summary>
    public List<SummonStoneStateInfo> SummonStoneStateInfos
    {
        get
        {
            return _m_stoneStateInfos;
        }
    }
    /// <summary>
    /// 单个召唤石分钟解锁价格
    /// </summary>
    public float PerMinuteUnlcokCost
    {
        get
        {
            return _m_iPerMinuteUnlockCost;
        }
    }
    /// <summary>
    /// 召唤石加载完成回调
    /// </summary>
    public Action AcStoneLoaded
    {
        get
        {
            return _m_acStoneLoaded;
        }
        set
        {
            _m_acStoneLoaded = value;
        }
    }
    /// <summary>
    /// 召唤石状态变化回调
    /// </summary>
    public Action<int> AcStoneStateChg
    {
        get
        {
            return _m_acStoneStateChg;
        }
        set
        {
            _m_acStoneStateChg = value;
        }
    }
    /// <summary>
    /// 召唤石加速回调
    /// </summary>
    public Action<long> AcStoneSpeed
    {
        get
        {
            return _m_acStoneSpeed;
        }
        set
        {
            _m_acStoneSpeed = value;
        }
    }

    /// <summary>
    /// 初始化大召唤石状态
    /// </summary>
    void _init()
    {
        // Replaces any earlier list, so each full list reply starts from freshly built slots. One
        // slot is created for each index from 0 to summon_poz_num minus one, and the index is
        // passed to the constructor. RetSummonInfo indexes this list directly by the server
        // position, so it relies on that position matching the list index given here.
        _m_stoneStateInfos = new List<SummonStoneStateInfo>();
        int iPosNum = WCGRefCoreMgr.instance.general.summon_poz_num;
        // The per-minute price is read from config only here, so PerMinuteUnlcokCost stays 0 until
        // the first list reply arrives.
        _m_iPerMinuteUnlockCost = WCGRefCoreMgr.instance.general.summon_time_price;

        SummonStoneStateInfo info = null;
        // With summon_poz_num of 4, slots 0 to 3 are created. A count of zero or less leaves the
        // list empty, and every later lookup then finds nothing.
        for (int iIndex = 0; iIndex < iPosNum; iIndex++)
        {
            info = new SummonStoneStateInfo(iIndex);
            _m_stoneStateInfos.Add(info);
        }
    }

    /// <summary>
    /// 请求解锁召唤石 ------ 钻石消耗 ------
    /// WCGWidthFeildDoSomething
    /// </summary>
    /// <param name="_pos"></param>
    public void ReqUnlockSummon(int _pos)
    {
        // Only sends the request; no local slot is changed here.
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_018_SummonOp.make_002_ReqUnlockSummon(_pos)
            );
    }

    /// <summary>
    /// 请求使用一键开启召唤石
    /// </summary>
    /// <param name="_pos"></param>
    public void ReqAkeyOpenSummon(int _pos, Action _act)
    {
        // Does nothing when _pos is past the end of the list or its slot is null.
        if (_m_stoneStateInfos.Count > _pos && _m_stoneStateInfos[_pos] != null)
        {
            // The branches below treat the cost as follows: -1 means the slot's state does not
            // allow a one-key open, 0 means it opens for free, and any other value is a cost that
            // needs the player's confirmation.
            int costNum = _m_stoneStateInfos[_pos].GetAKeyOpenCostNum();
            if (costNum == -1)
            {
                //状态不能使用一键开启  错误
                return;
            }

            // A free open skips the confirmation dialog and never runs _act; only the paid path
            // runs _act.
            if (costNum == 0)
            {
                //直接开启
                ReqOpenSummon(_pos);
            }
            else
            { 
                //需要消耗道具开启
                WCGPMesMgr.instance.showTwoBtnMes(
                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm_a_key_open_summon"),
                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null,
                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"),
                                                  () =>
                                                  {
                                                      // Runs only after the player presses confirm and
                                                      // before the request is sent; the cancel button has
                                                      // no callback, so cancelling sends nothing.
                                                      if (null != _act)
                                                      {
                                                          _act();
                                                      }
                                                      // The lambda captures the cost computed before the
                                                      // dialog opened and sends it together with the
                                                      // position.
                                                      WCGGSClientListener.sendMsgByLog(
                                                                                       WCGGSWriter_018_SummonOp.make_003_ReqAkeyOpenSummon(_pos, costNum)
                                                                                       );
                                                  });
            }
        }
    }

    /// <summary>
    /// 请求开启召唤石
    /// </summary>
    /// <param name="_pos"></param>
    public void ReqOpenSummon(int _pos)
    {
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_018_SummonOp.make_004_ReqOpenSummon(_pos)
            );
    }

    /// <summary>
    /// 请求使用道具加速召唤石
    /// </summary>
    /// <param name="_pos"></param>
    /// <param name="_itemId"></param>
    public void ReqSpeedSummon(int _pos, long _itemId)
    {
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_018_SummonOp.make_006_ReqSpeedUpSummon(_pos, _itemId)
            );
    }

    /// <summary>
    /// 请求切换解锁位置
    /// </summary>
    /// <param name="_pos"></param>
    public void ReqChgUnlock(int _pos)
    {
        // Sends the target position together with the currently unlocking one. GetUnlockingPos
        // gives -1 when no slot is unlocking or the list is null.
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_018_SummonOp.make_007_ReqChgUnlock(_pos, GetUnlockingPos())
            );
    }

    /// <summary>
    /// 刷新召唤石
    /// </summary>
    public void ReqRefreshAll()
    {
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_018_SummonOp.make_008_ReqRefreshSummon()
            );
    }

    /// <summary>
    /// 返回召唤石列表
    /// </summary>
    /// <param name="_msg"></param>
    public void RetSummonList(ZALSALIO_018_001_RetSummonList _msg)
    {
        // Every slot is reset before server data is applied, so any slot the server leaves out
        // keeps its freshly constructed state.
        _init();

        List<ZALSALIO_SummonInfo> listSummonInfo = _msg.getSummonInfoList();
        ZALSALIO_SummonInfo info;
        SummonStoneStateInfo stateInfo;
        for (int iIndex = 0; iIndex < listSummonInfo.Count; iIndex++)
        {
            info = listSummonInfo[iIndex];
            if (null == info)
                continue;

            for (int iStateIndex = 0; iStateIndex < _m_stoneStateInfos.Count; iStateIndex++)
            {
                stateInfo = _m_stoneStateInfos[iStateIndex];
                // A server entry is applied only to the slot with the same Pos, and only if its
                // summon id exists in the summonInfoMap config. Entries with an unknown id or an
                // unmatched position are dropped, and the break stops at the first matching slot.
                if (
                    null != stateInfo
                    && stateInfo.Pos == info.getPos()
                    && null != WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef(info.getSummonId()))
                {
                    stateInfo.SetData(info);
                    break;
                }
            }
        }

        // Fires even when no entry matched, so listeners also see an all-default list.
        if(null != _m_acStoneLoaded)
            _m_acStoneLoaded();
    }

    /// <summary>
    /// 返回 解锁召唤石
    /// </summary>
    /// <param name="_msg"></param>
    public void RetUnlockSummon(ZALSALIO_018_002_RetUnlockSummon _msg)
    {
        // Any nonzero error code shows the shared summon_data_chg tip; no slot is changed in this
        // handler.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_data_chg"));
        }

        // Runs on success and on failure alike.
        WCGSDKAPILocalPushMono.instance.CleanAllNotification();
    }

    /// <summary>
    /// 返回一键开启召唤石
    /// </summary>
    /// <param name="_msg"></param>
    public void RetAkeyOpenSummon(ZALSALIO_018_003_RetAkeyOpenSummon _msg)
    {
        if (_msg.getErrCode() != 0)
        {
            // Same handling as the unlock reply: a tip on error, with no slot change here.
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_data_chg"));
        }

        WCGSDKAPILocalPushMono.instance.CleanAllNotification();
    }

    /// <summary>
    /// 返回开启召唤石
    /// </summary>
    /// <param name="_msg"></param>
    public void RetOpenSummon(ZALSALIO_018_004_RetOpenSummon _msg)
    {
        if (_msg.getErrCode() != 0)
        {
            // Same handling as the unlock reply: a tip on error, with no slot change here.
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_data_chg"));
        }

        WCGSDKAPILocalPushMono.instance.CleanAllNotification();
    }

    /// <summary>
    /// 返回道具加速召唤石
    /// </summary>
    /// <param name="_msg"></param>
    public void RetSpeedSummon(ZALSALIO_018_006_RetSpeedUpSummon _msg)
    {
        // Unlike the other replies, this one does not clear notifications; on success it passes
        // the used item id to AcStoneSpeed.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_data_chg"));
        }
        else
        {
            if(null != _m_acStoneSpeed)
                _m_acStoneSpeed(_msg.getSpeedUpItemId());
        }
    }

    /// <summary>
    /// 返回切换解锁位置
    /// </summary>
    /// <param name="_msg"></param>
    public void RetChgUnlockSummon(ZALSALIO_018_007_RetChgUnlockSummon _msg)
    {
        if (_msg.getErrCode() != 0)
        {
            // Same handling as the unlock reply: a tip on error, and notifications are cleared
            // either way.
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_data_chg"));
        }

        WCGSDKAPILocalPushMono.instance.CleanAllNotification();
    }

    /// <summary>
    /// 通知客户端召唤石状态变化
    /// </summary>
    /// <param name="_msg"></param>
    public void RetSummonInfo(ZALSALIO_018_005_RetSummonInfo _msg)
    {
        ZALSALIO_SummonInfo info = _msg.getSummonInfo();
        // Drops updates whose position is past the end of the list or whose slot is null;
        // otherwise the position is used directly as the list index.
        if (info.getPos() >= _m_stoneStateInfos.Count || null == _m_stoneStateInfos[info.getPos()])
            return;

        _m_stoneStateInfos[info.getPos()].SetData(info);
        // Listeners receive the updated position so they can refresh just that slot.
        if (null != _m_acStoneStateChg)
            _m_acStoneStateChg(info.getPos());
    }

    /// <summary>
    /// 获得开放召唤石的数目
    /// </summary>
    /// <returns></returns>
    public int StoneCount()
    {
        int iResult = 0;
        if (null == _m_stoneStateInfos)
            return iResult;

        SummonStoneStateInfo stateInfo;
        for (int iIndex = 0; iIndex < _m_stoneStateInfos.Count; iIndex++)
        {
            stateInfo = _m_stoneStateInfos[iIndex];
            // Counts every non-null slot in any state other than EMPTY.
            if (
                null != stateInfo
                && stateInfo.GetState() != EWCGSummonStoneState.EMPTY
                )
            {
                ++iResult;
            }
        }

        return iResult;
    }

    /// <summary>
    /// 获取当前开启的召唤石的总开启时间(秒)
    /// </summary>
    /// <returns></returns>
    public int getAllStoneOpenTime()
    {
        int iResult = 0;
        if (null == _m_stoneStateInfos)
            return iResult;

        SummonStoneStateInfo stateInfo;
        for (int iIndex = 0; iIndex < _m_stoneStateInfos.Count; iIndex++)
        {
            stateInfo = _m_stoneStateInfos[iIndex];
            if (
                null != stateInfo)
            {
                // Sums getUnlockTimeIgnoreState over every non-null slot, whatever its state. For
                // example, slots reporting 600, 0 and 1200 give 1800.
                iResult += stateInfo.getUnlockTimeIgnoreState();
            }
        }

        return iResult;
    }

    /// <summary>
    /// 获取正在解锁的召唤石位置
    /// </summary>
    /// <returns></returns>
    public int GetUnlockingPos()
    {
        if (null == _m_stoneStateInfos)
            return -1;

        for (int i = 0; i < _m_stoneStateInfos.Count; i++)
        {
            if (null == _m_stoneStateInfos[i])
                continue;

            // Returns the Pos of the first UNLOCKING slot in list order; -1 means there is none.
            if (
                _m_stoneStateInfos[i].GetState() == EWCGSummonStoneState.UNLOCKING
                )
            {
                return _m_stoneStateInfos[i].Pos;
            }
        }

        return -1;
    }

    /// <summary>
    /// 判断召唤石可开启的是否已经占满
    /// </summary>
    /// <returns></returns>
    public bool HasFull()
    {
        if (null == _m_stoneStateInfos)
            return true;

        // 判断召唤石开启是否已经达到上线
        WCGGeneralRefObj generalRef = WCGRefCoreMgr.instance.generalMap.getRef(1000);
        // The general config entry with id 1000 is checked only for presence, and the method
        // reports full when that entry is missing.
        if (null == generalRef)
            return true;

        for (int i = 0; i < _m_stoneStateInfos.Count; i++)
        {
            // Any slot in the EMPTY or UNLOCK state means there is still room, so the method
            // returns false.
            if (
               _m_stoneStateInfos[i].GetState() == EWCGSummonStoneState.EMPTY 
               || _m_stoneStateInfos[i].GetState() == EWCGSummonStoneState.UNLOCK
                )
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 开启解锁召唤石
    /// </summary>
    public void openSummon()
    {
        // Does nothing while any slot is unlocking.
        if (!isAllSummonStoneNotOnUnlockingState())//不能让解锁状态下的查看解锁状态
            return;

        for (int i = 0; i < _m_stoneStateInfos.Count; i++)
        {
            if (_m_stoneStateInfos[i] == null)
                continue;

            // Opens only the first WAIT_OPEN slot in list order, so each call sends at most one
            // request.
            if(_m_stoneStateInfos[i].GetState() == EWCGSummonStoneState.WAIT_OPEN)
            {
                ReqOpenSummon(_m_stoneStateInfos[i].Pos);
                return;
            }
        }
    }

    /// <summary>
    /// 召唤石是否存在解锁状态
    /// </summary>
    /// <returns></returns>
    public bool isAllSummonStoneNotOnUnlockingState()
    {
        // True for a null list or when no slot is UNLOCKING; false as soon as one UNLOCKING slot
        // is found.
        bool b = true;
        if (null == _m_stoneStateInfos)
            return b;

        for (int i = 0; i < _m_stoneStateInfos.Count; i++)
        {
            if (_m_stoneStateInfos[i] == null)
                continue;

            if (_m_stoneStateInfos[i].GetState() == EWCGSummonStoneState.UNLOCKING)
            {
                return false;
            }
        }
        return b;
    }

    /// <summary>
    /// 获取召唤石信息通过召唤石Id
    /// </summary>
    /// <param name="_summonId"></param>
    /// <returns></returns>
    public SummonStoneStateInfo getSummonStoneStateInfo(long _summonId)
    {
        // An id of 0 is never searched for and returns null.
        if (_summonId == 0)
            return null;

        for(int i = 0;i < _m_stoneStateInfos.Count;++i)
        {
            SummonStoneStateInfo stateInfo = _m_stoneStateInfos[i];
            if (stateInfo == null)
                continue;
            
            if (stateInfo.SummonStoneId == _summonId)
            {
                return stateInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取召唤石信息通过 _index
    /// </summary>
    /// <param name="_index"></param>
    /// <returns></returns>
    public SummonStoneStateInfo getSummonStoneStateInfoByIndex(int _index)
    {
        if (_index < 0)
            return null;

        // Looks up by list index, unlike getSummonStoneStateInfoByPos, which compares each slot's
        // Pos.
        if (_m_stoneStateInfos.Count > _index && _m_stoneStateInfos[_index] != null)
        {
            return _m_stoneStateInfos[_index];
        }
        return null;
    }

    public SummonStoneStateInfo getSummonStoneStateInfoByPos(int _pos)
    {
        if (null == _m_stoneStateInfos)
            return null;

        for (int i = 0; i < _m_stoneStateInfos.Count; i++)
        {
            SummonStoneStateInfo stateInfo = _m_stoneStateInfos[i];
            if (null == stateInfo)
                continue;

            // Linear search that returns the first slot with the given Pos, or null.
            if (stateInfo.Pos == _pos)
            {
                return stateInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 获得本地时间通知数据：按召唤石状态为开启状态
    /// </summary>
    public void FillPushDataByWaitOpen(WCGLocalPushObj _pushObj)
    {
        if (null == _m_stoneStateInfos)
            return;

        // Ends as 0 if any slot is WAIT_OPEN. Otherwise it ends as the smallest non-negative
        // remaining unlock time among UNLOCKING slots, or stays -1 when there is none.
        long lMaxRemainUnlockingCD = -1;
        long lCheckCD = -1;
        for (int i = 0; i < _m_stoneStateInfos.Count; i++)
        {
            SummonStoneStateInfo itemState = _m_stoneStateInfos[i];
            if (null == itemState)
                continue;

            // A WAIT_OPEN slot overrides any time already collected, because the value is set to 0
            // and the loop stops.
            if (itemState.GetState() == EWCGSummonStoneState.WAIT_OPEN)
            {
                lMaxRemainUnlockingCD = 0;
                break;
            }
            else if (itemState.GetState() == EWCGSummonStoneState.UNLOCKING)
            {
                // Negative remaining times are skipped. For example, UNLOCKING slots with 300 and
                // 120 give 120, and a WAIT_OPEN slot anywhere in the list gives 0.
                lCheckCD = itemState.GetRemainUnlockingCD();
                if (lCheckCD < 0)
                    continue;

                if (lMaxRemainUnlockingCD == -1)
                {
                    lMaxRemainUnlockingCD = lCheckCD;
                }
                else if (lCheckCD < lMaxRemainUnlockingCD)
                {
                    lMaxRemainUnlockingCD = lCheckCD;
                }
            }
        }

        // Passes -1, 0 or a positive time in whatever unit GetRemainUnlockingCD returns.
        _pushObj.SetPushTime(lMaxRemainUnlockingCD);
    }

    /// <summary>
    /// 获得本地时间通知数据：按召唤石状态为解锁状态
    /// </summary>
    public void FillPushDataByWaitUnlock(WCGLocalPushObj _pushObj)
    {
        if (null == _m_stoneStateInfos)
            return ;

        // The result is -1 if any slot is WAIT_OPEN or UNLOCKING. Otherwise it is 1 if any slot is
        // WAIT_UNLOCK or PAUSE, and -1 if neither. For example, PAUSE then EMPTY gives 1, while
        // WAIT_UNLOCK then UNLOCKING gives -1 because the later slot resets the value and breaks.
        int iCDTime = -1;
        for (int i = 0; i < _m_stoneStateInfos.Count; i++)
        {
            SummonStoneStateInfo itemState = _m_stoneStateInfos[i];
            if (null == itemState)
                continue;

            if (
                itemState.GetState() == EWCGSummonStoneState.WAIT_OPEN
                || itemState.GetState() == EWCGSummonStoneState.UNLOCKING
                )
            {
                iCDTime = -1;
                break;
            }
            else if (
                itemState.GetState() == EWCGSummonStoneState.WAIT_UNLOCK
                || itemState.GetState() == EWCGSummonStoneState.PAUSE
                )
            {
                iCDTime = 1;
            }
        }

        _pushObj.SetPushTime(iCDTime);
    }
}
