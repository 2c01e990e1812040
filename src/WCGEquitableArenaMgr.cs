/*
 * Singleton that keeps one arena info per entry of the arena reference table and sends the arena
 * requests to the server. reqEquitableArenaInfo fills the list from the reference table on first
 * use, then asks for all arena states. A full reply goes through realInitMgrInfo and a
 * single-arena reply through refreshEAInfoWithType, which also records what changed and broadcasts
 * a refresh message. Arenas are found by type with a linear search, and the manager also tracks a
 * current arena that follows the arenas' IsStart flags. Replies arriving before the list is filled
 * find no entries and are dropped.
 */
using Common;
using System.Collections.Generic;
using UnityEngine;
using ZALSALIO;

public class WCGEquitableArenaMgr  : WCGSingleton<WCGEquitableArenaMgr>
{   

	//===========================data===================================
	
    private List<WCGEquitableArenaInfo> _m_lEquitableArenaInfoList;   //数据

    
    /// <summary>
    /// Points at a started arena. realInitMgrInfo keeps the last started arena in list order;
    /// refreshEAInfoWithType adopts or clears it; reset nulls it.
    /// </summary>
    private WCGEquitableArenaInfo _m_dCurEquitableArenaInfo;    //当前选中竞技场

    public WCGEquitableArenaMgr()
    {
        _m_lEquitableArenaInfoList = new List<WCGEquitableArenaInfo>();
    }

    //===========================获得属性===================================
    public List<WCGEquitableArenaInfo> EquitableArenaInfoList { get { return _m_lEquitableArenaInfoList; } }


    //===========================接口功能===================================
    public WCGEquitableArenaInfo CurEquitableArenaInfo { get { return _m_dCurEquitableArenaInfo; } }


    //======================================功能函数=====================================

    public bool isFreeWithType(EWCGEquitableArenaType _eaType) 
    {
        if (_m_lEquitableArenaInfoList == null) return false;

        WCGEquitableArenaInfo _lAEQA = getCorrectEAInfo(_eaType);
        if (_lAEQA == null) return false;

        // An unknown arena type counts as not free; otherwise free means at least one free
        // challenge remains.
        return _lAEQA.FreeTimes > 0;
    }
    public bool isRewardNotGet() 
    {
        // True when any arena is started, its balance box has not been picked up, and either
        // counter has reached its target exactly, the same test as IsChanllengeCompelete.
        if (_m_lEquitableArenaInfoList == null || _m_lEquitableArenaInfoList.Count == 0) return false;

        WCGEquitableArenaInfo _lAEQA;
        for (int i = 0; i < _m_lEquitableArenaInfoList.Count; ++i)
        {
            _lAEQA = _m_lEquitableArenaInfoList[i];
            if (_lAEQA == null) continue;
            //正在开启
            if (_lAEQA.IsStart && !_lAEQA.HasGotBalanceBox)
            {
                if (_lAEQA.TargetLoseNum == _lAEQA.CurLoseNum || _lAEQA.TargetWinNum == _lAEQA.CurWinNum  ) 
                {
                    return true;
                }
            }
        }

        return false;
    }


