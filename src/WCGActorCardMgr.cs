/*
 * Keeps one team's unit cards and runs their production along the battle timeline. The constructor
 * builds one CardProduce for each race actor and each selected card. Later calls find a card by
 * actor id and change its queued count, its standby count or their pending operation counts, then
 * post a change notification. Tick runs three passes: advance running production, refund queues
 * that have no building, then start new production while team population is below the cap, keeping
 * a running population total. ActorCreate and ActorDeath keep each card's building links and its
 * standby and battle unit lists in step with the map.
 */
using System ;
using System.Collections.Generic ;
using UnityEngine ;

/// <summary>
/// Lookups by actor id scan the list in order and stop at the first match. If two cards share an
/// id, id-based calls only ever reach the earlier one.
/// </summary>
public class WCGActorCardMgr
{
	private WCGBattleTeam					_m_tTeam					   ;
	private List<CardProduce>				_m_lProduceList								;
	/// <summary>
	/// Sum of cost_population over cards that are producing. Tick changes it by deltas, and
	/// initCaclPopulationCount rebuilds it from scratch.
	/// </summary>
	private long							_m_lPopulationCount							;

	public System.Action<CardProduce>		onProductStateChg							;
	public System.Action<CardProduce>		onProductDone							    ;
	/// <summary>
	/// Raised synchronously by replaceSelectedCard with the old ref and level followed by the new
	/// ref and level.
	/// </summary>
	public System.Action<WCGActorRefObj,int,WCGActorRefObj,int>		onCardSelectReplace ;
	/// <summary>
	/// Raised through WCGCommonActionMonoTask, so listeners run later and not inside the
	/// addNewActor call.
	/// </summary>
	public System.Action<WCGActorRefObj,int>		                onAddNewActorToTeam ;
	public System.Action<long>                                      onPreBuildPopulationCountChg;

	/// <summary>
	/// Race actors are added first at level 1, then the selected cards at their own levels. Ids
	/// missing from actorMap are skipped. If _selectCard or RaceObj is null, the list stays empty
	/// and Count is 0. Skin id is 0 when the team has no Player.
	/// </summary>
	public WCGActorCardMgr( WCGBattleTeam				_team				    ,
								List<WCGLinkActor>		_selectCard				)
	{
		_m_tTeam			      = _team		 ;

		_m_lProduceList = new List<CardProduce>() ;

		if( null == _selectCard	 
			|| null == _team.RaceObj )
			return ;

		for( int i = 0 ; i < _team.RaceObj.race_actor_list.Count ; ++i ){
			WCGActorRefObj arro = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef( _team.RaceObj.race_actor_list[i] );
			if( null == arro )
				continue ;

            _m_lProduceList.Add(new CardProduce(arro, 1, this, _m_tTeam.Player == null ? 0 : _m_tTeam.Player.getActorSkinID(arro.id)));
		}

		for( int i = 0 ; i < _selectCard.Count ; ++i ){
			WCGActorRefObj arro = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef( _selectCard[i].Id );
			if( null == arro )
				continue ;

            // A level of 0 or less is replaced by battleStageLevel inside the CardProduce
            // constructor.
            _m_lProduceList.Add(new CardProduce(arro, _selectCard[i].level, this, _m_tTeam.Player == null ? 0 : _m_tTeam.Player.getActorSkinID(arro.id)));
		}
	}

	public int Count
	{
		get{
			return _m_lProduceList.Count ;
		}
	}

	/// <summary>
	/// Indexes by position. Cards keep their construction order, appended cards go last, and a
	/// replaced card moves to the end.
	/// </summary>
	public CardProduce this[int i]
	{
		get{
			return _m_lProduceList[i] ;
		}
	}

	public long PopulationCount
	{
		get
		{
			return _m_lPopulationCount ;
		}
	}

	/// <summary>
	/// Hero actors are ignored. Nothing checks for an existing card with the same id, and id
	/// lookups will find the earlier card first.
	/// </summary>
	public void addNewActor( WCGActorRefObj _actroRef ,
						     int			_actorLevel,
							 long			_timeline )
	{
		if( _actroRef.actor_type == EWCGActorType.HERO )
			return ;
		_m_lProduceList.Add( new CardProduce( _actroRef  ,
											  _actorLevel,
											  this       ,
                                              _m_tTeam.Player == null ? 0 :_m_tTeam.Player.getActorSkinID(_actroRef.id) ) ) ;

		if( null != onAddNewActorToTeam ){
			WCGCommonActionMonoTask.dealAction( delegate{
			    onAddNewActorToTeam( _actroRef  ,
							         _actorLevel);
			} );
		}
	}

	/// <summary>
	/// Resolves both ids to refs. If either is unknown, nothing changes and no callback fires.
	/// </summary>
	public void replaceSelectedCard( long	_fromCardId		,
			                         int	_fromCardLevel  ,
		                             long   _toCardId		,
			                         int	_toCardLevel	)
	{
		WCGActorRefObj	fromCardRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef( _fromCardId ) ;
		if( null == fromCardRef )
			return ;
		WCGActorRefObj	toCardRef	= WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef( _toCardId ) ;
		if( null == toCardRef )
			return ;

		replaceSelectedCard( fromCardRef ,
							 _fromCardLevel,
							 toCardRef ,
							 _toCardLevel ) ;
	}

