/*
 * Keeps the client-side model of the player's card collection: one card object for each
 * collectible battle actor in the reference tables, grouped by race, with server card data merged
 * in and a display state derived for each card. The server's full card list goes through
 * onGetPlayerCardInfoList, which rebuilds every card and race group from the tables, binds skins,
 * and then applies each server record. Single records go through onPlayerCardInfoUpdate, which
 * also posts window messages when a card's state, unlock flag or chip count changes. Race groups
 * hold the same card objects as the master list, so a card updated once is seen from both, and
 * after a full load every currency change re-runs each card's state check. A separate class tracks
 * a timed skin's expiry on the realtime clock.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Common;

/// <summary>
/// Singleton that holds the master card list and the per-race groups; every lookup is a linear scan
/// by id.
/// </summary>
public class WCGCardInfoMgr : WCGSingleton<WCGCardInfoMgr>
{
    private WCGCardInfo tempCardInfo;
    /// <summary>
    /// Every card built by _init, in reference-table order; race groups point at these same
    /// instances, and clear empties both lists together.
    /// </summary>
    private List<WCGCardInfo> _m_lCardInfoList = new List<WCGCardInfo>();
	/// <summary>
	/// One entry per distinct raceId seen in _init, created when the first card of that race
	/// appears.
	/// </summary>
	private List<WCGRaceCardInfo> _m_dRaceCardList = new List<WCGRaceCardInfo>();
    //===============================================================Util
    public WCGCardInfoMgr()
	{
        
	}

    /// <summary>
    /// Counts locked cards too, because _init adds every qualifying actor whether or not the server
    /// has sent data for it.
    /// </summary>
    public int cardCount
    {
        get { return _m_lCardInfoList.Count;}   
    }

    /// <summary>
    /// Rebuilds all cards from the actor table. It calls clear first, which also detaches the
    /// resource handler, so the caller has to subscribe again afterwards.
    /// </summary>
    private void _init()
    {
        clear();
        WCGActorRefObj __actorRef = null;
        WCGCardInfo __cardInfo = null;

        // Only actors flagged as battle and obtainable, and not of HOUSE unit type, become cards;
        // each starts at level 1 with no server data.
        List<WCGActorRefObj> __refList = WCGRefCoreMgr.instance.actorMap.makeNewAllRefList();
        for(int i=0;i<__refList.Count; ++i)
        {
            __actorRef = __refList[i];
            if (__actorRef == null)
            {
                continue;
            }
            if (__actorRef.is_battle == false
                || __actorRef.can_get == false
                || __actorRef.actor_unit_type == EWCGActorUnitType.HOUSE)
            {
                continue;
            }

            __cardInfo = new WCGCardInfo(__actorRef, 1);
			// Silent refresh: during a rebuild, a state message for every new card would only be
			// noise.
			__cardInfo.refreshCardState( false );
            _m_lCardInfoList.Add(__cardInfo);

			// Race groups are created on demand; the first actor of a raceId makes the group and
			// later actors of that race join it.
			WCGRaceCardInfo __race = getRaceCard( __actorRef.raceId );
			if( null == __race )
			{
				__race = new WCGRaceCardInfo( __actorRef.raceId );
				_m_dRaceCardList.Add( __race );
			}
			__race.addCard( __cardInfo );
        }

		// Sorting runs once, after all cards are in, so next/previous navigation within a race
		// follows _raceArmsSort order rather than table order.
		for( int i=0; i<_m_dRaceCardList.Count; ++i )
		{
			_m_dRaceCardList[i].sortCard();
		}

        // Has to follow card creation because skins attach through getCardInfo; a skin whose
        // actor_id matches no card is dropped.
        _bindSkinForActors();
    }

    private void _bindSkinForActors()
    {
        WCGSkinRefObj __skin = null;
        List<WCGSkinRefObj> __skinList = WCGRefCoreMgr.instance.skinMap.makeNewAllRefList();
        WCGCardInfo __card = null;
        for (int i = 0; i < __skinList.Count; ++i)
        {
            __skin = __skinList[i];
            if (__skin == null)
            {
                continue;
            }
            __card = getCardInfo(__skin.actor_id);
            if (__card == null)
            {
                continue;
            }
            __card.AddSkinRef(__skin);
        }
    }

    /// <summary>
    /// Empties both lists and unhooks the resource handler; in C#, removing a handler that was
    /// never attached does nothing, so this can run before any subscription.
    /// </summary>
    public void clear()
    {
        _m_lCardInfoList.Clear();
        _m_dRaceCardList.Clear();

        WCGPlayerResourceMgr.instance.onResourceCountChg -= _onPlayerResChg;
    }

    /// <summary>
    /// Any currency change can decide whether a card's upgrade cost is affordable, so all states
    /// are recomputed with messages enabled.
    /// </summary>
    private void _onPlayerResChg(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        refreshAllCardState();
    }

    public void reqComfirmCardUp(long _cardId)
    {
    }
    
    //===============================================================Callback
    public void onGetPlayerCardInfoList(List<ZALSALIO_PlayerCardInfo> _dataList)
    {
        // Full rebuild: _init detaches the handler through clear and the next line attaches it, so
        // repeated calls keep exactly one subscription. Records whose id matches no card are
        // skipped.
        _init();
        WCGPlayerResourceMgr.instance.onResourceCountChg += _onPlayerResChg;

        ZALSALIO_PlayerCardInfo __data = null;
        WCGCardInfo __card = null;
        for (int i=0; i<_dataList.Count; ++i)
        {
            __data = _dataList[i];
            if (__data == null)
            {
                continue;
            }
            __card = getCardInfo(__data.getCardId());
            if (__card == null)
            {
                continue;
            }

			//更新种族解锁卡牌列表与可合成的卡牌列表
			WCGRaceCardInfo __raceCard = getRaceCard( __card.raceId );
			// Has to run before onUpdateCardInfo below, because the race group compares the card's
			// previous unlock and combine state with the incoming record.
			if( null != __raceCard )
			{
				__raceCard.onCardUpdate( __card, __data );
			}

            // Applies the server fields and recomputes state silently; the bulk load sends no
            // per-card messages.
            __card.onUpdateCardInfo(__data);
        }
    }

    /// <summary>
    /// Loud refresh: each card whose state actually changes posts CARD_ATLAS_STATE_CHANGE from
    /// refreshCardState.
    /// </summary>
    public void refreshAllCardState()
    {
        WCGCardInfo __info = null;
        for (int i = 0; i < _m_lCardInfoList.Count; i++)
        {
            __info = _m_lCardInfoList[i];
            if (__info == null)
            {
				continue;
            }
            __info.refreshCardState( true );
        }
    }
    
    /// <summary>
    /// Update for one card, keeping the same order as the bulk path: race lists first, then the
    /// card itself.
    /// </summary>
    public void onPlayerCardInfoUpdate(ZALSALIO_PlayerCardInfo _data)
    {
        WCGCardInfo __card = getCardInfo(_data.getCardId());
        if (__card == null)
        {
            return;
        }

		//更新种族解锁卡牌列表与可合成的卡牌列表
		WCGRaceCardInfo __raceCard = getRaceCard( __card.raceId );
		if( null != __raceCard )
		{
			__raceCard.onCardUpdate( __card, _data );
		}

        // Values are captured before the update so the changes can be detected after it.
        int chipNum = __card.chipNum;
        bool isUnlocked = __card.isUnlocked;
        // onUpdateCardInfo returns true for any non-null record, so this message goes out on every
        // update, not only when the state differs.
        if (__card.onUpdateCardInfo(_data))
        {
            WinMsg.SendMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, __card);
        }

        // Set only when the unlock flag flips; it stays set until resetNewCardUnlock clears it for
        // the race.
        if (isUnlocked != __card.isUnlocked)
        {
            __card.isNewCardUnlock = true;
        }

        // The message carries the chip count from before the update, while the card holds the new
        // count; for example, 10 before and 15 after sends 10 while card.chipNum is 15.
        if (isUnlocked != __card.isUnlocked || __card.chipNum != chipNum)
        {
            WinMsg.SendMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, chipNum, __card, __card.cardId);
        }
    }

    /// <summary>
    /// Linear scan that returns the first card with a matching id, or null.
    /// </summary>
    public WCGCardInfo getCardInfo(long _cardId)
    {
        WCGCardInfo __info = null;

        for (int i = 0; i < _m_lCardInfoList.Count; i++)
        {
            __info = _m_lCardInfoList[i];
            if (__info.cardId == _cardId)
            {
                return __info;
            }
        }
        return null;
    }

    /// <summary>
    /// Indexes the master list; an out-of-range index gives null instead of throwing.
    /// </summary>
    public WCGCardInfo getCardInfoByIdx(int _index)
    {
        if (_index < 0 || _index >= _m_lCardInfoList.Count)
        {
            return null;
        }
        return _m_lCardInfoList[_index];
    }

    public bool isCardCanUse( long _cardId )
    {
        WCGCardInfo __info = getCardInfo(_cardId);
        if (__info == null)
        {
            return false;
        }
        return __info.isCanUse;
    }

    /// <summary>
    /// Needs an exact level match as well as usability; a usable level 3 card asked about level 2
    /// gives false.
    /// </summary>
    public bool isCardCanUse( long _cardId, int _level )
    {
        WCGCardInfo __info = getCardInfo(_cardId);
        if (__info == null)
        {
            return false;
        }
        return __info.cardLevel == _level && __info.isCanUse;
    }


    public bool isCardUnlock( long _cardId )
    {
        WCGCardInfo __info = getCardInfo(_cardId);
        if (__info == null)
        {
            return false;
        }
        return __info.isUnlocked;
    }

    public bool isCardCanCombine( long _cardId )
    {
        WCGCardInfo __info = getCardInfo(_cardId);
        if (__info == null)
        {
            return false;
        }
        return __info.isCanCombine;
    }

    /// <summary>
    /// A null reference is logged as an error and reported as false instead of throwing.
    /// </summary>
    public bool isCardCanCombine( WCGActorRefObj _actorRef )
    {
        if (_actorRef == null)
        {
            Debug.LogError("_actorRef == null");
            return false;
        }
        return isCardCanCombine(_actorRef.id);
    }

	/// <summary>
	/// Linear search by race id; returns null when no card of that race was built.
	/// </summary>
	public WCGRaceCardInfo getRaceCard( long _raceID )
	{
		WCGRaceCardInfo __info = null;
		for( int i=0; i<_m_dRaceCardList.Count; ++i )
		{
			__info = _m_dRaceCardList[i];
			if( null != __info && __info.raceId == _raceID )
			{
				return __info;
			}
		}
		return null;
	}

	/// <summary>
	/// The count comes from the race group's unlock list, which grows only as updates report cards
	/// unlocking.
	/// </summary>
	public int getRaceUnlockCardNum( long _raceID )
    {
		WCGRaceCardInfo __race = getRaceCard( _raceID );
		return __race == null ? 0 : __race.unlockCardCount;
    }

    /// <summary>
    /// True as soon as one card is in the WHOLE_CARD_NOT_CARD_UP state, so the result reflects each
    /// card's last refreshCardState.
    /// </summary>
    public bool checkHasCardCanUpdate()
    {
        WCGCardInfo __cardInfo = null;
        for (int i = 0; i < _m_lCardInfoList.Count; ++i)
        {
            __cardInfo = _m_lCardInfoList[i];
            if (__cardInfo == null)
            {
                continue;
            }
            if (__cardInfo.isCanUpgrade())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// An unknown race id falls back to scanning every card, not to false.
    /// </summary>
    public bool checkHasCardCanUpdate(long _raceId)
    {
		WCGRaceCardInfo __race = getRaceCard( _raceId );
		if( null != __race )
		{
			return __race.checkHasCardCanUpdate();
		}

        return checkHasCardCanUpdate();
    }

    public bool checkHasNewCardUnlock()
    {
        WCGCardInfo __cardInfo = null;
        for (int i = 0; i < _m_lCardInfoList.Count; ++i)
        {
            __cardInfo = _m_lCardInfoList[i];
            if (__cardInfo == null)
            {
                continue;
            }
            if (__cardInfo.isNewCardUnlock)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same fallback as checkHasCardCanUpdate: with no group for the id, all cards are checked.
    /// </summary>
    public bool checkHasNewCardUnlock(long _raceId)
    {
		WCGRaceCardInfo __race = getRaceCard( _raceId );
		if( null != __race )
		{
			return __race.checkHasNewCardUnlock();
		}

        return checkHasNewCardUnlock();
    }

    /// <summary>
    /// Unknown race ids do nothing; otherwise each card whose flag was set posts
    /// CARD_NEW_UNLOCK_CHG as it is cleared.
    /// </summary>
    public void resetNewCardUnlock(long _raceId)
    {
		WCGRaceCardInfo __race = getRaceCard( _raceId );
		if( null != __race )
		{
			__race.resetNewCardUnlock();
		}
    }

	/// <summary>
	/// Upgrade-queue entry holding the remaining seconds, the total duration and a card id; the
	/// card is resolved through the manager on each access.
	/// </summary>
	public class CardUpQueueInfo
	{
		private long _m_lCardID;
		/// <summary>
		/// Public and mutable; CurRate and AcceleSpend read it live.
		/// </summary>
		public float _m_fCountDownTime;
		private long _m_lTotalTime;
		
		public CardUpQueueInfo( long _CardID, float _countDownTime, long _totalTime )
		{
			_m_lCardID = _CardID;
			_m_fCountDownTime = _countDownTime;
			_m_lTotalTime = _totalTime;
		}
		
		public float CurRate
		{
			get
			{
				// Fraction of time elapsed; a total of 100 with 25 remaining gives (100-25)/100 =
				// 0.75. The float field makes this float division.
				return (_m_lTotalTime - _m_fCountDownTime) / _m_lTotalTime;
			}
		}
		
		public float AcceleSpend
		{
			get
			{
				// Remaining time divided by the configured time each coin skips; 120 remaining
				// with per_coin_acce_time 60 gives 2.0, with no rounding.
				return _m_fCountDownTime / WCGRefCoreMgr.instance.general.per_coin_acce_time;
			}
		}
		
		public WCGCardInfo cardInfo
		{
			get
			{
				// Looked up on each access, so after a rebuild it finds the new card object for
				// the same id.
				return WCGCardInfoMgr.instance.getCardInfo(_m_lCardID);
			}
		}
	}

    public LANRARIAShopGoodsPriceInfo getPurchaseQueueCost()
    {
        // The index into the queue price table is the player's queue count minus the configured
        // base count; 3 owned with a base of 2 reads entry 1.
        int __curQueue = (int)WCGPlayerMgr.instance.playerInfo[EWCGPlayerParam.CARD_UPQUEUE_COUNT] - WCGRefCoreMgr.instance.general.composite_queue;
        return WCGPlayerResourceMgr.instance.transfromUnifromInfo(WCGRefCoreMgr.instance.general.add_card_queue_cost[__curQueue]);
    }

    public priceInfo getSpeedUpCost(WCGCardInfo _cardInfo)
    {
        // The card-up cost config is paired with ceil(1 / per_coin_acce_time); 0.5 gives 2, and
        // any value of 1 or more gives 1.
        return new priceInfo(WCGPlayerResourceMgr.instance.transfromUnifromInfo(WCGRefCoreMgr.instance.general.card_up_cost),
                              Mathf.CeilToInt(1f / WCGRefCoreMgr.instance.general.per_coin_acce_time));
    }

    public void showCardUpGradeQueue()
    {
    }
    //===============================================================Request
    public void reqCardInfoList()
    {
        // Each request method only builds a protocol message and sends it through the logging
        // send; none of them touch local state.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_004_AtlasOp.make_001_ReqCardList());
    }

    public void reqCardUpCard( long _cardId )
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_004_AtlasOp.make_006_ReqUpgradeCardLevel(_cardId));
    }

    public void reqCombineCard(long _cardId)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_004_AtlasOp.make_003_ReqCombineCard(_cardId));
    }

    public void reqBuyCardChip(long _cardId,int _buyNum, bool _isUseGem)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_004_AtlasOp.make_004_ReqBuyCardChip(_cardId, _buyNum, _isUseGem));
    }

    public void reqGetOneCardInfo(long _cardId)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_004_AtlasOp.make_005_ReqGetOneCardInfo(_cardId));
    }

    /// <summary>
    /// Delegates to the card's race group, which wraps around its sorted list; returns null when
    /// the card or its group is missing.
    /// </summary>
    public WCGCardInfo getNextCard(WCGCardInfo _card)
    {
        if (_card == null)
        {
            return null;
        }

        WCGRaceCardInfo __race = getRaceCard(_card.raceId);
        if (__race == null)
        {
            return null;
        }

        return __race.getNextCard(_card);
    }

    /// <summary>
    /// Same as getNextCard, in the opposite direction.
    /// </summary>
    public WCGCardInfo getLastCard(WCGCardInfo _card)
    {
        if (_card == null)
        {
            return null;
        }

        WCGRaceCardInfo __race = getRaceCard(_card.raceId);
        if (__race == null)
        {
            return null;
        }

        return __race.getLastCard(_card);
    }

	/// <summary>
	/// Counts unlocked cards that pass each filter. A race id of 0 or less, or an actor type or
	/// quality of 0, turns that filter off, while the level range always applies; all three at 0
	/// counts every unlocked card in the range.
	/// </summary>
	public int getQualityCardCount( int _qualityValue, int _actorType, WCGIntRange _lvlRange, long _raceId )
	{
		int __count = 0;
		WCGCardInfo __info = null;
		for (int i = 0; i < _m_lCardInfoList.Count; i++)
		{
			__info = _m_lCardInfoList[i];
			if (__info == null || !__info.isUnlocked)
			{
				continue;
			}

			if (_raceId > 0L && __info.raceId != _raceId)
			{
				continue;
			}

			if (_actorType != 0 && !WCGCommon.IsActorType(__info.actorRef.actor_type, _actorType))
			{
				continue;
			}

			if (_qualityValue != 0 && !WCGCommon.IsQuality(__info.actorRef.quality, _qualityValue))
			{
				continue;
			}

			if (!_lvlRange.inRange(__info.cardLevel))
			{
				continue;
			}

			++__count;
		}
		return __count;
    }

    /// <summary>
    /// Returns chips held, not a number of cards; gives 0 for an unknown id.
    /// </summary>
    public int getCardCount(long _cardId)
    {
        WCGCardInfo __card = getCardInfo(_cardId);
        if (__card == null)
        {
            return 0;
        }

        return __card.chipNum;
    }
}

/// <summary>
/// Per-race view over the manager's cards: the full sorted list plus lists of unlocked and
/// combinable cards, kept up to date from the transitions onCardUpdate sees.
/// </summary>
public class WCGRaceCardInfo
{
	private long _m_lRaceId;
	private List< WCGCardInfo > _m_lCardList = new List<WCGCardInfo>();
	/// <summary>
	/// Grows when a card goes from locked to unlocked; updateUnlockCard never removes entries.
	/// </summary>
	private List< WCGCardInfo > _m_lUnlockCardList = new List<WCGCardInfo>();
	/// <summary>
	/// Holds locked cards whose chips reach chipCombineNum, kept in step by updateCanCombineCard.
	/// </summary>
	private List< WCGCardInfo > _m_lCanCombineCardList = new List<WCGCardInfo>();
	public WCGRaceCardInfo( long _raceId )
	{
		_m_lRaceId = _raceId;

		_m_lCardList = new List<WCGCardInfo>();
		_m_lUnlockCardList = new List<WCGCardInfo>();
		_m_lCanCombineCardList = new List<WCGCardInfo>();
	}
	
	public long raceId
	{
		get{ return _m_lRaceId; }
	}
	
	public int cardListCount
	{
		get{ return _m_lCardList.Count; }
	}
	
	public int unlockCardCount
	{
		get{ return _m_lUnlockCardList.Count; }
	}
	
	public int canCombineCardCount
	{
		get{ return _m_lCanCombineCardList.Count; }
	}
    /// <summary>
    /// Both updates compare the card's current, pre-update fields with the record, so this must run
    /// before the card's onUpdateCardInfo.
    /// </summary>
    public void onCardUpdate( WCGCardInfo _card, ZALSALIO_PlayerCardInfo _data )
    {
        if (_card == null)
        {
            return;
        }

		updateUnlockCard( _card, _data );
		updateCanCombineCard( _card, _data );
    }

	/// <summary>
	/// Duplicates are checked by reference, so adding the same card object again is ignored.
	/// </summary>
	public void addCard( WCGCardInfo _card )
	{
		if (_card == null)
		{
			return;
		}
		if( !_m_lCardList.Contains( _card ) )
		{
			_m_lCardList.Add( _card );
		}
	}

	/// <summary>
	/// Adds only on the locked-to-unlocked transition, so a record for an already unlocked card
	/// adds nothing and repeated records never duplicate an entry.
	/// </summary>
	public void updateUnlockCard( WCGCardInfo _origCard, ZALSALIO_PlayerCardInfo _data )
	{
		if( null == _origCard || null == _data )
		{
			return;
		}
		// A record with another card's id is ignored.
		if( _origCard.cardId != _data.getCardId() )
		{
			return;
		}

		if( !_origCard.isUnlocked && _data.getIsUnLocked() )
		{
			_m_lUnlockCardList.Add( _origCard );
		}
	}
	
	public void updateCanCombineCard( WCGCardInfo _origCard, ZALSALIO_PlayerCardInfo _data )
	{
		if( null == _origCard || null == _data )
		{
			return;
		}
		if( _origCard.cardId != _data.getCardId() )
		{
			return;
		}

		// Adds on the move into combinable: the card was not combinable, the record is still
		// locked, and its chips reach the threshold. With chipCombineNum 30, going from 20 chips
		// to 30 adds the card.
		if( !_origCard.isCanCombine && !_data.getIsUnLocked() && _data.getChipNum() >= _origCard.chipCombineNum )
		{
			_m_lCanCombineCardList.Add( _origCard );
       }
		// Removes the card when it drops below the threshold while still locked, or when it
		// becomes unlocked.
		if( _origCard.isCanCombine && ( _data.getIsUnLocked() || _data.getChipNum() < _origCard.chipCombineNum ) )
		{
			_m_lCanCombineCardList.Remove( _origCard );
		}
	}
	/// <summary>
	/// Indexes the sorted race list; an out-of-range index gives null.
	/// </summary>
	public WCGCardInfo getCardInfoByIdx( int _index )
	{
		if( _index < 0 || _index >= _m_lCardList.Count )
		{
			return null;
		}
		return _m_lCardList[_index];
	}

	/// <summary>
	/// Called once after _init adds all cards; any card added later stays where it was added until
	/// the next sort.
	/// </summary>
	public void sortCard()
	{
		_m_lCardList.Sort( _raceArmsSort );
	}
	/// <summary>
	/// Orders by actor type, then recommend_condition, then card id, so cards sharing type and
	/// condition still get a fixed order.
	/// </summary>
	private int _raceArmsSort( WCGCardInfo _a, WCGCardInfo _b )
	{
		int __value = _a.actorRef.actor_type.CompareTo( _b.actorRef.actor_type );
		if( 0 == __value )
		{
			__value = _a.actorRef.recommend_condition.CompareTo( _b.actorRef.recommend_condition );
			if( 0 == __value )
			{
				__value = _a.cardId.CompareTo( _b.cardId );
			}
		}
		return __value;
	}
	
	/// <summary>
	/// Wraps around: with three cards, the next card after index 2 is index 0. A card not in the
	/// list gets IndexOf -1, which becomes 0, so the first card comes back.
	/// </summary>
	public WCGCardInfo getNextCard( WCGCardInfo _card )
	{
		if( null == _card )
		{
			return null;
		}
		int __index = _m_lCardList.IndexOf(_card);
		if( __index == _m_lCardList.Count - 1 )
		{
			__index = 0;
		}
		else
		{
			__index += 1;
		}

		return _m_lCardList[__index];
	}

	/// <summary>
	/// Wraps the other way: the card before the first one is the last one.
	/// </summary>
	public WCGCardInfo getLastCard( WCGCardInfo _card )
	{
		if( null == _card )
		{
			return null;
		}
		int __index = _m_lCardList.IndexOf(_card);
		if( __index == 0 )
		{
			__index = _m_lCardList.Count - 1;
		}
		else
		{
			__index -= 1;
		}
		
		return _m_lCardList[__index];
	}

	/// <summary>
	/// Per-race version of the manager's scan, relying on each card's last refreshed state.
	/// </summary>
	public bool checkHasCardCanUpdate()
	{
		WCGCardInfo __cardInfo = null;
		for( int i=0; i<_m_lCardList.Count; ++i )
		{
			__cardInfo = _m_lCardList[i];
			if( null == __cardInfo )
			{
				continue;
			}
			if( __cardInfo.isCanUpgrade() )
			{
				return true;
			}
		}
		return false;
	}
	
	public bool checkHasNewCardUnlock()
	{
		WCGCardInfo __cardInfo = null;
		for( int i=0; i<_m_lCardList.Count; ++i )
		{
			__cardInfo = _m_lCardList[i];
			if( null == __cardInfo )
			{
				continue;
			}
			if( __cardInfo.isNewCardUnlock )
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Each card whose flag was set posts CARD_NEW_UNLOCK_CHG from the setter; cards already false
	/// send nothing.
	/// </summary>
	public void resetNewCardUnlock()
	{
		WCGCardInfo __cardInfo = null;
		for( int i=0; i<_m_lCardList.Count; ++i )
		{
			__cardInfo = _m_lCardList[i];
			if( null == __cardInfo )
			{
				continue;
			}
			__cardInfo.isNewCardUnlock = false;
		}
	}
}

/// <summary>
/// One card: its actor reference data, the level config resolved in _setLevel, fields copied from
/// the server record, and a state derived by refreshCardState.
/// </summary>
public class WCGCardInfo
{
    private long _m_lCardId;
    private WCGActorRefObj _m_arActorRef;

    private int _m_iLevel;
    private WCGActorLevel _m_alActorLevel;

    /// <summary>
    /// Config for the current level; its chip_num is the chips needed to go up, and a chip_num of
    /// -1 marks full level in refreshCardState.
    /// </summary>
    private WCGCardUpRefObj _m_crCardUpRefObj;
    /// <summary>
    /// Config for the next level; null means the card has no further level.
    /// </summary>
    private WCGCardUpRefObj _m_crNextLevelCardUpRefObj;
    private WCGRaceRefObj _m_rrRaceRef;
    private WCGActorQualityRefObj _m_aqrQuality;
    private List<WCGSkinRefObj> _m_skinRefList;

    // sv info
    private bool _m_bIsUnlocked;
    private int _m_iChipNum;
    private int _m_iCanUseNum;
    private int _m_iDailyBroughtNum;

    // cli info
    private List<LANRARIAShopGoodsPriceInfo> _m_aRriceList = new List<LANRARIAShopGoodsPriceInfo>();
    /// <summary>
    /// Set by refreshCardState or directly through CardState.
    /// </summary>
    private EWCGCradItemState _m_eCardState;
    private bool _m_bIsNewCardUnlock;
    //===============================================================Util
    public WCGCardInfo( WCGActorRefObj _actorRef, int _level )
    {
        // A null actor leaves cardId at 0 and skips the race and quality lookups; _setLevel still
        // stores the level.
        if (_actorRef != null)
        {
            _m_lCardId = _actorRef.id;
        }
        else
        {
            Debug.LogError("_actorRef == null");
        }
        _m_arActorRef = _actorRef;

        // Runs after the actor is stored, because level config is resolved through the actor.
        _setLevel(_level);

        if (_m_arActorRef != null)
        {
            _m_rrRaceRef = WCGRefCoreMgr.instance.raceMap.getRef(_m_arActorRef.raceId);
            _m_aqrQuality = WCGRefCoreMgr.instance.actorQualityMap.getRef((int)_m_arActorRef.quality);
        }
    }

    public WCGCardInfo(long _actorId, int _level)
    {
        // Resolves the actor from the table by id; if none is found, cardId stays 0 and the logged
        // error includes the requested id.
        _m_arActorRef = WCGRefCoreMgr.instance.actorMap.getRef(_actorId);
        if (_m_arActorRef != null)
        {
            _m_lCardId = _m_arActorRef.id;
            _m_rrRaceRef = WCGRefCoreMgr.instance.raceMap.getRef(_m_arActorRef.raceId);
            _m_aqrQuality = WCGRefCoreMgr.instance.actorQualityMap.getRef((int)_m_arActorRef.quality);
        }
        else
        {
            Debug.LogError("_actorRef == null, actorId:  " + _actorId);
        }

        _setLevel(_level);
    }
    public long cardId
    {
        get{return _m_lCardId;}
    }
    
    public WCGActorRefObj actorRef
    {
        get{return _m_arActorRef;}
    }
    
    public WCGActorLevel actorLevel
    {
        get { return _m_alActorLevel; }
    }

    public WCGCardUpRefObj cardUpRef
    {
        get { return _m_crCardUpRefObj;}
    }
    
    public WCGCardUpRefObj nextLevelCardUpRef
    {
        get{return _m_crNextLevelCardUpRefObj;}
    }
    
    public WCGRaceRefObj raceRef
    {
        get{return _m_rrRaceRef;}
    }
    
    public WCGActorQualityRefObj actorQualityRef
    {
        get{return _m_aqrQuality;}
    }

    public List<WCGSkinRefObj> SkinRefList
    {
        get { return _m_skinRefList; }
    }
    
	
	//cli info
    public bool isUnlocked
    {
        get{return _m_bIsUnlocked;}
    }

    public int chipNum
    {
        get{return _m_iChipNum;}
    }

    public int canUseNum
    {
        get{return _m_iCanUseNum;}
    }

    public int dailyBroughtNum
    {
        get{return _m_iDailyBroughtNum;}
    }

    public long raceId
    {
        // Gives 0 for a card without an actor.
        get { return _m_arActorRef != null ? _m_arActorRef.raceId : 0L; }
    }
	
	public bool isCanCombine
	{
        // Locked and holding at least chipCombineNum chips; 29 chips against a threshold of 29
        // counts as combinable.
        get { return !isUnlocked && !(chipNum < chipCombineNum); }
	}

	public bool isCanUse
	{
		// Usable when unlocked, or while a locked card's canUseNum is positive.
		get { return this.isUnlocked || this.canUseNum > 0; }
	}
	
	public int cardLevel
	{
		get { return _m_iLevel; }
	}
	
    public int cardLevelUIShow
    {
        // The displayed level adds the quality's offset, so level 3 with quality_lv_add 2 shows 5;
        // without a quality ref the raw level is shown.
        get {
            if (_m_aqrQuality == null)
            {
                return _m_iLevel;
            }
            return _m_iLevel + _m_aqrQuality.quality_lv_add;
        }
    }

	public List<LANRARIAShopGoodsPriceInfo> PriceList
	{
		get{return _m_aRriceList;}
	}
	
	public EWCGCradItemState CardState
	{
		get{return _m_eCardState;}
		set{_m_eCardState = value;}
	}

	public bool isNewCardUnlock
	{
		get { return _m_bIsNewCardUnlock; }
		set
		{
			// Only a real change posts CARD_NEW_UNLOCK_CHG, so setting the same value again sends
			// nothing.
			if( _m_bIsNewCardUnlock == value )
			{
				return;
			}
			_m_bIsNewCardUnlock = value;
			WinMsg.SendMsg( WinMsgType.CARD_NEW_UNLOCK_CHG, _m_lCardId );
		}
	}

    public int chipCombineNum
    {
        get 
        {
            // The actor's own combine count is used when positive; zero or less falls back to 29.
            if (_m_arActorRef.combine_chip_num > 0)
            {
                return _m_arActorRef.combine_chip_num;
            }
            return 29;
        }
    }

    public bool isCanCardUp
    {
        // Needs the card unlocked, a next level to exist, and at least the current level's
        // chip_num in chips.
        get {
            if(isUnlocked == false)
            {
                return false;
            }

            if(_m_crNextLevelCardUpRefObj == null)
            {
                return false;
            }

            return chipNum >= _m_crCardUpRefObj.chip_num;
        }
    }

    /// <summary>
    /// True only in the state where both chips and cost items suffice, so it reflects whatever
    /// refreshCardState last computed.
    /// </summary>
    public bool isCanUpgrade()
    {
        return _m_eCardState == EWCGCradItemState.WHOLE_CARD_NOT_CARD_UP;
    }

    /// <summary>
    /// Derives the card's state. Locked cards split on the combine threshold; unlocked cards are
    /// FULL_LEVEL or one of four states depending on whether chips and cost items suffice.
    /// </summary>
    public void refreshCardState( bool _needSendWinMsg = true )
    {
        // The old state is kept so a message is posted only on a real change.
        EWCGCradItemState __curState = _m_eCardState;

        if (isUnlocked == false)
        {
            if (chipNum >= chipCombineNum)
            {
                _m_eCardState = EWCGCradItemState.CHIP_CAN_COMPOSITE;
            }
            else
            {
                _m_eCardState = EWCGCradItemState.CHIP_CAN_NOT_COMPOSITE;
            }
        }
        else
        {
            // No next level, or a chip_num of -1 on the current level config, means the card
            // cannot go up.
            if (_m_crNextLevelCardUpRefObj == null || (_m_crCardUpRefObj != null && _m_crCardUpRefObj.chip_num == -1))
            {
                _m_eCardState = EWCGCradItemState.FULL_LEVEL;
            }
            else
            {
                bool __isChipEnough = false;
                bool __isResEnough = true;

                // With no current level config, chips count as not enough.
                __isChipEnough = (_m_crCardUpRefObj == null || chipNum < _m_crCardUpRefObj.chip_num) ? false : true;

                // An empty price list leaves resources counted as enough; the first unaffordable
                // item ends the scan.
                for (int i=0; i<_m_aRriceList.Count; ++i)
                {
                    if (!WCGCommon.isItemEnough(_m_aRriceList[i].uniformId, _m_aRriceList[i].num, false))
                    {
                        __isResEnough = false;
                        break;
                    }
                }
                // For example, enough chips but one cost item short gives
                // WHOLE_CARD_RES_NOT_ENOUGH, and both enough gives WHOLE_CARD_NOT_CARD_UP, the
                // only state isCanUpgrade accepts.
                if (!__isChipEnough && !__isResEnough)
                {
                    _m_eCardState = EWCGCradItemState.WHOLE_CARD_ALL_NOT_ENOUGH;
                }
                else if (__isChipEnough && !__isResEnough)
                {
                    _m_eCardState = EWCGCradItemState.WHOLE_CARD_RES_NOT_ENOUGH;
                }
                else if (!__isChipEnough && __isResEnough)
                {
                    _m_eCardState = EWCGCradItemState.WHOLE_CARD_CHIP_NOT_ENOUGH;
                }
                else
                {
                    _m_eCardState = EWCGCradItemState.WHOLE_CARD_NOT_CARD_UP;
                }
            }
        } // end of if (isUnlocked == false)

        // Callers that handle messages themselves pass false.
        if (__curState != _m_eCardState && _needSendWinMsg)
        {
            WinMsg.SendMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, this);
        }
    }

    /// <summary>
    /// Overwrites the server fields, lets _setLevel re-resolve level config and rebuild the price
    /// list, then refreshes state silently. Returns false only for a null record.
    /// </summary>
    public bool onUpdateCardInfo(ZALSALIO_PlayerCardInfo _data)
    {
        if (_data == null)
        {
            return false;
        }
        
        _m_bIsUnlocked = _data.getIsUnLocked();
        _m_iChipNum = _data.getChipNum();
        _m_iCanUseNum = _data.getCanUseNum();
        _m_iDailyBroughtNum = _data.getDailyBroughtNum();
        // The level has to be set before the refresh, because the state reads that level's config
        // and prices.
        _setLevel(_data.getLevel());
        refreshCardState(false);
        return true;
    }

    public override string ToString()
    {
        string _str = string.Format("cardId:  {0}, IsUnlocked: {1}, chipNum: {2}, combine_chip_num: {3},canUseNum: {4}, dailyBroughtNum: {5}, isCanCardUp: {6}"
            , _m_lCardId, isUnlocked, chipNum, chipCombineNum, canUseNum, dailyBroughtNum, isCanCardUp);
        return _str;
    }

    protected void _setLevel(int _level)
    {
        _m_iLevel = _level;

        if (_m_arActorRef != null)
        {
            _m_alActorLevel = _m_arActorRef.GetLevelInfo(_m_iLevel);
            _m_crCardUpRefObj = _m_arActorRef.getCardUpLevelRef(_m_iLevel);
            // The next-level config is looked up at level + 1; a null result later reads as full
            // level.
            _m_crNextLevelCardUpRefObj = _m_arActorRef.getCardUpLevelRef(_m_iLevel + 1);
        }
        
        // The price list is rebuilt only when config for the current level exists; each cost entry
        // is converted through the player resource manager.
        if (_m_crCardUpRefObj != null)
        {
            _m_aRriceList.Clear();
            for (int i = 0; i < _m_crCardUpRefObj.card_up_cost_list.Count; ++i)
            {
                _m_aRriceList.Add(WCGPlayerResourceMgr.instance.transfromUnifromInfo(_m_crCardUpRefObj.card_up_cost_list[i]));
            }
        }
    }

    /// <summary>
    /// The list is created with the first skin, and the same skin object is added only once.
    /// </summary>
    public void AddSkinRef(WCGSkinRefObj _skinRef)
    {
        if (_m_skinRefList == null)
        {
            _m_skinRefList = new List<WCGSkinRefObj>();
        }

        if (_m_skinRefList.Contains(_skinRef))
        {
            return;
        }

        _m_skinRefList.Add(_skinRef);
    }

    /// <summary>
    /// Returns null when no skins are bound or none matches the id; null entries are skipped.
    /// </summary>
    public WCGSkinRefObj getSkinRef(long _skinID)
    {
        if (_m_skinRefList == null)
        {
            return null;
        }

        WCGSkinRefObj __skin = null;
        for (int i = 0; i < _m_skinRefList.Count; ++i)
        {
            __skin = _m_skinRefList[i];
            if (__skin == null)
            {
                continue;
            }

            if (__skin.id == _skinID)
            {
                return __skin;
            }
        }

        return null;
    }
}

/// <summary>
/// Wraps one server skin record: it resolves the skin's reference data and turns the remaining time
/// into an absolute expiry checked against the realtime clock.
/// </summary>
public class WCGCardSkinInfo
{
    public WCGCardSkinInfo(ZALSALIO_Skininfo _skinInfo)
    {
        SetData(_skinInfo);
    }

    public long SkinId
    {
        get {
            // Gives 0 when the skin id has no table entry or no data was set.
            return _m_dSkinRef == null ? 0 : _m_dSkinRef.id;
        }
    }

    public long actorID
    {
        get
        {
            return _m_dSkinRef == null ? 0 : _m_dSkinRef.actor_id;
        }
    }

    public WCGSkinRefObj SkinRef
    {
        get { return _m_dSkinRef; }
    }

    public bool canUse
    {
        get { return _m_bCanUse; }
    }

    public bool canSendUpdate
    {
        // True only after a checkRemainTime call that moved from usable to expired; the next call
        // clears it, since both flags then read false.
        get { return _m_bLastCanUse && !_m_bCanUse; }
    }

    public long skinPropertyID
    {
        get
        {
            return _m_dSkinRef == null ? 0 : _m_dSkinRef.detal_id;
        }
    }
    /// <summary>
    /// Returns -1 for a permanent skin, the seconds remaining while active, and -2 once expired. An
    /// expiry at 130 checked at 120 returns 10; checked at 131 it returns -2 and canUse becomes
    /// false.
    /// </summary>
    public float checkRemainTime()
    {
        // The previous canUse is saved first so canSendUpdate can detect the transition.
        _m_bLastCanUse = _m_bCanUse;
        if (_m_lRemainTime == -1f)
        {
            _m_bCanUse = true;
            return -1f;
        }

        float __time = _m_lRemainTime - Time.realtimeSinceStartup;
        if( __time > 0 )
        {
            _m_bCanUse = true;
            return __time;
        }
        _m_bCanUse = false;
        return -2f;
    }

    public bool IsUsing
    {
        get { return _m_bIsUsing; }
    }

    public void SetData(ZALSALIO_Skininfo _skinInfo)
    {
        // A null record leaves every field unchanged.
        if (_skinInfo == null)
        {
            return;
        }

        _m_dSkinRef = WCGRefCoreMgr.instance.skinMap.getRef(_skinInfo.getSkinId());
        float __time = _skinInfo.getRemaniningTime();
        // -1 marks a permanent skin and is stored as is; other values are relative seconds turned
        // into an absolute time on realtimeSinceStartup, so 30 at time 100 stores 130.
        if (__time == -1)
        {
            _m_lRemainTime = __time;
        }
        else
        {
            _m_lRemainTime = Time.realtimeSinceStartup + _skinInfo.getRemaniningTime();
        }
        _m_bIsUsing = _skinInfo.getIsUsing();
        // Sets canUse right away; on a new object the previous value is false, so canSendUpdate
        // starts false.
        checkRemainTime();
    }

    /// <summary>
    /// Holds either -1 or an absolute realtimeSinceStartup expiry.
    /// </summary>
    private float _m_lRemainTime;
    private bool _m_bIsUsing;
    private WCGSkinRefObj _m_dSkinRef;
    private bool _m_bCanUse;
    private bool _m_bLastCanUse;
}
