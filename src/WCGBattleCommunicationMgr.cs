/*
 * Holds client-side state for in-battle quick messages and face emotes: a fixed-size list of
 * selected quick-message slots and one shared send cooldown. init must run first: it sizes the
 * slot list from the general config and converts the cooldown from milliseconds to whole seconds.
 * onUpdateQuickMessageList later fills the slots from an id list and broadcasts a window message.
 * Sending a quick message or a face checks and then restarts the same cooldown timestamp, measured
 * against Time.realtimeSinceStartup, before writing a battle-op packet. Requests to fetch or
 * change the selection are sent as chat-op packets.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

/// <summary>
/// 战斗中沟通数据管理类
/// 主要包含快捷交流、自定义交流等功能
/// </summary>
public class WCGBattleCommunicationMgr : WCGSingleton<WCGBattleCommunicationMgr>
{
    /// <summary>
    /// 快捷沟通信息列表
    /// </summary>
    private List<WCGQuickMessageRefObj> _m_lQuickMessageList;

    /// <summary>
    /// 沟通CD
    /// </summary>
    private int _m_iCommunicationCD;

    /// <summary>
    /// 完成沟通CD的时间
    /// </summary>
    private float _m_fDoneChatCDTime;

    /// <summary>
    /// 获得某一类型的快捷沟通的临时变量
    /// </summary>
    private List<WCGQuickMessageRefObj> tempQuickMessageList;

    public WCGBattleCommunicationMgr()
    {
        // Both lists are created once here and reused for the whole lifetime of the singleton.
        _m_lQuickMessageList = new List<WCGQuickMessageRefObj>();
        tempQuickMessageList = new List<WCGQuickMessageRefObj>();
    }

    /// <summary>
    /// 快捷沟通信息列表
    /// </summary>
    public List<WCGQuickMessageRefObj> quickMessageList
    {
        get { return _m_lQuickMessageList; }
    }

    #region 初始化接口

    /// <summary>
    /// 初始化      -- 多控制器切换使用的数据信息
    /// </summary>
    public void init()
    {
        _m_lQuickMessageList.Clear();

        // Every slot starts as null so that onUpdateQuickMessageList can assign by index. The slot
        // count comes from quick_message_max_count.
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.general.quick_message_max_count; ++i)
        {
            _m_lQuickMessageList.Add(null);
        }

        // Integer division truncates: 2500 ms gives a 2-second cooldown, and anything under 1000
        // ms gives 0.
        _m_iCommunicationCD = WCGSingleton<WCGRefCoreMgr>.instance.general.battle_communication_cd_ms / 1000;
    }

    /// <summary>
    /// 清理缓存
    /// </summary>
    public void clear()
    {
        // After clear the list has zero slots, so onUpdateQuickMessageList assigns nothing until
        // init runs again.
        _m_lQuickMessageList.Clear();
    }

    /// <summary>
    /// 更新快捷沟通配置信息
    /// </summary>
    public void onUpdateQuickMessageList(List<long> _idList)
    {
        if (_idList == null)
        {
            return;
        }

        for (int i = 0; i < _m_lQuickMessageList.Count; ++i)
        {
            // Ids beyond the slot count are dropped; slots past the end of _idList are emptied.
            _m_lQuickMessageList[i] = i < _idList.Count ? WCGSingleton<WCGRefCoreMgr>.instance.quickMessageMap.getRef(_idList[i]) : null;
        }
        // The change message is sent on every non-null call, even when no slot actually changed.
        WinMsg.SendMsg(WinMsgType.SELECTED_QUICK_MESSAGE_CHANGE);
    }

    /// <summary>
    /// 恢复战斗交流选择信息到默认
    /// </summary>
    public void resetSelected()
    {
        // Collects the ids of entries flagged is_default, in allMessageList order, and stops at
        // the slot capacity. It then sends them as a change request. The local slots are not
        // touched here.
        WCGQuickMessageRefObj _refObj = null;

        List<long> _idList = new List<long>();

        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.allMessageList.Count; ++i)
        {
            _refObj = WCGSingleton<WCGRefCoreMgr>.instance.allMessageList[i];
            if (_refObj == null || !_refObj.is_default)
            {
                continue;
            }
            _idList.Add(_refObj.id);

            if (_idList.Count >= WCGSingleton<WCGRefCoreMgr>.instance.general.quick_message_max_count)
            {
                break;
            }
        }
        reqChangeBattleQuickMessageList(_idList);
    }
    #endregion

    #region 数据查询
    /// <summary>
    /// 能否发送交流信息
    /// </summary>
    public bool isCanSendCommunication()
    {
        // _m_fDoneChatCDTime starts at 0, so sending is allowed before the first send.
        return _m_fDoneChatCDTime <= Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 沟通CD进度
    /// </summary>
    public float communicationCDProgress
    {
        get
        {
            // Example: with a 3-second cooldown and 1.5 s left, the result is 1 - 1.5/3 = 0.5.
            // Once the cooldown has passed, _subTime is negative and the result is above 1. With a
            // zero cooldown the result is 1.
            float _subTime = _m_fDoneChatCDTime - Time.realtimeSinceStartup;
            if (_m_iCommunicationCD > 0)
            {
                return 1.0f - _subTime / _m_iCommunicationCD;
            }
            return 1.0f;
        }
    }

    /// <summary>
    /// 获得某种类型的快捷交流信息
    /// </summary>
    public List<WCGQuickMessageRefObj> getQuickMessageRefList(EWCGQuickMessageType _type)
    {
        // Returns the shared temp list, which the next call clears and refills. A caller must copy
        // it to keep the results across calls.
        tempQuickMessageList.Clear();

        WCGQuickMessageRefObj _refObj = null;
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.allMessageList.Count; ++i)
        {
            _refObj = WCGSingleton<WCGRefCoreMgr>.instance.allMessageList[i];
            if (_refObj == null || _refObj.message_type != _type)
            {
                continue;
            }
            tempQuickMessageList.Add(_refObj);
        }

        return tempQuickMessageList;
    }
    #endregion

    #region 请求功能函数
    /// <summary>
    /// 发送战斗快捷短语
    /// </summary>
    /// <param name="_quickMessageId">短语Id</param>
    public bool doSendQuickMessage(long _quickMessageId)
    {
        // A true return only means the cooldown allowed the send. The cooldown restarts before the
        // packet is written.
        if (_m_fDoneChatCDTime > Time.realtimeSinceStartup)
        {
            return false;
        }

        _m_fDoneChatCDTime = Time.realtimeSinceStartup + _m_iCommunicationCD;

        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_010_BattleOp.make_010_039_SendBattleQuickMessage(
            _AWCGGStageBattle.instance.BattleMgr.GetOperationSerialize(),
            _quickMessageId
            )
        );

        return true;
    }

    public bool doSendRaceFace(long _faceId)
    {
        // When face reception is disabled, the player is shown a notice and no cooldown is used
        // up.
        if (WCGGameSetting.instance.disableFaceReceived)
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel_disable_face_received"));
            return false;
        }

        // Faces and quick messages share one cooldown timestamp, so sending either one blocks
        // both.
        if (_m_fDoneChatCDTime > Time.realtimeSinceStartup)
        {
            return false;
        }

        _m_fDoneChatCDTime = Time.realtimeSinceStartup + _m_iCommunicationCD;

        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_010_BattleOp.make_010_035_SendFace(
            _AWCGGStageBattle.instance.BattleMgr.GetOperationSerialize(),
            _faceId
            )
        );
        return true;
    }
    #endregion

    #region 请求接口

    /// <summary>
    /// 请求战斗中快捷短语信息配置
    /// </summary>
    public void reqBattleQuickMessageList()
    {
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_013_ChatOp.make_020_ReqBattleQuickMessageInfo()
        );
    }

    /// <summary>
    /// 请求改变战斗中的表情
    /// </summary>
    /// <param name="_idList">id组</param>
    public void reqChangeBattleQuickMessageList(List<long> _idList)
    { 
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_013_ChatOp.make_021_ReqChangeBattleQuickMessageInfo(_idList)
        );
    }
    #endregion
}