	/// <summary>
	/// The match uses reference equality on the actor ref plus the exact level, and only the first
	/// match is replaced. The new card is built before the search, so with no match it is dropped
	/// and the list is unchanged.
	/// </summary>
	public void replaceSelectedCard( WCGActorRefObj	_fromCardRef  ,
			                         int			_fromLevel	  ,
		                             WCGActorRefObj _toCardRef	  ,
			                         int			_toLevel	  )
	{
        CardProduce newCardProduce = new CardProduce(_toCardRef, _toLevel, this, _m_tTeam.Player == null ? 0 : _m_tTeam.Player.getActorSkinID(_toCardRef.id));

        CardProduce		cp			 = null		        ;

		for( int i = 0 ; i < _m_lProduceList.Count ; ++i ){
			cp = _m_lProduceList[i] ;

			if( null == cp )
				continue ;

			if( cp.ActorData == _fromCardRef
				&& cp.level == _fromLevel ){
				// Removing and then appending puts the replacement at the end and shifts later
				// indices down by one. The break stops the loop before it walks the shifted list.
				_m_lProduceList.RemoveAt( i ) ;
				_m_lProduceList.Add( newCardProduce ) ;

				if( null != onCardSelectReplace ){
					onCardSelectReplace( _fromCardRef,
										 _fromLevel  ,
										 _toCardRef  ,
										 _toLevel    );
				}
				break ;
			}
		}

	}

