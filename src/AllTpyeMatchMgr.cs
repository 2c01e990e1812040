/*
 * Keeps a cached open state for each matching type. reqMatchOpenState sends the request to the
 * server. retMatchOpenState replaces the whole cache from the server's item list.
 * getOpenStateInfoWithType looks up one entry by type.
 */
using System.Collections.Generic;
using Common;
using LitJson;
using UnityEngine; 

/// <summary>
/// Read-only snapshot of one matching type's open flag and the server's time until its next state
/// change.
/// </summary>
public class WCGMatchOpenStateInfo
{
    EWCGMatchingType _m_eMatchingTpye;
    long _m_lCountDownTime;
    bool _m_bIsOpen;
    public WCGMatchOpenStateInfo(EWCGMatchingType _matchType, long _countDownTime, bool _isOpen)
    {
        _m_eMatchingTpye = _matchType;
        _m_lCountDownTime = _countDownTime;
        _m_bIsOpen = _isOpen;
    }

    public EWCGMatchingType MatchType { get { return _m_eMatchingTpye; } }
    public long CountDownTime { get { return _m_lCountDownTime; } }
    public bool IsOpen { get { return _m_bIsOpen; } }
}
public class WCGAllTpyeMatchBaseInfoMgr : WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>
{
    List<WCGMatchOpenStateInfo> _m_lMatchOpenStateInfoList = new List<WCGMatchOpenStateInfo>();

    /// <summary>
    /// Scans in order and returns the first entry of the given type, or null when none matches; if
    /// the reply repeats a type, later entries of that type are never returned.
    /// </summary>
    public WCGMatchOpenStateInfo getOpenStateInfoWithType(EWCGMatchingType _type)
    {
        if (_m_lMatchOpenStateInfoList == null)
            return null;
        WCGMatchOpenStateInfo tmpInfo = null;
        for (int i = 0; i < _m_lMatchOpenStateInfoList.Count; ++i)
        {
            tmpInfo = _m_lMatchOpenStateInfoList[i];
            if (tmpInfo == null)
                continue;
            if(tmpInfo.MatchType == _type)
				return tmpInfo;
        }
        return null;
    }
    public void reqMatchOpenState()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_001_BasicOp.macke_011_ReqMatchOpenState());
    }
    public void retMatchOpenState(List<ZALSALIO.p001_NormalOp.ZALSALIO_001_011_RetQualifyingOpenStateItem> _infoList)
    {
        if (_m_lMatchOpenStateInfoList == null || _infoList == null)
            return;
        // Clearing first makes the cache hold only the latest reply. A null list leaves the old
        // cache as it was, while an empty list empties it.
        _m_lMatchOpenStateInfoList.Clear();
        ZALSALIO.p001_NormalOp.ZALSALIO_001_011_RetQualifyingOpenStateItem tmp = null;
        for (int i = 0; i < _infoList.Count; i++)
        {
            tmp = _infoList[i];
            if (tmp == null)
                continue;
            _m_lMatchOpenStateInfoList.Add(
                new WCGMatchOpenStateInfo((EWCGMatchingType)tmp.getQualifyingType(), tmp.getTime2NextState(), tmp.getIsOpen()));
        }
    }
}
