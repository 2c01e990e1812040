/*
 * Holds the local player's data on top of PlayerBaseInfo: the parameter dictionary
 * _m_dPlayerParam, objects derived from some of its entries, owned head icons, voice switches, two
 * cooldown deadlines and the player and team state machines. setData fills everything from the
 * server's player-info message, and updatePlayerParam applies single parameter changes afterwards.
 * Both routes pass through _checkUpdate, which keeps the head, grades and icon background refs and
 * the ladder ban deadline in step with their parameters. Server user states are mapped to client
 * states and turned into new state objects through resetUserState and resetUserTeamState.
 */
using GarvaFen;
using Common;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WCGPlayerInfo : PlayerBaseInfo
{
    bool _m_bBindEmailAdress;
    bool _m_bIsSpeakerOn;
    bool _m_bIsMicroOn;

    /// <summary>
    /// Deadline, in whole seconds since startup, at which the guild join cooldown ends.
    /// </summary>
    long _m_lJoinGuildCDDoneTime;

    /// <summary>
    /// Head icon refs the player owns; setAllPlayerIcon and gainUserIcon append to it, and nothing
    /// in this class clears it.
    /// </summary>
    List<WCGPlayerIconRefObj> _m_lGainIconList;
    WCGGradesRefObj _m_tCurGrades;

    /// <summary>
    /// Ban deadline in whole seconds since startup, or 0 when there is no ban.
    /// </summary>
    long _m_lForbidLedderLefttime;

    WCGPlayerStateMachine _m_smPlayerStateMachine;
    WCGPlayerTeamStateMachine _m_smPlayerTeamStateMachine;

    public WCGPlayerInfo()
    {
        _m_lGainIconList = new List<WCGPlayerIconRefObj>();
        _m_smPlayerStateMachine = new WCGPlayerStateMachine();
        _m_smPlayerTeamStateMachine = new WCGPlayerTeamStateMachine();
    }

    #region property
    public WCGGTextureIndex CurGrades { get { return _m_tCurGrades == null ? null : _m_tCurGrades.icon; } }

    public bool BindEmailAdress { get { return _m_bBindEmailAdress; } set { _m_bBindEmailAdress = value; } }

    public bool IsSpeakerOn { get { return _m_bIsSpeakerOn; } }

    public bool IsMicroOn { get { return _m_bIsMicroOn; } }

    /// <summary>
    /// Deadline minus the truncated clock. Example: a server value of 300 arriving at 1000.7 s
    /// stores 1300, so at 1100.2 s this returns 200. With no ban the stored 0 makes the result
    /// negative, so IsBeForbid is false.
    /// </summary>
    public long ForbidLedderLefttime { get { return _m_lForbidLedderLefttime - (long)Time.realtimeSinceStartup; } }

    public bool IsBeForbid { get { return ForbidLedderLefttime > 0 ? true : false; } }

    public WCGPlayerStateMachine playerStateMachine { get { return _m_smPlayerStateMachine; } }

    public WCGPlayerTeamStateMachine playerTeamStateMachine { get { return _m_smPlayerTeamStateMachine; } }

    #endregion

    #region method
    /// <summary>
    /// 通用刷新玩家参数.
    /// </summary>
    public bool updatePlayerParam(int _index, long _param)
    {
        // Returns false only when the dictionary is missing. An existing key is overwritten and a
        // new one added, and both paths run the same side effects.
        if (_m_dPlayerParam == null) return false;
        if (_m_dPlayerParam.ContainsKey(_index))
        {
            _m_dPlayerParam[_index] = _param;
            _SingleParaChgcheckUpdate(_index);

            return true;
        }

        _m_dPlayerParam.Add(_index, _param);
        _SingleParaChgcheckUpdate(_index);

        return true;
    }

    /// <summary>
    /// 获取单个属性参数
    /// </summary>
    public long getValue(EWCGPlayerValueType _valueType)
    {
        // LVL, GRADE and MAXGRADES read the dictionary directly, so their parameters must already
        // be present. GEM comes from the resource manager, and RMB_NUM and any other type give 0.
        if (_valueType == EWCGPlayerValueType.LVL)
        {
            return _m_dPlayerParam[(int)EWCGPlayerParam.LEVEL];
        }
        else if (_valueType == EWCGPlayerValueType.RMB_NUM)
        {
            return 0;
        }
        else if (_valueType == EWCGPlayerValueType.GEM_NUM)
        {
            return WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);
        }
        else if (_valueType == EWCGPlayerValueType.GRADE)
        {
            return _m_dPlayerParam[(int)EWCGPlayerParam.GRADES];
        }
        else if (_valueType == EWCGPlayerValueType.MAXGRADES)
        {
            return _m_dPlayerParam[(int)EWCGPlayerParam.MAXGRADES];
        }

        return 0;
    }

    /// <summary>
    /// 根据单个参数索引，分别进行特殊更新
    /// </summary>
    void _SingleParaChgcheckUpdate(int _index)
    {
        //等级更新
        if (_index == (int)EWCGPlayerParam.LEVEL)
        {
            // Only a LEVEL change posts ON_LEVEL_UP and reports to both SDK calls, and processAD
            // reads the uid and level from WCGPlayerMgr's playerInfo rather than from this object;
            // every index then goes on to _checkUpdate.
            WinMsg.SendMsg(WinMsgType.ON_LEVEL_UP, this);

            //目标投放sdk 更新玩家等级
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.reqADGameEvent(EWCGGameEventIndex.GE_UPLEVEL, 0, string.Empty, string.Empty, string.Empty, string.Empty);

            //目标投放sdk
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(
                WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(),
                EWCGMivitoPHPEventIndex.UPDATE_LEVEL,
                WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL].ToString(),
                true,
                false);

        }

        //刷新玩家数据
        _checkUpdate(_index);
    }

    /// <summary>
    /// 特殊参数更新检测.
    /// </summary>
    void _checkUpdate(int _index)
    {
        if (_m_dPlayerParam == null) return;

        // Only four parameters have derived state; any other index changes nothing here.
        if (_index == (int)EWCGPlayerParam.FORBID_LADDER_LEFTTIME)
        {
            // Turns the server's remaining seconds into a deadline on the local clock; 0 stays 0,
            // meaning no ban.
            _m_lForbidLedderLefttime = _m_dPlayerParam[_index] == 0 ? 0 : _m_dPlayerParam[_index] + (long)Time.realtimeSinceStartup;
        }
        else if (_index == (int)EWCGPlayerParam.ICON)
        {
            // Replaces the head ref with the one for the new icon id; makeSelfPlayer takes its
            // icon from this ref.
            _m_tCurHead = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_m_dPlayerParam[(int)EWCGPlayerParam.ICON]);
        }
        else if (_index == (int)EWCGPlayerParam.GRADES)
        {
            _m_tCurGrades = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_m_dPlayerParam[(int)EWCGPlayerParam.GRADES]);
        }
        else if (_index == (int)EWCGPlayerParam.ICON_BGK)
        {
            _m_cCurIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_m_dPlayerParam[(int)EWCGPlayerParam.ICON_BGK], true);
        }
    }

    /// <summary>
    /// 设置玩家参数
    /// </summary>
    public override void setPlayerParam(List<ZALSALIO_PlayerParam> currencyList)
    {
        if (_m_dPlayerParam == null) return;
        // The dictionary is rebuilt from scratch, so parameters absent from the list are gone
        // afterwards; a repeated index in the list makes Dictionary.Add throw.
        _m_dPlayerParam.Clear();

        if (currencyList != null && _m_dPlayerParam != null)
        {
            for (int i = 0; i < currencyList.Count; i++)
            {
                ZALSALIO_PlayerParam param = currencyList[i];
                if (param == null)
                    continue;
                _m_dPlayerParam.Add(param.getParamIndex(), param.getValue());
                // Runs the derived update for each entry as it is added, which is where the ban
                // deadline gets set on a full refresh.
                _checkUpdate(param.getParamIndex());
            }
        }
        // These three lookups run again after the loop and throw if the server list lacks
        // ICON, GRADES or ICON_BGK.
        _m_tCurHead = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_m_dPlayerParam[(int)EWCGPlayerParam.ICON]);
        _m_tCurGrades = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_m_dPlayerParam[(int)EWCGPlayerParam.GRADES]);
        _m_cCurIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_m_dPlayerParam[(int)EWCGPlayerParam.ICON_BGK], true);
    }

    ///<summary>
    /// 获取自已拥有的头像.
    ///</summary>
    public List<WCGPlayerIconRefObj> getAllPlayerIcon()
    {
        if (_m_lGainIconList == null) return null;

        // An empty list means no icons have been received yet: a server request goes out and null
        // is returned, so callers must handle null; setAllPlayerIcon fills the list and opens the
        // head window itself.
        if (_m_lGainIconList.Count <= 0)
        {
            //向服务器索取拥有的头像数据
            WCGSingleton<WCGPlayerMgr>.instance.reqAllPlayerIcon();
            return null;
        }       

        return _m_lGainIconList;
    }

    ///<summary>
    /// 获取玩家头像.
    ///</summary>
    public WCGPlayerIconRefObj getPlayerIcon(long _iconId)
    {
        if (_m_lGainIconList == null) return null;

        WCGPlayerIconRefObj obj = null;
        // Linear search returning the first owned icon with the id, or null when the player does
        // not own it.
        for (int i = 0; i < _m_lGainIconList.Count; i++)
        {
            if (_m_lGainIconList[i].id == _iconId)
            {
                obj = _m_lGainIconList[i];
                break;
            }
        }

        return obj;
    }

    ///<summary>
    /// 设置自已拥有的头像.
    ///</summary>
    public void setAllPlayerIcon(List<long> _iconList)
    {
        if (_iconList == null) return;
        // Walks the full icon table, so the owned list follows table order, and free icons are
        // included whether or not the server listed them. Entries are appended without clearing
        // the list first.
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.playerIconList.Count; i++)
        {
            WCGPlayerIconRefObj _ref = WCGSingleton<WCGRefCoreMgr>.instance.playerIconList[i];
            if (_ref == null)
                continue;
            if (_ref.is_free || _iconList.Contains(_ref.id))
            {
                _m_lGainIconList.Add(_ref);
            }
        }

        //调用头像选择界面
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueSelectHeadNode(EWCGHeadTab.CHANGE_HEAD));
    }

    /// <summary>
    /// 玩家数据设定
    /// </summary>
    public void setData(ZALSALIO.p003_NormalOp.ZALSALIO_003_003_RetPlayerInfo _msg)
    {
        _m_lUid = _msg.getUid();
        _m_sPlayerName = _msg.getPlayerName();

        _m_bIsSpeakerOn = _msg.getVoiceSetting().getIsSpeakerOn();
        _m_bIsMicroOn = _msg.getVoiceSetting().getIsMicroOn();

        // setPlayerParam rebuilds the dictionary and the head, grades and icon background refs
        // before the guild cooldown and login platform are set.
        setPlayerParam(_msg.getPlayerParams());
        setJoinGuildCDDoneTime(_msg.getNextJoinGuildRemainSec());
        _m_alpfAppLoginPlatformRef = WCGSingleton<WCGPRefCoreMgr>.instance.getFirstAppLoginPlatformRefByAdFrom(_msg.getAdFrom());
    }

    /// <summary>
    /// 创建自身玩家
    /// </summary>
    public ZALSALIO_CustomRoomPlayer makeSelfPlayer()
    {
        ZALSALIO_CustomRoomPlayer selfPlayer = new ZALSALIO_CustomRoomPlayer();
        selfPlayer.setUid(UID);
        selfPlayer.setName(PlayerName);
        // Throws if the head ref was not found for ICON.
        selfPlayer.setIcon(_m_tCurHead.id);
        // The icon background comes from the raw parameter, while the icon above comes from the
        // resolved head ref.
        selfPlayer.setIconBgk(_m_dPlayerParam[(int)EWCGPlayerParam.ICON_BGK]);
        selfPlayer.setIsHost(true);
        selfPlayer.setIsAI(false);
        selfPlayer.setIsReady(false);
        selfPlayer.setIsOnline(true);
        // Grades and level are fixed at 1 rather than taken from the player's parameters.
        selfPlayer.setGrades(1);
        selfPlayer.setLevel(1);
        return selfPlayer;
    }

    /// <summary>
    /// 创建机器人玩家.
    /// </summary>
    public ZALSALIO_CustomRoomPlayer makeRobotPlayer()
    {
        ZALSALIO_CustomRoomPlayer selfPlayer = new ZALSALIO_CustomRoomPlayer();
        // A robot has uid 0 and an empty name, uses the default icon and background from the
        // general config, and has AI level 1.
        selfPlayer.setUid(0);
        selfPlayer.setName(string.Empty);
        selfPlayer.setIcon(WCGSingleton<WCGRefCoreMgr>.instance.general.default_player_icon);
        selfPlayer.setIconBgk(WCGSingleton<WCGRefCoreMgr>.instance.general.default_player_icon_bgk);
        selfPlayer.setIsHost(false);
        selfPlayer.setIsAI(true);
        selfPlayer.setAiLevel(1);
        selfPlayer.setIsReady(false);
        selfPlayer.setIsOnline(true);
        selfPlayer.setGrades(1);
        selfPlayer.setLevel(1);
        return selfPlayer;
    }

    /// <summary>
    /// 玩家喇叭设置
    /// </summary>
    public bool setSpeakerState(bool _isOn)
    {
        // Returns true only when the switch actually changed; the same holds for setMicroState.
        if (_m_bIsSpeakerOn == _isOn) return false;
        _m_bIsSpeakerOn = _isOn;
        return true;
    }

    /// <summary>
    /// 玩家麦克风设定
    /// </summary>
    public bool setMicroState(bool _isOn)
    {
        if (_m_bIsMicroOn == _isOn) return false;
        _m_bIsMicroOn = _isOn;
        return true;
    }

    /// <summary>
    /// 玩家昵称设定
    /// </summary>
    public bool setPlayerName(string _name)
    {
        // Ordinal string comparison, so null and an empty name count as different.
        if (_m_sPlayerName == _name) return false;
        _m_sPlayerName = _name;
        return true;
    }

    /// <summary>
    /// 段位设定
    /// </summary>
    public bool setGradesInfo(long _gradesId, int _starHoner, long _legendScore)
    {
        // Returns false only when all three values match. The writes go straight into the
        // dictionary, adding any missing key, and skip _checkUpdate, so CurGrades keeps its
        // previous ref.
        if (_gradesId == this[EWCGPlayerParam.GRADES] && _starHoner == this[EWCGPlayerParam.STARHONER] && _legendScore == this[EWCGPlayerParam.LEGENDSCORE]) return false;
        _m_dPlayerParam[(int)EWCGPlayerParam.GRADES] = _gradesId;
        _m_dPlayerParam[(int)EWCGPlayerParam.STARHONER] = _starHoner;
        _m_dPlayerParam[(int)EWCGPlayerParam.LEGENDSCORE] = _legendScore;
        return true;
    }

    /// <summary>
    /// 重新设置玩家状态.
    /// </summary>
    public bool resetUserState(EWCGUserState _userState, long _stateTime)
    {
        // Compares in server terms by first folding the current client state to its server state.
        // Example: client BATTLE_LOADING and server BATTLE compare equal, so the loading phase is
        // kept and false is returned. An IDLE client state is always replaced, which restarts it
        // with the new time.
        EWCGUserState curServerState = _switchClientStateIntoServerState(playerStateMachine.curState.state);
        if (playerStateMachine.curState.state != EWCGUserClientState.IDLE && curServerState == _userState)
            return false;

        playerStateMachine.resetState(_getClientState(_switchServerStateIntoClientState(_userState), _stateTime));
        return true;
    }

    /// <summary>
    /// 重新设置玩家组队状态.
    /// </summary>
    public bool resetUserTeamState(EWCGUserTeamState _userState, long _stateTime)
    {
        // Team states use the same enum as the server, so no mapping is needed.
        if (playerTeamStateMachine.curState.state == _userState)
            return false;

        playerTeamStateMachine.resetState(_getClientTeamState(_userState, _stateTime));
        return true;
    }
    /// <summary>
    /// 增加已获得头像
    /// </summary>
    public void gainUserIcon(long _icon)
    {
        if (_m_lGainIconList == null) return;
        _m_lGainIconList.Add(WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_icon));
    }

    #region 玩家状态.
    protected EWCGUserClientState _switchServerStateIntoClientState(EWCGUserState _state)
    {
        // Server states never map to the battle loading, load-done or end phases; values not
        // listed fall back to IDLE.
        if (_state == EWCGUserState.IDLE)
            return EWCGUserClientState.IDLE;

        if (_state == EWCGUserState.TEAMING)
            return EWCGUserClientState.TEAMING;
        
        if (_state == EWCGUserState.SEARCHING)
            return EWCGUserClientState.SEARCHING;
      
        if (_state == EWCGUserState.CONFIRMING)
            return EWCGUserClientState.CONFIRMING;
        
        if (_state == EWCGUserState.BATTLE)
            return EWCGUserClientState.BATTLE;
        
        if (_state == EWCGUserState.OB_STATE)
            return EWCGUserClientState.OB_STATE;

        if (_state == EWCGUserState.CHECK_READY)
            return EWCGUserClientState.CHECK_READY;

        if (_state == EWCGUserState.PVE)
            return EWCGUserClientState.PVE;

        return EWCGUserClientState.IDLE;
    }

    /// <summary>
    /// The four battle phases all fold into server BATTLE.
    /// </summary>
    protected EWCGUserState _switchClientStateIntoServerState(EWCGUserClientState _state)
    {
        switch (_state)
        {
            case EWCGUserClientState.IDLE:
                return EWCGUserState.IDLE;
            case EWCGUserClientState.BATTLE_LOADING:
            case EWCGUserClientState.BATTLE_LOAD_DONE:
            case EWCGUserClientState.BATTLE:
            case EWCGUserClientState.BATTLE_END:
                return EWCGUserState.BATTLE;
            case EWCGUserClientState.TEAMING:
                return EWCGUserState.TEAMING;
            case EWCGUserClientState.SEARCHING:
                return EWCGUserState.SEARCHING;
            case EWCGUserClientState.CONFIRMING:
                return EWCGUserState.CONFIRMING;
            case EWCGUserClientState.CHECK_READY:
                return EWCGUserState.CHECK_READY;
            case EWCGUserClientState.PVE:
                return EWCGUserState.PVE;
            case EWCGUserClientState.OB_STATE:
                return EWCGUserState.OB_STATE;
            // Any client state not listed is reported as server IDLE.
            default:
                return EWCGUserState.IDLE;
        }
    }

    /// <summary>
    /// Builds a fresh state object stamped with _startTime for each client state, and falls back to
    /// an idle state for values not listed.
    /// </summary>
    protected _AWCGBasePlayerState _getClientState(EWCGUserClientState _state, long _startTime)
    {
        if (_state == EWCGUserClientState.IDLE)
            return new WCGPlayerIdleState(_startTime);

        if (_state == EWCGUserClientState.BATTLE_LOADING)
            return new WCGPlayerBattleLoadingState(EWCGUserClientState.BATTLE, _startTime);

        if (_state == EWCGUserClientState.BATTLE_LOAD_DONE)
            return new WCGPlayerBattleLoadDoneState(_startTime);

        if (_state == EWCGUserClientState.BATTLE)
            return new WCGPlayerBattleState(_startTime);

        if (_state == EWCGUserClientState.BATTLE_END)
            return new WCGPlayerBattleEndState(_startTime);

        if (_state == EWCGUserClientState.TEAMING)
            return new WCGPlayerTeamingState(_startTime);

        if (_state == EWCGUserClientState.SEARCHING)
            return new WCGPlayerSearchingState(_startTime);

        if (_state == EWCGUserClientState.CONFIRMING)
            return new WCGPlayerConFirmingState(_startTime);

        if (_state == EWCGUserClientState.OB_STATE)
            return new WCGPlayerCustomOBState(_startTime);

        if (_state == EWCGUserClientState.CHECK_READY)
            return new WCGPlayerSearchCheckReadyState(_startTime);

        if (_state == EWCGUserClientState.PVE)
            return new WCGPlayerPVEState(_startTime);

        return new WCGPlayerIdleState(_startTime);
    }

    /// <summary>
    /// Same pattern for team states: IDLE, MATCHING_TEAM and CUSTOM_TEAMING get their own objects,
    /// and anything else gets an idle team state.
    /// </summary>
    protected _AWCGBasePlayerTeamState _getClientTeamState(EWCGUserTeamState _state, long _startTime)
    {
        if (_state == EWCGUserTeamState.IDLE)
            return new WCGPlayerIdleTeamState(_startTime);

        if (_state == EWCGUserTeamState.MATCHING_TEAM)
            return new WCGPlayerMatchingTeamTeamState(_startTime);

        if (_state == EWCGUserTeamState.CUSTOM_TEAMING)
            return new WCGPlayerCustomTeamTeamState(_startTime);

        return new WCGPlayerIdleTeamState(_startTime);
    }    
    #endregion

    /// <summary>
    /// 判断公会cd是否结束
    /// </summary>
    public bool isJoinGuildCDDone()
    {
        // Done once the clock reaches the stored whole-second deadline.
        return _m_lJoinGuildCDDoneTime <= Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 设置加入公会cd
    /// </summary>
    public void setJoinGuildCDDoneTime(int _nextJoinGuildRemainSec)
    {
       // Example: 60 s remaining at 500.9 s stores 560, so the cooldown ends about 59.1 s later
       // because the clock is truncated first; 0 remaining gives a deadline that is already
       // reached.
       _m_lJoinGuildCDDoneTime = _nextJoinGuildRemainSec + (long) Time.realtimeSinceStartup;
    }

    #endregion
}