	/// <summary>
	/// Adds to the real queue of the first card with this id, and ignores unknown ids. The Remove
	/// variants apply no lower bound. Each change posts a notification through
	/// WCGProduceChgMonoTask.
	/// </summary>
	public void AddProduce(long _actorId, int _num)
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				cp._AddProduce(_num) ;
				WCGProduceChgMonoTask.dealAction(this, cp);
				break ;
			}
		}
	}

	public void RemoveProduce(long _actorId, int _num)
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				cp._RemoveProduce(_num) ;
				WCGProduceChgMonoTask.dealAction(this, cp);
				break ;
			}
		}
	}

	/// <summary>
	/// Operation counts are pending amounts shown through ViewProduceCount and ViewHaveCount.
	/// fromProduceInfo sets them back to zero.
	/// </summary>
	public void AddOperationProduce(long _actorId, int _num)
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				cp._AddOperationProduce(_num) ;
				WCGProduceChgMonoTask.dealAction(this, cp);
				break ;
			}
		}
	}

	public void RemoveOperationProduce(long _actorId, int _num)
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				cp._RemoveOperationProduce(_num) ;
				WCGProduceChgMonoTask.dealAction(this, cp);
				break ;
			}
		}
	}

	/// <summary>
	/// Spawns _count units at once near the card's building, then has the team re-run its
	/// population change. _m_lPopulationCount is not touched here.
	/// </summary>
	public void AddCard( long _actorId, int _count, int _deep, long _timeline )
	{
		if( null == _m_lProduceList )
			return ;
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				cp.addActor( _count, _deep,_timeline ) ;

				_m_tTeam.executePopulationChg() ;

				WCGProduceChgMonoTask.dealAction(this, cp);
				return ;
			}
		}
	}

	/// <summary>
	/// _recList is cleared only when a card matches, so for an unknown id it keeps its old
	/// contents. On failure the error is logged but the notification is still posted.
	/// </summary>
	public void RemoveHave( long _actorId, int _count, List<WCGActorLogic> _recList)
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				_recList.Clear() ;

				if (!cp.RemoveHave(_count, _recList))
				{
					Debug.LogError ("Remove Actor: " + _actorId + " Count: " + _count + " Fail!!!");
				}

				WCGProduceChgMonoTask.dealAction(this, cp);
				return ;
			}
		}
	}

	public void RemoveOperationHave(long _actorId, int _count)
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				cp._RemoveOperationHave(_count) ;
				WCGProduceChgMonoTask.dealAction(this, cp);
				break ;
			}
		}
	}

	public void AddOperationHave(long _actorId, int _count)
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				cp._AddOperationHave(_count) ;
				WCGProduceChgMonoTask.dealAction(this, cp);
				break ;
			}
		}
	}

	/// <summary>
	/// Compares against real plus pending queue counts. For example, a queue of 2 with a pending -1
	/// gives a view of 1, so asking for 2 returns false. An unknown id returns false.
	/// </summary>
	public bool OperationProduceEnough(long _actorId, int _count)
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				return cp.ViewProduceCount >= _count ;
			}
		}
		return false ;
	}

	public bool OperationHaveEnough(long _actorId, int _count)
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				return cp.ViewHaveCount >= _count ;
			}
		}
		return false ;
	}

	/// <summary>
	/// Returns RealHaveCount, without the pending operation count, and returns 0 for an unknown id.
	/// </summary>
	public int CardProduceViewHaveCount(long _actorId)
	{
		for(int i = 0;i<_m_lProduceList.Count;i++)
		{
			CardProduce cp = _m_lProduceList[i];
			if(cp.ID == _actorId)
			{
				return cp.RealHaveCount;
			}
		}
		return 0;
	}

	public CardProduce GetProduce( long _actorId )
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ID == _actorId )
			{
				return cp ;
			}
		}
		return null ;
	}

	/// <summary>
	/// Every card is checked with no early exit, so one death can update several cards.
	/// </summary>
	public void ActorDeath( WCGActorLogic _actor, long _timeline )
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			// These branches exclude each other per card. When a building dies, cards that need it
			// lose it and cards with that actor at that level are not treated as a unit death in
			// the same call. Here the condition is matched against the dead actor's id, the card
			// level and the building the card holds.
			if( cp.ActorLevel.condition_actor == _actor.ActorRef.id
				&& cp.level == _actor.level
				&& cp.ConditionActor == _actor )
			{
				cp._conditionDie( _timeline ) ;

				WCGProduceChgMonoTask.dealAction( this, cp ) ;
			}
            else if( cp.conditionPrimeBuildingLevelInfo != null
                     && cp.conditionPrimeBuildingRef.id == _actor.ActorRef.id
                     && cp.conditionPrimeBuildingLevel == _actor.level )
            {
                cp._conditionPrimeDie( _timeline ) ;

                WCGProduceChgMonoTask.dealAction( this, cp ) ;
            }
			else
			{
				// Counts as a unit death only when both the actor id and the level match the card.
				if( cp.ActorData.id == _actor.ActorRef.id
					&& cp.level == _actor.level)
				{
					cp._actorDeath( _actor ) ;

					WCGProduceChgMonoTask.dealAction( this, cp ) ;
				}
			}
		}
	}

	/// <summary>
	/// Unlike ActorDeath, the condition branch matches any level of the building. _conditionCreate
	/// then keeps only a higher-level building. A card that takes the condition branch never counts
	/// the actor as one of its own units.
	/// </summary>
	public void ActorCreate( WCGActorLogic _actor )
	{
		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			CardProduce cp = _m_lProduceList[i] ;
			if( cp.ActorLevel.condition_actor == _actor.ActorRef.id )
			{
				cp._conditionCreate( _actor ) ;

				WCGProduceChgMonoTask.dealAction( this, cp ) ;
			}
            else if( cp.conditionPrimeBuildingLevelInfo != null
                     && cp.conditionPrimeBuildingRef.id == _actor.ActorRef.id
                     && cp.conditionPrimeBuildingLevel == _actor.level )
            {
                cp._conditionPrimeCreate( _actor ) ;

                WCGProduceChgMonoTask.dealAction( this, cp ) ;
            }
			else
			{
				if(cp.ActorData.id == _actor.ActorRef.id
					&& cp.level == _actor.level)
				{
					cp._actorCreate( _actor ) ;

					WCGProduceChgMonoTask.dealAction( this, cp ) ;
				}
			}
		}
	}

    /// <summary>
    /// The two checks are independent, so one card can take both updates. The prime-building link
    /// is not checked here.
    /// </summary>
    public void initActorCreate(WCGActorLogic _actor)
    {
        for (int i = 0; i < _m_lProduceList.Count; ++i)
        {
            CardProduce cp = _m_lProduceList[i];
            if (cp.ActorLevel.condition_actor == _actor.ActorRef.id)
            {
                cp._conditionCreate(_actor);

                WCGProduceChgMonoTask.dealAction(this, cp);
            }

            if (cp.ActorData.id == _actor.ActorRef.id
                && cp.level == _actor.level)
            {
                cp._actorCreate(_actor);

                WCGProduceChgMonoTask.dealAction(this, cp);
            }
        }
    }

	/// <summary>
	/// For cards whose condition building id and level match the actor, reinitialises the AI of all
	/// their units. No notification is posted.
	/// </summary>
	public void reinitChildAI(WCGActorLogic _actor, long _timeline)
	{
		for (int i = 0; i < _m_lProduceList.Count; ++i)
		{
            CardProduce cp = _m_lProduceList[i];
			if(cp.ActorLevel.condition_actor == _actor.ActorRef.id
				&& cp.level == _actor.level)
			{
				cp.reinitAllAI( _timeline );
			}
		}
	}

	/// <summary>
	/// Finds the card by the recycled actor's own id. A notification is posted only when
	/// recycleActor accepted the unit.
	/// </summary>
	public void RecycleActor(WCGActorLogic _actor,
		                     int			_deep,
							 long			_timeline )
	{
		CardProduce		ctp	 = GetProduce( _actor.ActorRef.id ) ;
		if( null == ctp )
			return ;

		if( ctp.recycleActor( _actor  ,
			                  _deep	 ,	
							  _timeline ) )
		{
			WCGProduceChgMonoTask.dealAction( this, ctp ) ;
		}
	}
    /// <summary>
    /// The pass order matters: finished or abandoned production gives population back before pass
    /// three checks the cap. For example, card A finishes with cost 2 (delta -2) and card B starts
    /// with cost 2 (delta +2). The total is unchanged, so the team is not notified.
    /// </summary>
    public void Tick(long _timeLine, long _maxPopilation )
    {
		CardProduce		cp	 = null		        ;
		long			prePopCount = _m_lPopulationCount ;
		int				popDelta	= 0			  ;

        for (int i = 0; i < _m_lProduceList.Count; ++i)
        {
            cp = _m_lProduceList[i];

            if (null == cp)
                continue;

			// Reset on every card because _CheckProduceProgress writes the delta only on some
			// paths.
			popDelta = 0 ;
			bool	produceDone		= cp._CheckProduceProgress( _timeLine, ref popDelta )	 ;
			if( produceDone )
			{
				WCGProduceChgMonoTask.dealAction( this, cp ) ;
				WCGProduceDoneMonoTask.dealAction( this, cp ) ;
			}
			_m_lPopulationCount += popDelta ;
        }

		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			cp = _m_lProduceList[i] ;

			if( null == cp )
				continue ;

			// A card with a queue but no building has its queue refunded and zeroed, so pass three
			// cannot start it.
			cp._CheckProduceEnable( _timeLine ) ;
		}

		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			cp = _m_lProduceList[i] ;

			if( null == cp )
				continue ;

			// The cap is checked against the team's population, not this total. The break means
			// cards later in the list do not start this tick.
			if( _m_tTeam.population >= _maxPopilation )
				break ;

			// popDelta may still hold a value from pass one. It is added only when a start
			// succeeds, which overwrites it with cost_population.
			if( cp._CheckStartProduce( _timeLine, ref popDelta ) )
			{
				_m_lPopulationCount += popDelta ;
			}
		}

		// Notifies the team at most once per tick, and only if the total really changed.
		if( prePopCount != _m_lPopulationCount )
		{
			_m_tTeam.executePopulationChg() ;
		}

    }

	/// <summary>
	/// Clears only the unit lists. Counts, timers and building links stay.
	/// </summary>
	public void resetBattleInfo()
	{
		CardProduce		cp	 = null		        ;

		for( int i = 0 ; i < _m_lProduceList.Count ; ++i )
		{
			cp = _m_lProduceList[i] ;

			if( null == cp )
				continue ;

			cp.resetCardProduceBattleInfo() ;
		}
	}

	/// <summary>
	/// Rebuilds the total from InProduce flags, for example cards producing with costs 3 and 5 give
	/// 8. This is needed after fromProduceInfo, because Tick only applies deltas.
	/// </summary>
	public void initCaclPopulationCount()
	{
		_m_lPopulationCount = 0	;

		for( int i = 0 ; i < Count ; ++i )
		{
			CardProduce		cp	 =	this[i] ;

			_m_lPopulationCount += (cp.InProduce) ?  
									cp.ActorLevel.cost_population :
									0	;
		}
	}

	public void discard()
	{
		onPreBuildPopulationCountChg		= null ;
		onProductDone						= null ;
		onProductStateChg					= null ;
		onCardSelectReplace					= null ;
		onAddNewActorToTeam					= null ;
	}

	/// <summary>
	/// True when more is queued than the one unit in progress. A view of 1 while producing gives
	/// false, a view of 1 while idle gives true, and a view of 2 gives true. View counts include
	/// pending operation amounts.
	/// </summary>
	public bool hasPendingProduction()
	{
		CardProduce cp = null ;

		for( int i = 0 ; i < _m_lProduceList.Count ; ++i ){
			cp = _m_lProduceList[i] ;
			if( null == cp )
				continue ;

		  	if( cp.ViewProduceCount > 1
				|| ( cp.ViewProduceCount > 0
					 && false == cp.InProduce ) ){
				return true ;
			}
		}

		return false ;
	}

	/// <summary>
	/// State for one card. It holds real and pending queue and standby counts, a standby list of
	/// DEFENCE units sorted by Sid, a battle list, links to the producing building and its
	/// prerequisite, and the production timer.
	/// </summary>
	public class CardProduce
	{
		public WCGSkinPropertyRefObj SkinPropertyRef
		{
			get
			{
				return _m_dSkinPropertyRef;
			}
		}

		public WCGSkinRefObj SkinRef
		{
			get
			{
				return _m_dSkinRef;
			}
		}

		public int				produceCount
		{
			get{
				return _m_iProduceCount ;
			}
		}

		public int				ViewProduceCount
		{
			get{
				return (_m_iProduceCount + _m_iOperationProduceCount) ;
			}
		}

		public int				ViewHaveCount
		{
			get{
				return (_m_iHaveCount + _m_iOperationHaveCount) ;
			}
		}

		public int				RealHaveCount
		{
			get{
				return _m_iHaveCount ;
			}
		}

		/// <summary>
		/// Goes up on each created unit and down on each death, whichever list the unit is in.
		/// </summary>
		public int				BattleCount
		{
			get{
				return _m_iBattleCount ;
			}
		}

		public bool				InProduce
		{
			get{
				return _m_bInProduce ;
			}
		}

		public long				ID
		{
			get{
				return 	_m_sActorData.id ;
			}
		}

		public int				level
		{
			get{
				return _m_iLevel ;
			}
		}
		
		/// <summary>
		/// Adds quality_lv_add when a quality ref was found. For example, level 3 with an add of 2
		/// shows 5.
		/// </summary>
		public int cardLevelUIShow
		{
			get{
				if (_m_aqrQuality == null)
					return _m_iLevel;
				else
					return _m_iLevel + _m_aqrQuality.quality_lv_add;
			}
		}

		public WCGActorLevel	ActorLevel
		{
			get{
				return _m_sLevelInfo ;
			}
		}

		public WCGActorRefObj	ActorData
		{
			get{
				return _m_sActorData ;
			}
		}
		
		public WCGActorLogic	ConditionPrimeActor
		{
			get{
				return _m_sConditionPrimeActor ;
			}
		}

		public WCGActorLogic	ConditionActor
		{
			get{
				return _m_sConditionActor ;
			}
		}
		
		/// <summary>
		/// True only while a building is linked and the real queue is above zero.
		/// </summary>
		public bool				needProduce
		{
			get{
				return ( null != _m_sConditionActor
						 && _m_iProduceCount > 0 ) ;
			}
		}

		/// <summary>
		/// Resolved once in the constructor from the level info's condition_actor, at the card's
		/// own level.
		/// </summary>
		public WCGActorRefObj conditionBuildingRef
		{
			get{
				return _m_arConditionBuildingRef ;
			}
		}

		public int conditionBuildingLevel
		{
			get{
				return _m_iConditionBuildingLevel ;
			}
		}

		public WCGActorLevel conditionBuildingLevelInfo
		{
			get{
				return _m_arConditionBuildingLevel ;
			}
		}

		/// <summary>
		/// Stays null when the condition building has no level info at the card's level, or when
		/// its premise_building is not found.
		/// </summary>
		public WCGActorRefObj conditionPrimeBuildingRef
		{
			get{
				return _m_arConditionPrimeBuildingRef ;
			}
		}

		public int conditionPrimeBuildingLevel
		{
			get{
				return _m_iConditionPrimeBuildingLevel ;
			}
		}

		public WCGActorLevel conditionPrimeBuildingLevelInfo
		{
			get{
				return _m_arConditionPrimeBuildingLevel ;
			}
		}

        /// <summary>
        /// Spawns at free points around the building centre in DEFENCE state, owned by the
        /// building. When no free point is found, that unit is skipped, so fewer than _count may
        /// appear. Counts are not changed here, and nothing happens without a building.
        /// </summary>
        public void addActor( int _count, int _deep, long _timeline )
		{
			if( null == _m_sConditionActor )
				return ;
			DLMapPos	pos = _m_sConditionActor.CenterPos ;

			for( int l = 0 ; l < _count ; ++l )
			{

				DLMapPos	epos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint( _m_sCardMgr._m_tTeam.BattleMgr.Map, 
	                                                                                                  pos.x							 ,
	                                                                                                  pos.z							 ,
	                                                                                                  ActorData.move_type			 ,
	                                                                                                  -1		                     ,
	                                                                                                  -1							     ) ;
				if( false == object.ReferenceEquals(null,epos) )
				{
					_m_sCardMgr._m_tTeam.BattleMgr.CreateActor( epos                             ,
	                                                            _m_sCardMgr._m_tTeam	         ,
	                                                            ActorData			             ,
	                                                            level                            ,
                                                                _m_dSkinPropertyRef == null ? 0 : _m_dSkinPropertyRef.skin_id,
	                                                            _m_sConditionActor				 ,
	                                                            EWCGActorOpState.DEFENCE         ,
	                                                            _deep							 ,
	                                                            _timeline						 ) ;
				}
			}
		}

		/// <summary>
		/// Refuses the unit if it or the building is missing or dead, or if the unit's actor id
		/// differs from this card's.
		/// </summary>
		public bool recycleActor(WCGActorLogic _actorLogic,
			                     int			_deep,
								 long			_timeline )
		{
			if( null == _actorLogic
				|| null == _m_sConditionActor
				|| _m_sConditionActor.IsDeath()
				|| _actorLogic.ActorRef.id != ActorData.id
				|| _actorLogic.IsDeath() )
				return false ;

			// Only a unit taken from the battle list goes back to standby and raises the standby
			// count. A unit already on standby is relocated without being counted twice.
			if( _m_lBattleActorList.Remove( _actorLogic ) ){
				_addDefaultActor( _actorLogic ) ;
				_AddHave( 1 ) ;
			}

			DLMapPos	pos = _m_sConditionActor.CenterPos ;
			DLMapPos	epos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint( _m_sCardMgr._m_tTeam.BattleMgr.Map, 
                                                                                                    pos.x							 ,
                                                                                                    pos.z							 ,
                                                                                                    ActorData.move_type			 ,
                                                                                                    -1		                     ,
                                                                                                    -1							     ) ;

			_actorLogic.RecycleTo( epos, _deep, _timeline ) ;

			// The back-to-city callback is deferred through WCGCommonActionMonoTask.
			if( null != _actorLogic.BelongTeam
				&& null != _actorLogic.BelongTeam.onBackToCityDone ){
				WCGCommonActionMonoTask.dealAction( delegate{
				_actorLogic.BelongTeam.onBackToCityDone( _actorLogic.ActorRef.id ) ;
				} ) ;
			}

			return true ;
		}
		
		/// <summary>
		/// The count is subtracted before any units are popped. If a null or dead unit turns up,
		/// the method returns false, and earlier units are already in _recList and on the battle
		/// list.
		/// </summary>
		public bool				RemoveHave( int _count, List<WCGActorLogic> _recList )
		{
			if( null == _recList )
				return false ;
			if( false == _RemoveHave( _count ) )
				return false ;

			WCGActorLogic	w = null ;
			for( int i = 0 ; i < _count ; ++i ){
				w = _popMaxHpWaitingActor() ;
				if( null == w
					|| w.IsDeath() )
					return false ;
				_recList.Add( w ) ;
			}

			return true ;
		}

		/// <summary>
		/// Keeps standby units sorted by ascending Sid by inserting before the first larger Sid.
		/// For example, Sids 3 and 7 with a new 5 become 3, 5, 7. A unit with an equal Sid goes
		/// after the existing ones.
		/// </summary>
		protected void _addDefaultActor( WCGActorLogic _actor )
		{
			if( null == _actor )
				return ;

			for( int i = 0 ; i < _m_lDefaultActorList.Count ; ++i ){
				if( _m_lDefaultActorList[i].Sid > _actor.Sid ){
					_m_lDefaultActorList.Insert( i, _actor ) ;
					return ;
					}
			}

			_m_lDefaultActorList.Add( _actor ) ;
		}
		
		/// <summary>
		/// Takes the standby unit with the highest HP and moves it to the battle list. The
		/// comparison is strict, so on a tie the earliest (lowest Sid) wins. For example, HPs 50,
		/// 80, 80 pick index 1.
		/// </summary>
		protected WCGActorLogic	_popMaxHpWaitingActor()	
		{
			if( _m_lDefaultActorList.Count <= 0 )
				return null ;

			WCGActorLogic	w = _m_lDefaultActorList[0] ;
			int				i = 0 ;
			long			maxHp = w.valueMgr.HP ;
			long			hp	= 0 ;
			for( int l = 1 ; l < _m_lDefaultActorList.Count ; ++l ){

				hp = _m_lDefaultActorList[l].valueMgr.HP ;

				if( hp - maxHp > 0.001f ){
					maxHp = hp ;
					w = _m_lDefaultActorList[l] ;
					i = l ;
				}
			}

			_m_lDefaultActorList.RemoveAt( i ) ;
			_m_lBattleActorList.Add( w ) ;
			return w ;
		}

		protected internal void		_AddHave( int _count )
		{
			_m_iHaveCount += _count ;
		}
		
		/// <summary>
		/// Undoes the subtraction if it would go negative. For example, a count of 2 minus 3 is
		/// restored to 2 and returns false.
		/// </summary>
		protected internal bool		_RemoveHave( int _count )
		{
			_m_iHaveCount -= _count ;

			if( _m_iHaveCount < 0 ){
				_m_iHaveCount += _count ;
				return false ;
			}

			return true ;
		}
		
		protected internal void		_AddOperationHave( int _count )
		{
			_m_iOperationHaveCount += _count ;

		}
		
		protected internal void		_RemoveOperationHave( int _count )
		{
			_m_iOperationHaveCount -= _count ;
		}
		
		protected internal void		_AddProduce( int _count )
		{
			_m_iProduceCount += _count ;
		}
		
		protected internal void		_RemoveProduce( int _num )
		{
			_m_iProduceCount -= _num ;
		}

		protected internal void		_AddOperationProduce( int _num )
		{
			_m_iOperationProduceCount += _num ;
		}
		
		protected internal void		_RemoveOperationProduce( int _num )
		{
			_m_iOperationProduceCount -= _num ;
		}
		
		/// <summary>
		/// With no building, gives back produce_cost multiplied by the queued count to the team's
		/// resources and empties the queue.
		/// </summary>
		protected internal void	_CheckProduceEnable( long _timeLine )
		{
			if( null == _m_sConditionActor
				&& 0 < _m_iProduceCount ){
				_m_sCardMgr._m_tTeam.ResourceMgr.AddResources( ActorLevel.produce_cost	,
															   _m_iProduceCount	,
                                                               _timeLine			        ) ;
	            _m_iProduceCount = 0 ;
				if( WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug )
					StringLog.AddLog( _timeLine, string.Format( "清空生产并返还资源 单位id:{0}  生产数量:{1} ", 
															    _m_sActorData.id                         , 
															    _m_iProduceCount                         ) ) ;
			}
		}

		/// <summary>
		/// Starts one unit. It resets the timer, marks the building as working and reports
		/// cost_population. On false it leaves _populationChg untouched.
		/// </summary>
		protected internal bool	_CheckStartProduce( long _timeLine, 
			                                        ref int _populationChg )
		{
			if( _m_bInProduce )
				return false ;

			if( null == _m_sConditionActor
				|| 0 >= _m_iProduceCount )
                return false;

			if( WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug )
				StringLog.AddLog( _timeLine, string.Format( "开始生产 单位id:{0}  生产数量:{1}  拥有数量:{2}", 
					                                        _m_sActorData.id                         , 
															_m_iProduceCount                         ,
                                                            _m_iHaveCount                            ) ) ;

			_m_fProduceTime     = 0		;
			_m_bInProduce       = true	;
			
			
			_m_sConditionActor.workingStateChg( true, 0, _timeLine ) ;

			_populationChg      = _m_sLevelInfo.cost_population ;
			return true					;
		}


		protected internal bool	_CheckProduceProgress( long _timeLine,
															ref int		_populationChg)
		{
			if( false == _m_bInProduce )
				return false ;

			//castle may be dead
			if( 0        >= _m_iProduceCount 
				|| null == _m_sConditionActor )
			{
				if( WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug )
					StringLog.AddLog( _timeLine, string.Format( "返还一个生产单位 单位id:{0}  生产数量:{1}  拥有数量:{2}", 
						                                        _m_sActorData.id                         , 
															    _m_iProduceCount                         ,
                                                                _m_iHaveCount                            ) ) ;

				// The queue was emptied or the building was lost mid-run. Production stops, the
				// population is handed back and no completion is reported.
				_m_bInProduce = false ;
				
				_populationChg	= -_m_sLevelInfo.cost_population ;
				return false;
			}

			// Progress per tick is 100 scaled by the building and team bonuses. With bonuses of
			// 2000 and 500 it is 100*12500/10000 = 125, so a produce_time of 1000 takes 8 ticks.
			// With no bonus it is 100.
			long	addP = (null != _m_sConditionActor) ? 
				_m_sConditionActor.GetProperty( EWCGPropertyType.PRODUCE_PER ) : 0;
			long	addPT= _m_sCardMgr._m_tTeam.GetProperty(EWCGTeamPropertyType.PRODUCE_PER);
			_m_fProduceTime += DLCommon.toInt( 100 * ( 10000 + addP + addPT) / 10000 ) ;

			if( _m_fProduceTime >= _m_sLevelInfo.produce_time )
			{
				// At least one unit is spawned even when unit_count_per_pro is below 1.
				addActor( (_m_sLevelInfo.unit_count_per_pro < 1) ?
							1 : _m_sLevelInfo.unit_count_per_pro, 0,
					      _timeLine                    ) ;

                // The completion sound plays only for the local player's team, and a skin may swap
                // its audio id.
                if (_m_sCardMgr._m_tTeam == _AWCGGStageBattle.instance.BattleMgr.SelfTeam)
                {
                    WCGBattlePlayOneAudioMonoTask.dealAction(
                        _m_dSkinPropertyRef == null ? _m_sActorData.production_complete : _m_dSkinPropertyRef.getReplaceAudioID(_m_sActorData.production_complete),
                        null, _m_sConditionActor.ViewPos );
                }

                _m_sCardMgr._m_tTeam.BattleTaskMgr.onManualCardProduceDone(_m_sActorData.id, _timeLine);

				// Each completion uses up one queued entry, however many units were spawned.
				_RemoveProduce( 1 ) ;

				if( WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug )
					StringLog.AddLog( _timeLine, string.Format( "生产完成 单位id:{0}  生产数量:{1}  拥有数量:{2}", 
					                                            _m_sActorData.id                         , 
					                                            _m_iProduceCount                         ,
                                                                _m_iHaveCount                            ) ) ;
				_m_bInProduce = false ;
				
					_m_sConditionActor.workingStateChg( false, 0, _timeLine ) ;
				
				_m_fProduceTime = 0 ;
				_populationChg	= -_m_sLevelInfo.cost_population ;
				return true ;
			}

			return false ;
		}
	
		/// <summary>
		/// Fraction of produce_time elapsed, clamped to 0..1. For example, 250 of 1000 gives 0.25.
		/// It is 0 when idle or when produce_time is not positive.
		/// </summary>
		public float produceRate
		{
			get{
				if( false == _m_bInProduce )
					return 0.0f ;

				if( 0 >= _m_sLevelInfo.produce_time )
					return 0.0f ;

				return Mathf.Clamp01( ((float)_m_fProduceTime) / ((float)_m_sLevelInfo.produce_time ) ) ;
			}
		}

		public void resetCardProduceBattleInfo()
		{
			_m_lDefaultActorList.Clear() ;
			_m_lBattleActorList.Clear() ;
		}

		public void reinitAllAI(long _timeline)
		{
			for( int i = 0 ; i < _m_lBattleActorList.Count ; ++i ){
				_m_lBattleActorList[i].AI.reInitAI( _timeline ) ;
			}

			for( int i = 0 ; i < _m_lDefaultActorList.Count ; ++i ){
				_m_lDefaultActorList[i].AI.reInitAI( _timeline ) ;
			}
		}

		/// <summary>
		/// Clears the owner of every unit. It switches standby units to BATTLE, merges them into
		/// the battle list and zeroes the standby count. The queue is kept, and the next Tick's
		/// _CheckProduceEnable refunds it.
		/// </summary>
		public void				_conditionDie( long _timeline )
		{
			_m_sConditionActor = null ;
			for( int x = 0; x < _m_lBattleActorList.Count; ++x)
			{
				_m_lBattleActorList[x].setOwner(null);
			}

			for( int i = 0 ; i < _m_lDefaultActorList.Count ; ++i ){
				_m_lDefaultActorList[i].AI.setOpState( EWCGActorOpState.BATTLE, _timeline ) ;
				_m_lDefaultActorList[i].setOwner(null);
			}

			_m_lBattleActorList.AddRange( _m_lDefaultActorList ) ;
			_m_lDefaultActorList.Clear() ;

			_m_iHaveCount = 0 ;
		}

		/// <summary>
		/// Only drops the prerequisite building reference. Units and counts are unaffected.
		/// </summary>
		public void				_conditionPrimeDie( long _timeline )
		{
			_m_sConditionPrimeActor = null ;
		}

		/// <summary>
		/// An existing building is replaced only by one of strictly higher level. An equal or lower
		/// level returns early without re-owning units. Otherwise every unit in both lists is given
		/// the new building as owner.
		/// </summary>
		public void				_conditionCreate( WCGActorLogic _building )
		{
			if( null != _m_sConditionActor )
			{
				if (_building.level > _m_sConditionActor.level)
				{
					_m_sConditionActor = _building ;
				}
				else
				{
					return;
				}
			}
			else
			{
				_m_sConditionActor = _building ;
			}

			if( null == _m_sConditionActor )
				return ;

			if( null == _m_lBattleActorList )
				return ;

			for( int i = 0 ; i < _m_lBattleActorList.Count ; ++i ){
				_m_lBattleActorList[i].setOwner(_m_sConditionActor);
			}

			for( int i = 0 ; i < _m_lDefaultActorList.Count ; ++i ){
				_m_lDefaultActorList[i].setOwner(_m_sConditionActor);
			}
		}

		public void _conditionPrimeCreate( WCGActorLogic _building )
		{
			_m_sConditionPrimeActor = _building ;
		}

		/// <summary>
		/// A unit in DEFENCE state joins standby and raises the standby count. Any other state puts
		/// it on the battle list.
		/// </summary>
		public void				_actorCreate( WCGActorLogic _actor )
		{
			_m_iBattleCount ++ ;
			if( EWCGActorOpState.DEFENCE == _actor.AI.opState ){
				_addDefaultActor( _actor ) ;
				_AddHave( 1 ) ;
			}
			else{
				_m_lBattleActorList.Add(_actor);
			}
		}
		
		/// <summary>
		/// A DEFENCE unit leaves standby and lowers the count, which is rolled back if it would go
		/// negative. Otherwise the unit is removed from the battle list.
		/// </summary>
		public void				_actorDeath( WCGActorLogic _actor )
		{
			_m_iBattleCount -- ;
			if( EWCGActorOpState.DEFENCE == _actor.AI.opState ){
				_m_lDefaultActorList.Remove(_actor);
				_RemoveHave( 1 ) ;
			}
			else{
				_m_lBattleActorList.Remove(_actor);
			}
		}

		/// <summary>
		/// The snapshot carries the real counts, timer and running flag, but no pending operation
		/// counts, unit lists or building links.
		/// </summary>
		public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamCardInfo toProduceInfo()
		{
			ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamCardInfo pi = 
				new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamCardInfo() ;
			pi.setActorId( _m_sActorData.id ) ;
			pi.setActorLevel( level ) ;

			pi.setHaveCount( _m_iHaveCount ) ;
			pi.setProduceCount( _m_iProduceCount ) ;
			pi.setProduceTime( _m_fProduceTime ) ;
			pi.setInProduce( _m_bInProduce ) ;

			return pi ;
		}

		/// <summary>
		/// Pending operation counts are zeroed. The manager's PopulationCount is not updated, so
		/// initCaclPopulationCount must run afterwards.
		/// </summary>
		public void fromProduceInfo( ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamCardInfo _info )
		{
			_m_iHaveCount = _info.getHaveCount() ;
			_m_iProduceCount = _info.getProduceCount() ;
			_m_fProduceTime = _info.getProduceTime() ;
			_m_bInProduce = _info.getInProduce() ;
			_m_iOperationHaveCount = 0;
			_m_iOperationProduceCount = 0;
		}

        /// <summary>
        /// Builds the prerequisite chain. The condition building comes from the level info at the
        /// card's level, and its premise_building comes from that building's level info at the same
        /// level. For example, a level of 0 with battleStageLevel 4 gives level 4 for all three.
        /// </summary>
        protected internal CardProduce(WCGActorRefObj _actorData, int _level, WCGActorCardMgr _cardMgr, long _skinPropertyID)
		{
			_m_sActorData					= _actorData ;
			_m_aqrQuality					= WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_m_sActorData.quality);
			
			_m_iLevel						= _level ;
			if( 0 >= _m_iLevel ){
				_m_iLevel					= _cardMgr._m_tTeam.BattleMgr.battleStageLevel ;
			}
			_m_sLevelInfo					= _actorData.GetLevelInfo( _m_iLevel ) ;
			_m_iProduceCount				= 0	;
			_m_iHaveCount					= 0	;
			_m_bInProduce					= false ;

			_m_sCardMgr						= _cardMgr ;


            _m_dSkinPropertyRef             = _actorData.getSkinPropertyInfo(_skinPropertyID);
            _m_dSkinRef                     = _actorData.getSkinInfo(_skinPropertyID);

			_m_arConditionBuildingRef		= WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef( _m_sLevelInfo.condition_actor ) ;
			_m_iConditionBuildingLevel		= _m_iLevel ;
			if( null != _m_arConditionBuildingRef ){
				_m_arConditionBuildingLevel		= _m_arConditionBuildingRef.GetLevelInfo( _m_iLevel ) ;
			}

			if( null != _m_arConditionBuildingLevel ){
				_m_arConditionPrimeBuildingRef		= WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef( 
				                                          _m_arConditionBuildingLevel.premise_building ) ;
				_m_iConditionPrimeBuildingLevel     = _m_iLevel ;
				if( null != _m_arConditionPrimeBuildingRef ){
				    _m_arConditionPrimeBuildingLevel    = _m_arConditionPrimeBuildingRef.GetLevelInfo( _m_iLevel ) ;
				}
			}
		}
		
		WCGActorCardMgr					_m_sCardMgr					;
		/// <summary>
		/// Units out of standby, whether they came from recycling, a pop by RemoveHave or creation
		/// outside DEFENCE.
		/// </summary>
		List< WCGActorLogic >			_m_lBattleActorList			= new List<WCGActorLogic>();
		/// <summary>
		/// Standby units in DEFENCE state, sorted by ascending Sid, whose number is tracked by
		/// _m_iHaveCount.
		/// </summary>
		List< WCGActorLogic >			_m_lDefaultActorList		= new List<WCGActorLogic>();
		/// <summary>
		/// Pending amounts added only to the view counts and never written by toProduceInfo.
		/// </summary>
		int								_m_iOperationProduceCount	;
		int								_m_iOperationHaveCount		;
		int								_m_iProduceCount			;
		int								_m_iHaveCount				;
		int								_m_iBattleCount				;
		WCGActorRefObj					_m_sActorData				;	//生产什么
		int								_m_iLevel					;	//生产等级

		WCGActorLevel					_m_sLevelInfo				;
		WCGActorLogic					_m_sConditionPrimeActor		;
		WCGActorLogic					_m_sConditionActor			;
		WCGActorQualityRefObj			_m_aqrQuality				;


		int								_m_iConditionBuildingLevel	;
		WCGActorRefObj					_m_arConditionBuildingRef	;
		WCGActorLevel					_m_arConditionBuildingLevel	;	//条件建筑

		int								_m_iConditionPrimeBuildingLevel	;
		WCGActorRefObj					_m_arConditionPrimeBuildingRef	;
		WCGActorLevel					_m_arConditionPrimeBuildingLevel;	//条件建筑的前置建筑

		//生产
		long							_m_fProduceTime				;
		bool							_m_bInProduce				;
		WCGSkinPropertyRefObj			_m_dSkinPropertyRef;
		WCGSkinRefObj					_m_dSkinRef;
	}

	/// <summary>
	/// Pairs a card with a unit count.
	/// </summary>
	public struct WCGSoldierCount
    {
        public CardProduce cardProduce;
        public int count;
    }
}