    //=================================network操作=================================================
    //请求竞技场信息
    public void reqEquitableArenaInfo()
    {
        // The list must exist before the query goes out, otherwise the reply handlers find no
        // arena to update.
        _preinit();

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_015_EquitableArena.make_001_ReqQueryEquitableArenaInfo());

    }

    public void realInitMgrInfo(List<Common_EquitableArenaInfo> _infoList) 
    {
        if (_infoList == null) return;
        Common_EquitableArenaInfo _lAEQAInfo;
        WCGEquitableArenaInfo _lAEQA;
        for(int i = 0; i < _infoList.Count; ++i)
        {
            _lAEQAInfo = _infoList[i];
            if (_lAEQAInfo == null) continue;

            // The wire value is cast to the arena enum; types with no local entry are skipped.
            _lAEQA = getCorrectEAInfo((EWCGEquitableArenaType)_lAEQAInfo.getArenatype());
            if (_lAEQA == null) continue;
            // Called without _check, so a full refresh never sets the arenas' show type.
            _lAEQA.realInit(_lAEQAInfo.getVictory(), _lAEQAInfo.getFailed(), _lAEQAInfo.getFreeTimes(), _lAEQAInfo.getIsChallenge(),
                            _lAEQAInfo.getRemainSec(), _lAEQAInfo.getHasGotBalanceBox());

            // Only adopts started arenas; if none is started the previous current arena stays.
            if (_lAEQA.IsStart) _m_dCurEquitableArenaInfo = _lAEQA;
        }
    }

    //领取通关/成功通关的战后箱子
    public void reqGetReward(EWCGEquitableArenaType _type) 
    {
        WCGEquitableArenaInfo _lAEQA = getCorrectEAInfo(_type);
        // Sends the pick-up request only for a known arena that is started and complete.
        if (_lAEQA == null || !_lAEQA.IsChanllengeCompelete || !_lAEQA.IsStart) return;

        WCGGSClientListener.sendMsgByLog( WCGGSWriter_015_EquitableArena.make_003_ReqPickUpEquitableArenaBalanceBox((int)_type));

    }

    //挑战新竞技场
    public void reqChanllenge(EWCGEquitableArenaType _type) 
    {
        // No local checks; the server decides whether joining is allowed.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_015_EquitableArena.make_005_ReqJoinEquitableArenaMatch((int)_type));

    }

    //刷新对应竞技场信息
    public void reqRefreshArenaOfType(EWCGEquitableArenaType _type) 
    {
        // Queries one arena; the reply is expected to come back through refreshEAInfoWithType.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_015_EquitableArena.make_010_ReqQueryEquitableArenaInfoOfType((int)_type));

    }


    //新开竞技场
    public void reqOpenEquitableArena(EWCGEquitableArenaType _type) 
    {
        WCGEquitableArenaInfo _lAEQA = getCorrectEAInfo(_type);
        // An unknown type and an already started arena both show the same centre tip and send
        // nothing.
        if (_lAEQA == null || _lAEQA.IsStart) 
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*equitable_already_start"));
            return;
        }
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_015_EquitableArena.make_004_ReqOpenNewEquitableArena((int)_type));

    }


    //==========================network解析==========================================================
    public WCGEquitableArenaInfo getCorrectEAInfo(EWCGEquitableArenaType _eaType) 
    {
        // The first entry with a matching type wins, so duplicate types in the reference table
        // hide later ones.
        if (_m_lEquitableArenaInfoList == null) return null;

        WCGEquitableArenaInfo _lAEQAInfo;
        for (int i = 0; i < _m_lEquitableArenaInfoList.Count; ++i)
        {
            _lAEQAInfo = _m_lEquitableArenaInfoList[i];
            if (_lAEQAInfo == null) continue;
            if (_lAEQAInfo.EquitableArenaType == _eaType) return _lAEQAInfo;
        }
        return null;
    }

    public void refreshEAInfoWithType(Common_EquitableArenaInfo _info) 
    {
        if (_info == null) return;
        WCGEquitableArenaInfo _lAEQA = getCorrectEAInfo((EWCGEquitableArenaType)_info.getArenatype());
        if (_lAEQA != null)
        {  
            // _check is true here, so InitShowType records whether this refresh changed the win or
            // loss count.
            _lAEQA.realInit(_info.getVictory(), _info.getFailed(), _info.getFreeTimes(), _info.getIsChallenge(),
                            _info.getRemainSec(), _info.getHasGotBalanceBox(), true);
            // Listeners receive the updated arena as the single message argument.
            WinMsg.SendMsg(WinMsgType.EQUITABLE_INFO_REFRESH, new object[] { _lAEQA });

            // Adopts this arena when none is current and it has started; clears the current arena
            // when this is that arena and it has stopped. Another arena starting while one is
            // current leaves the current one unchanged.
            if (_m_dCurEquitableArenaInfo == null && _lAEQA.IsStart) _m_dCurEquitableArenaInfo = _lAEQA;
            else if (_m_dCurEquitableArenaInfo != null && _lAEQA.EquitableArenaType == _m_dCurEquitableArenaInfo.EquitableArenaType && !_lAEQA.IsStart) _m_dCurEquitableArenaInfo = null;
        }
    }


    //==================================功能辅助(数据前先初始化)======================================
    private void _preinit()
    {
        // Fills the list only while it is empty, so repeated requests do not duplicate entries; a
        // null reference list leaves it empty.
        if(_m_lEquitableArenaInfoList.Count == 0 && WCGSingleton<WCGRefCoreMgr>.instance.equitableArenaMap.refList != null) 
        {
            for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.equitableArenaMap.refList.Count; ++i )
            {
                _m_lEquitableArenaInfoList.Add(new WCGEquitableArenaInfo(WCGSingleton<WCGRefCoreMgr>.instance.equitableArenaMap.refList[i]));
            }
        }
    }

    //重置数据
    public void reset() {
        // Keeps the arena entries and their config; only progress and the current selection are
        // cleared.
        WCGEquitableArenaInfo _lAEQA;
        for (int i = 0; i < _m_lEquitableArenaInfoList.Count; ++i)
        {
            _lAEQA = _m_lEquitableArenaInfoList[i];
            if (_lAEQA == null) continue;
            _lAEQA.reset();
        }
        _m_dCurEquitableArenaInfo = null;
    }
}
