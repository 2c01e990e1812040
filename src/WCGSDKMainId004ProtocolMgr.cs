/*
 * Sends AD events for main id 4 to the native SDK, and sends game events to a PC SDK manager as
 * well. Each request is built by a protocol class's makeData and sent through
 * WCGSDKAccessMgr.connectUnityToSDK with the main id, the sub id and a response object, or with
 * null in place of the response object. The constructor subscribes two broadcast handlers, which
 * decide when to report guide completion and match milestones and unregister themselves once their
 * condition is reached. matchTotal is the only state kept between calls; it remembers the last
 * milestone match count so that each milestone is reported once until clearAll resets it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGSDKMainId004ProtocolMgr : WCGSingleton<WCGSDKMainId004ProtocolMgr>
{
    /// <summary>
    /// Holds the last match total for which a milestone AD event was sent; 0 means none has been
    /// sent yet, and clearAll returns it to 0.
    /// </summary>
    private long matchTotal = 0;
    public WCGSDKMainId004ProtocolMgr()
    {
        // Both handlers are hooked up as soon as the singleton is created, so they react to
        // broadcasts before any other method of this class is called.
        WinMsg.RegisterMsg(WinMsgType.SET_TUTORIAL_DONE, new BroadcastCallBack(_onSetTutorialDone));
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, new BroadcastCallBack(this._onPlayerInfoChg));
    }

    public void clearAll()
    {
        matchTotal = 0;
    }

    #region AD模块
    /// <summary>
    /// Does nothing unless the PHP AD switch in WCGPHPConfigMgr is on. Otherwise it sends the event
    /// twice with the same arguments: first as the PHP request (main id 4, sub id 7), then as the
    /// SDK request (sub id 6).
    /// </summary>
    public void processAD(string _uid, EWCGMivitoPHPEventIndex _eventIndex, string _extraInfo = "", bool _isCallBack = true, bool _isStartAD = false)
    {
        if (!WCGSingleton<WCGPHPConfigMgr>.instance.getIsOpenPHPAD())
        {
            return;
        }

        _reqADMivitoPHP(_uid, _eventIndex, _extraInfo, _isCallBack, _isStartAD);
        _reqADMivitoSDK(_uid, _eventIndex, _extraInfo, _isCallBack, _isStartAD);
    }

    /// <summary>
    /// Needs both the general PHP AD switch and the per-version switch. Unlike processAD, it sends
    /// only the PHP request (4/7) and not the SDK one.
    /// </summary>
    public void processADForClientVersion(string _uid, EWCGMivitoPHPEventIndex _eventIndex, string _extraInfo = "", bool _isCallBack = true, bool _isStartAD = false)
    {
        if (!WCGSingleton<WCGPHPConfigMgr>.instance.getIsOpenPHPAD()  || !WCGSingleton<WCGPHPConfigMgr>.instance.getIsOpenPHPADByVersion())
        {
            return;
        }

        _reqADMivitoPHP(_uid, _eventIndex, _extraInfo, _isCallBack, _isStartAD);
    }

    private void _reqADMivitoSDK(string _uid, EWCGMivitoPHPEventIndex _eventIndex, string _extraInfo = "", bool _isCallBack = true, bool _isStartAD = false)
    {
        // The enum is sent as its int value. A null result from makeData skips sending entirely.
        WCGGC2SDK_004_006_ReqADMivitoSDK protocolData = WCGGC2SDK_004_006_ReqADMivitoSDK.makeData(_uid, ((int)_eventIndex), _extraInfo, _isStartAD);
        if (protocolData != null)
        {
            // When _isCallBack is false, null is passed instead of a response object.
            if (_isCallBack)
            {
                WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(4, 6, new WCGSDK2GC_004_006_RetADMivitoSDK(), protocolData);
            }
            else
            {
                WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(4, 6, null, protocolData);
            }
        }
    }

    public void retADMivitoSDK(bool _suc)
    {

    }

    private void _reqADMivitoPHP(string _uid, EWCGMivitoPHPEventIndex _eventIndex, string _extraInfo = "", bool _isCallBack = true, bool _isStartAD = false)
    {
        // Follows the same pattern as _reqADMivitoSDK, but uses the PHP request type and sub id 7.
        WCGGC2SDK_004_007_ReqADMivitoPHP protocolData = WCGGC2SDK_004_007_ReqADMivitoPHP.makeData(_uid, ((int)_eventIndex), _extraInfo, _isStartAD);
        if (protocolData != null)
        {
            if (_isCallBack)
            {
                WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(4, 7, new WCGSDK2GC_004_007_RetADMivitoPHP(), protocolData);
            }
            else
            {
                WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(4, 7, null, protocolData);
            }
        }
    }

    public void retADMivitoPHP(bool _suc)
    {

    }
    #endregion

    #region ADSDK绑定邮箱
    public void reqADBindEmail(string _email)
    {
        // The request is sent only when makeData returns one; the email is not checked here.
        WCGGC2SDK_004_008_ReqADBindEmail protocolData = WCGGC2SDK_004_008_ReqADBindEmail.makeData(_email);
        if (protocolData != null)
        {
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(4, 8, new WCGSDK2GC_004_008_RetADBindEmail(), protocolData);
        }
    }

    public void retADBindEmail(bool _suc)
    {

    }
    #endregion

    #region AD游戏事件
    /// <summary>
    /// Builds a snapshot of the current player from several singletons and sends it with the event
    /// and the optional level, product and money fields. The same values go out twice: to the
    /// mobile SDK as message 4/5, and to WCGPCSDKAccessMgr.gameEvent.
    /// </summary>
    public void reqADGameEvent(EWCGGameEventIndex _gameEventIndex, long _achievedLevel = 0, string _sdkProductId = "", string _rmbMoney = "", string _usMoney = "", string _extInfo = "")
    {
        string roleId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        string serverId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        string serverName = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        string userId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        string roleName = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName;
        string roleLv = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL].ToString();
        // This placeholder text is kept when the player has no guild.
        string roleGuild = "无";
        if (WCGSingleton<WCGGuildMgr>.instance.HasGuild())
        {
            roleGuild = WCGSingleton<WCGGuildMgr>.instance.guild.name;
        }
        // Always sent as the fixed text "0".
        string rolePowerFighting = "0";
        // The gem balance fills the moneyBale field and the silver balance fills the moneyBalance
        // field, both as decimal strings.
        string moneyBale = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM).ToString();
        string moneyBalance = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER).ToString();
        string p_createTime = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.CREATE_TIME].ToString();

        WCGGC2SDK_004_005_ReqADGameEvent protocolData = WCGGC2SDK_004_005_ReqADGameEvent.makeData(_gameEventIndex, roleId, serverId, serverName,
	    userId, roleName, roleLv, roleGuild, rolePowerFighting, moneyBale, moneyBalance, p_createTime, _achievedLevel, _sdkProductId,
        _rmbMoney, _usMoney, _extInfo);
        if (protocolData != null)
        {
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(4, 5, new WCGSDK2GC_004_005_RetADGameEvent(), protocolData);
        }

        // Built and passed to the PC SDK manager even when makeData above returned null, so this
        // path does not depend on the mobile request.
        WCGPCGameDataObjectByADData info = new WCGPCGameDataObjectByADData(_gameEventIndex, roleId, serverId, serverName,
            userId, roleName, roleLv, roleGuild, rolePowerFighting, moneyBale, moneyBalance, p_createTime, _achievedLevel, _sdkProductId, _rmbMoney, _usMoney, _extInfo);
        WCGSingleton<WCGPCSDKAccessMgr>.instance.gameEvent(info);
    }

    public void retADGameEvent(bool _suc)
    {

    }
    #endregion

    #region 对外供处理的接口
    /// <summary>
    /// 设置了教学完成，基于OnSetTutorialDone的消息，表示一个新手指引的完成状态
    /// 监听设置指引标示
    /// </summary>
    /// <param name="_objs"></param>
    private void _onSetTutorialDone(params object[] _objs)
    {
        // Expects the first broadcast argument to be the list of finished tutorial ids; a null
        // list is ignored.
        List<long> doneTutorial = (List<long>)_objs[0];
        if (doneTutorial == null)
        {
            return;
        }

        // Reporting happens only when the list contains 60. It sends the GUIDE_FINISH AD event and
        // the completed-tutorial game event, then unregisters this handler.
        if (doneTutorial.Contains(60L))
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(),
             EWCGMivitoPHPEventIndex.GUIDE_FINISH, string.Empty, true, false);

            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.reqADGameEvent(EWCGGameEventIndex.GE_COMPLETEDTUTORIAL);
            WinMsg.UnregisterMsg(WinMsgType.SET_TUTORIAL_DONE, new BroadcastCallBack(_onSetTutorialDone));
        }
    }

    private void _onPlayerInfoChg(params object[] _objs)
    {
        // Broadcasts with no arguments are ignored.
        if (_objs == null || _objs.Length < 1)
        {
            return;
        }
        // A non-WCGPlayerInfo argument makes info null and the indexer below throws.
        WCGPlayerInfo info = _objs[0] as WCGPlayerInfo;
        long totalVictory = info[EWCGPlayerParam.TOTALVICTORY];
        long totalDogFall = info[EWCGPlayerParam.TOTALDOGFALL];
        long totalFail = info[EWCGPlayerParam.TOTALFAIL];
        // The match count is the sum of the three totals; for example, TOTALVICTORY 2,
        // TOTALDOGFALL 0 and TOTALFAIL 1 give 3.
        long total = totalVictory + totalDogFall + totalFail;

        // The second milestone is one more than the number of first_battle_dungeonid entries, so 3
        // entries give 4. Without that list it stays at 3.
        int battleMax = 3;
        if (WCGSingleton<WCGRefCoreMgr>.instance.general.first_battle_dungeonid != null)
        {
            battleMax = WCGSingleton<WCGRefCoreMgr>.instance.general.first_battle_dungeonid.Count + 1;
        }
        // This game event is sent on every parameter change that gets this far, before the
        // milestone checks, with the match total as the achieved level.
        reqADGameEvent(EWCGGameEventIndex.GE_ACHIEVEDLEVEL, total);
        // matchTotal stops repeats: a second change while total is still 1 finds matchTotal
        // already at 1 and sends no milestone.
        if (total == 1 && matchTotal != total)
        {
            matchTotal = total;
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(), EWCGMivitoPHPEventIndex.Frist_Match, string.Empty, true, false);
        }
        else if (total == battleMax && matchTotal != total)
        {
            matchTotal = total;
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(), EWCGMivitoPHPEventIndex.Four_Match, string.Empty, true, false);
        }
        else if (total > 4)
        {
            // Once the total passes 4, the handler unregisters itself, so no further level events
            // or milestones come from it.
            WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, new BroadcastCallBack(this._onPlayerInfoChg));
        }
    }
    #endregion
}
