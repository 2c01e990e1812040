/*
 * Tracks the random card pick flow during a battle: the current pick step, the chosen race, the
 * offered candidates, and the cards and heroes already taken. The Send methods only write
 * casual-op requests. State changes arrive through the setter methods, which update fields and
 * raise the matching Action callbacks. Clear resets everything to the race-selection step at
 * battle start, and SetBaseData replaces the whole state at once from a query reply.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Common;
using OBLANOR.p017_CasualOp;

/// <summary>
/// 战斗中随机卡牌的管理类
/// </summary>
public class WCGRandomCardsMgr : WCGSingleton<WCGRandomCardsMgr>
{
    // 待选卡牌列表
    private List<Common_ActorInfo> _myPendingSelectItems = new List<Common_ActorInfo>();

    // 选择状态
    private ECardRandSelectStep _mySelectState = ECardRandSelectStep.SELECTING_CARD;

    // 当前已选中的卡
    private List<Common_ActorInfo> _myCurSelectedCards = new List<Common_ActorInfo>();

    // 当前已选中的英雄列表
    private List<Common_ActorInfo> _myCurSelectedHeroes = new List<Common_ActorInfo>();

    // 当前已选择种族
    private long _mySelectedRace;

    /// <summary>
    /// Raised only when SetPendingSelectItems receives a non-empty list, and that list is passed as
    /// the argument.
    /// </summary>
    public Action<List<Common_ActorInfo>> onPendingSelectCardsChange;

    /// <summary>
    /// Raised after every AddMyCard call, even when the actor id has no config entry and nothing
    /// was added.
    /// </summary>
    public Action onMySelectedCardsChange;

    /// <summary>
    /// 选择阶段改变事件
    /// </summary>
    public Action<ECardRandSelectStep> onMySelectStateChange;

    /// <summary>
    /// 基础数据（当前阶段、已选择物品等）变化事件
    /// </summary>
    public Action onBaseDataChange;

    /// <summary>
    /// 战斗中已选择的卡牌
    /// </summary>
    public List<Common_ActorInfo> CurSelectedCards
    {
        get { return _myCurSelectedCards; }
    }

    /// <summary>
    /// 战斗中已选择的英雄列表
    /// </summary>
    public List<Common_ActorInfo> CurSelectedHeroes
    {
        get { return _myCurSelectedHeroes; }
    }

    /// <summary>
    /// 当前选择状态
    /// </summary>
    public ECardRandSelectStep SelectState
    {
        get { return _mySelectState; }
    }

    /// <summary>
    /// 已选种族
    /// </summary>
    public long SelectedRace
    {
        get { return _mySelectedRace; }
    }

    /// <summary>
    /// 待选物品列表
    /// </summary>
    public List<Common_ActorInfo> PendingSelectItems
    {
        get { return _myPendingSelectItems; }
    }

    #region 功能接口 --- ack

    /// <summary>
    /// 请求卡牌选择信息
    /// </summary>
    public void SendReqQueryCardChoices()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_017_CasualOp.make_003_ReqQueryCardChoices());
    }

    /// <summary>
    /// 请求选择种族
    /// </summary>
    public void SendReqChooseRace(long _race)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_017_CasualOp.make_005_ReqChooseRace(_race));
    }

    /// <summary>
    /// 请求选择卡牌
    /// </summary>
    public void SendReqChooseCard(int _index)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_017_CasualOp.make_004_ReqChooseCard(_index));
    }
    #endregion

    #region 功能接口 --- ret

    /// <summary>
    /// 设置已选择种族
    /// </summary>
    public void SetSelectedRace(long _selectedRace)
    {
        _mySelectedRace = _selectedRace;
    }

    /// <summary>
    /// 战斗开始时需要清除之前数据
    /// </summary>
    public void Clear()
    {
        // The selection lists are emptied in place, so references already handed out by the
        // properties see the reset. No callback fires here.
        Debug.Log("这里重置了随机卡牌相关的信息");
        _mySelectedRace = 0;
        _mySelectState = ECardRandSelectStep.SELECTING_RACE;
        // The pending list can be null after SetPendingSelectItems(null), which is why it is
        // checked before clearing.
        if (_myPendingSelectItems != null)
        {
            _myPendingSelectItems.Clear();
        }
        _myCurSelectedCards.Clear();
        _myCurSelectedHeroes.Clear();
    }

    /// <summary>
    /// 设置待选物品列表
    /// </summary>
    public void SetPendingSelectItems(List<Common_ActorInfo> _pendingSelectItems)
    {
        // The caller's list is kept by reference, not copied. A null or empty list is still
        // stored, but no callback fires for it.
        _myPendingSelectItems = _pendingSelectItems;
        if (_myPendingSelectItems != null && _myPendingSelectItems.Count > 0)
        {
            if (onPendingSelectCardsChange != null)
            {
                onPendingSelectCardsChange(_myPendingSelectItems);
            }
        }
    }

    /// <summary>
    /// 设置选择状态
    /// </summary>
    public void SetState(int _state)
    {
        // The int is cast without a range check. The callback fires even when the step is
        // unchanged.
        _mySelectState = (ECardRandSelectStep)_state;
        if (onMySelectStateChange != null)
        {
            onMySelectStateChange(_mySelectState);
        }
    }

    /// <summary>
    /// 设置卡牌基础数据
    /// </summary>
    public void SetBaseData(ZALSALIO_017_003_RetQueryCardChoices _msg)
    {
        // The message's lists replace the stored references, so lists obtained earlier through the
        // properties are no longer the live ones.
        _mySelectedRace = _msg.getSelectedRace();
        _myPendingSelectItems = _msg.getPendingSelectItems();
        _myCurSelectedCards = _msg.getSelectedCards();
        _myCurSelectedHeroes = _msg.getSelectedHeroes();
        _mySelectState = (ECardRandSelectStep)_msg.getCurState();
        if (onBaseDataChange != null)
        {
            onBaseDataChange();
        }
    }

    /// <summary>
    /// 添加一张已选的卡
    /// </summary>
    public void AddMyCard(Common.Common_ActorInfo _actorInfo)
    {
        // Actors whose config type is HERO go to the hero list and all others go to the card list.
        // An id with no config entry is not added. _actorInfo must not be null.
        WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorInfo.getActorId());
        if (actorRef != null)
        {
            if (actorRef.actor_type == EWCGActorType.HERO)
            {
                _myCurSelectedHeroes.Add(_actorInfo);
            }
            else
            {
                _myCurSelectedCards.Add(_actorInfo);
            }
        }
        if (onMySelectedCardsChange != null)
        {
            onMySelectedCardsChange();
        }
    }
    #endregion
}
