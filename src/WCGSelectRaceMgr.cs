/*
 * Remembers which race the player last asked to select and forwards the server's item grant for it
 * to a single UI callback. reqSelectRace stores the id before sending, so onRetGainItemList can
 * report that id together with the items. clear resets the id and removes the callback.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Common;

/// <summary>
/// 选择种族的管理类
/// </summary>
public class WCGSelectRaceMgr : WCGSingleton<WCGSelectRaceMgr>
{
    /// <summary>
    /// 选择的种族id
    /// </summary>
    private long _m_lSelectRaceId;

    /// <summary>
    /// 显示选择种族返回的物品列表
    /// </summary>
    public Action<long, List<Common.ZALSALIO_UniformItemChg>> onShowSelectRaceReward;

    public WCGSelectRaceMgr()
    {}

    /// <summary>
    /// 选择的种族id
    /// </summary>
    public long selectRaceId { get { return _m_lSelectRaceId; } }

    #region 数据初始化

    public void clear()
    {
        _m_lSelectRaceId = 0;
        onShowSelectRaceReward = null; 
    }

    #endregion

    #region 数据处理方法

    /// <summary>
    /// 选择种族之后返回的物品信息
    /// </summary>
    public void onRetGainItemList(List<Common.ZALSALIO_UniformItemChg> _itemList)
    {
        // A null list is ignored, but an empty list is still forwarded.
        if (_itemList == null)
        {
            return;
        }
        if (onShowSelectRaceReward != null)
        {
            onShowSelectRaceReward(_m_lSelectRaceId, _itemList);
        }
    }
    #endregion

    #region 功能接口
    /// <summary>
    /// 请求选择种族
    /// </summary>
    public void reqSelectRace(long _raceId)
    {
        // The id is stored before the request goes out, so it is already set when the reply's
        // items are reported.
        _m_lSelectRaceId = _raceId;
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_037_ReqSelectRace(_raceId));
    }
    #endregion
}
