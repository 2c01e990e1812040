/*
 * Backs the test-battle operation UI. A singleton keeps one OpponentUIGroupOpData for each of the
 * first two battle teams, and every edit goes through it so the matching callback fires
 * afterwards. Init must run once the stage's BattleMgr holds at least two teams.
 * OpponentUIGroupOpData holds one side's test settings: race with a cached hero list, a chosen
 * actor and level, infinite-HP and battle-mode flags, and a set of mutually exclusive toggles.
 * Turning on a toggle on one side also clears the exclusive toggles on every other side. Test logs
 * are kept newest first, and effect strings can be applied to the actors of one side or of all
 * sides.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class WCGTestBattleOpMgr : WCGSingleton<WCGTestBattleOpMgr> {
	
	/// <summary>
	/// Holds entries for team indexes 0 and 1 in that order; dealEffectStr(int, ...) indexes into
	/// it directly.
	/// </summary>
	private List<OpponentUIGroupOpData> _m_lOpDataList = new List<OpponentUIGroupOpData>();
	private OpponentUIGroupOpData _m_odCurOpData;
	
	/// <summary>
	/// Raised with the group whose state changed after each edit; the mutex-toggle methods raise it
	/// again for every other group they reset.
	/// </summary>
	public System.Action<OpponentUIGroupOpData> onOpponentUIGroupOpDataChg;
	/// <summary>
	/// Receives the previous and the new current group; not raised when the same group is set
	/// again.
	/// </summary>
	public System.Action<OpponentUIGroupOpData, OpponentUIGroupOpData> onCurOpDataChg;
	
	public System.Action<int> onUpdateTestBattleLogCount;
	/// <summary>
	/// Newest entry first; null after clearTestBattleLog until the next AddTestBattleLog recreates
	/// it.
	/// </summary>
	public List<string> _m_lTestBattleLogList;
	
	public System.Action<OpponentUIGroupOpData> onUpdateOpDataArmsInfo;

	public OpponentUIGroupOpData CurrentOpData {
		get {
			return _m_odCurOpData;
		}
	}
	public List<OpponentUIGroupOpData> opDataList {
		get {
			return _m_lOpDataList;
		}
	}
	public List<string> testBattleLogList {
		get {
			return _m_lTestBattleLogList;
		}
	}
	
	public void Init() {
		// Returns before touching any state, so with fewer than two teams a list built earlier
		// stays in place.
		if (_AWCGGStageBattle.instance.BattleMgr.Count < 2) {
			Debug.LogError("Error! 当前stage战斗管理器内的BattleTeam数量 < 2,测试场景操作管理器初始化失败");
			return;
		}
		
		_m_lOpDataList.Clear();
		_m_odCurOpData = null;
		
		WCGBattleTeam team = null;
		// Names follow the team index, not the list position: if team 0 is null, the only entry is
		// group_2 at list index 0.
		for (int i = 0; i < 2; ++i) {
			team = _AWCGGStageBattle.instance.BattleMgr[i];
			if (team == null) {
				continue;
			}
			_m_lOpDataList.Add(
				new OpponentUIGroupOpData(team, i == 0 ? "group_1" : "group_2")
				);
		}
		
		// Starts a fresh log without raising onUpdateTestBattleLogCount.
		_m_lTestBattleLogList = new List<string>();
	}

	public void initTgeState(OpponentUIGroupOpData _opData) {
		if (_opData == null) {
			return;
		}
		
		// Nothing is raised when any exclusive toggle is already on, because the group then
		// refuses to apply the default.
		if (!_opData.initTgeState()) {
			return;
		}
		
		if (onOpponentUIGroupOpDataChg != null) {
			onOpponentUIGroupOpDataChg( _opData );
		}
		
		OpponentUIGroupOpData opData = null;
		for (int i = 0; i < _m_lOpDataList.Count; ++i) {
			opData = _m_lOpDataList[i];
			if (opData == null) {
				continue;
			}
			
			// Groups are matched by team reference, so the edited group itself is skipped.
			if (opData.team == _opData.team) {
				continue;
			}
			
			// Only CREATE_MODE and CREATE_NON_AI_ACTOR are cleared on the other groups; infinite
			// HP and battle mode are kept.
			opData.resetAllMutexToggle();
			if (onOpponentUIGroupOpDataChg != null) {
				onOpponentUIGroupOpDataChg( opData );
			}
		}
	}
	
	public void setCurrentOpDataObj(OpponentUIGroupOpData _opData) {
		// Reference comparison; passing null clears the current group and still raises
		// onCurOpDataChg if one was set.
		if (_m_odCurOpData == _opData) {
			return;
		}
		OpponentUIGroupOpData tmpOpData = _m_odCurOpData;
		_m_odCurOpData = _opData;
		if (onCurOpDataChg != null) {
			onCurOpDataChg( tmpOpData, _m_odCurOpData );
		}
	}
	
	public void toggleHpInfinite(OpponentUIGroupOpData _opData) {		
		if (_opData == null) {
			return;
		}
		
		_opData.toggleInfiniteHp();
		
		if (onOpponentUIGroupOpDataChg != null) {
			onOpponentUIGroupOpDataChg( _opData );
		}
	}
	
	public void toggleBattleMode(OpponentUIGroupOpData _opData) {
		if (_opData == null) {
			return;
		}
		
		_opData.toggleBattleMode();
		
		if (onOpponentUIGroupOpDataChg != null) {
			onOpponentUIGroupOpDataChg( _opData );
		}
	}
	
	public void setRaceId(OpponentUIGroupOpData _opData, long _raceId) {
		if (_opData == null) {
			return;
		}
		
		if (_opData.setRaceId(_raceId)) {
            if (onOpponentUIGroupOpDataChg != null) {
			    onOpponentUIGroupOpDataChg( _opData );
		    }
        }
	}
	
	public void toggleBattleTgeState(OpponentUIGroupOpData _opData, EWCGTestBattleToggle _toggleType) {
		if (_opData == null) {
			return;
		}
		
		// The other groups are reset even when this call switched the toggle off.
		_opData.toggleBattleTgeState(_toggleType);
		
		if (onOpponentUIGroupOpDataChg != null) {
			onOpponentUIGroupOpDataChg( _opData );
		}
		
		OpponentUIGroupOpData opData = null;
		for (int i = 0; i < _m_lOpDataList.Count; ++i) {
			opData = _m_lOpDataList[i];
			if (opData == null) {
				continue;
			}
			
			if (opData.team == _opData.team) {
				continue;
			}
			
			opData.resetAllMutexToggle();
			if (onOpponentUIGroupOpDataChg != null) {
				onOpponentUIGroupOpDataChg( opData );
			}
		}
	}
	
	public void setBattleTgeState(OpponentUIGroupOpData _opData, EWCGTestBattleToggle _toggleType, bool _isOn) {
		if (_opData == null) {
			return;
		}
		
		_opData.setBattleTgeState(_toggleType, _isOn);
		
		if (onOpponentUIGroupOpDataChg != null) {
			onOpponentUIGroupOpDataChg( _opData );
		}
		
		OpponentUIGroupOpData opData = null;
		for (int i = 0; i < _m_lOpDataList.Count; ++i) {
			opData = _m_lOpDataList[i];
			if (opData == null) {
				continue;
			}
			
			if (opData.team == _opData.team) {
				continue;
			}
			
			opData.resetAllMutexToggle();
			if (onOpponentUIGroupOpDataChg != null) {
				onOpponentUIGroupOpDataChg( opData );
			}
		}
	}
	
	public void setActor(OpponentUIGroupOpData _opData, WCGActorRefObj _actorRef, int _level) {
		// The level is clamped by getMaxEnablePowerLevelLevel here and again by getMaxEnableLevel
		// inside setActor; the callback fires only if the actor or level changed.
		if (_opData == null || _actorRef == null || _actorRef.cardUpTableRef == null) {
			return;
		}
		int level = _actorRef.cardUpTableRef.getMaxEnablePowerLevelLevel(_level);
		if (_opData.setActor(_actorRef, level)) {
			if (onOpponentUIGroupOpDataChg != null) {
				onOpponentUIGroupOpDataChg( _opData );
			}
		}
	}
	
	public void AddTestBattleLog(string _testBattleLog) {
        if (string.IsNullOrEmpty(_testBattleLog)) {
            return;
        }
		// The insert and the callback are queued through WCGCommonActionMonoTask.dealAction rather
		// than run inline, so the entry may appear after this call returns.
		WCGCommonActionMonoTask.dealAction(() => {
			if (_m_lTestBattleLogList == null) {
	            _m_lTestBattleLogList = new List<string>();
	        }
	        _m_lTestBattleLogList.Insert(0, _testBattleLog);
	
	        if (onUpdateTestBattleLogCount != null) {
	            onUpdateTestBattleLogCount(_m_lTestBattleLogList.Count);
	        }
		});
    }
	
    public void clearTestBattleLog() {
		if (_m_lTestBattleLogList != null) {
			_m_lTestBattleLogList.Clear();
		}
		
        _m_lTestBattleLogList = null;
        
        if (onUpdateTestBattleLogCount != null) {
            onUpdateTestBattleLogCount(0);
        }
    }
	
	public string getBattleLog(int _index) {
        // Returns an empty string when there is no log or the index is past the end; index 0 is
        // the newest entry.
        if (_m_lTestBattleLogList == null || _index >= _m_lTestBattleLogList.Count) {
            return string.Empty;
        }

        return _m_lTestBattleLogList[_index];
    }
	
	public void dealEffectStr(int _index, string _effectStr, long _timeline) {
		// Out-of-range indexes are ignored; the group then applies the parsed effects to each of
		// its own actors.
		if (_index < 0 || _index >= _m_lOpDataList.Count) {
			return;
		}
		
		_m_lOpDataList[ _index ]._dealEffectStr(_effectStr);
	}
	
	public void dealEffectStr(string _effectStr, long _timeline) {
		if (string.IsNullOrEmpty(_effectStr)) {
			return;
		}
		
		// Parses once, then applies the same list to every non-null actor of every group, each
		// actor acting as both source and target, at _timeline.
		List<WCGEffectSerializeInfo> effectList = WCGEffectSerializeInfo.readEffectList(_effectStr);
		if (effectList.Count == 0) {
			return;
		}
		
		OpponentUIGroupOpData opData = null;
		WCGActorLogic targetActor = null;
		
		for (int i = 0; i < _m_lOpDataList.Count; ++i) {
			opData = _m_lOpDataList[i];
			if (opData == null) {
				continue;
			}
			
			for (int j = 0; j < opData.team.ActorMgr.Count; ++j) {
				targetActor = opData.team.ActorMgr[j];
				if (targetActor == null) {
					continue;
				}
				
				WCGSingleton<WCGEffectDealerMgr>.instance.DealEffect(targetActor, targetActor, 
						effectList, false, false, true, null, 0, _timeline);
			}
		}
	}
}

public class OpponentUIGroupOpData {
	
	private string _m_sName = string.Empty;
	private WCGBattleTeam _m_btTeam;
	private long _m_lRaceId;
	private WCGActorRefObj _m_arActorRef;
	private int  _m_iLevel;
	private WCGActorLevel _m_alActorLevel;
	
	/// <summary>
	/// Holds only the exclusive toggles; INFINITE_HP and BATTLE_MODE are read from their own fields
	/// in getTgeState. Switching one entry on turns every other key off.
	/// </summary>
	private Dictionary<EWCGTestBattleToggle, bool> mutexTgeMap;
	
	private bool _m_bIsInfiniteHp;
	private bool _m_bIsBattleMode;
	
	private List<string> _m_lActorInfo;
	
	private Dictionary<long, int> _m_dTestBattleGroupArmsInfo;
	
	/// <summary>
	/// Caches the hero list built for each race id so a race chosen again reuses it instead of
	/// rebuilding it.
	/// </summary>
	private Dictionary<long, List<WCGLinkActor>> raceHeroMap;
	
	public OpponentUIGroupOpData(WCGBattleTeam _team, string _name) {
		_m_btTeam = _team;
		_m_sName = _name;
		_m_lRaceId = 0;
		// reset writes into mutexTgeMap, so the map must exist first; reset seeds CREATE_MODE and
		// CREATE_NON_AI_ACTOR as false.
		mutexTgeMap = new Dictionary<EWCGTestBattleToggle, bool>(new EWCGTestBattleToggleComparer());
		reset();
		
		raceHeroMap = new Dictionary<long, List<WCGLinkActor>>();
		// Groups start in battle mode, while infinite HP starts off.
		_m_bIsBattleMode = true;
	}
	
	public WCGBattleTeam team {
		get {
			return _m_btTeam;
		}
	}
	public WCGActorRefObj actorRef {
		get {
			return _m_arActorRef;
		}
	}
	public int level {
		get {
			return _m_iLevel;
		}
	}
	public WCGActorLevel actorLevel {
		get {
			return _m_alActorLevel;
		}
	}
	public long raceId {
		get {
			return _m_lRaceId;
		}
	}
	public bool isInfiniteHp {
		get {
			return _m_bIsInfiniteHp;
		}
	}
	public bool isBattleMode {
		get {
			return _m_bIsBattleMode;
		}
	}
	public string name {
		get {
			return _m_sName;
		}
	}
	public List<string> actorInfoList {
		get {
			return _m_lActorInfo;
		}
	}
	
	public bool setRaceId(long _raceId) {
		// An unchanged id returns false, so the manager raises no callback and heroMgr is not
		// reinitialised.
		if (_m_lRaceId == _raceId) {
			return false;
		}
		
		_m_lRaceId = _raceId;
		List<WCGLinkActor> heroList = null;
		if (!raceHeroMap.ContainsKey(_m_lRaceId)){
			heroList = getHeroList(_m_lRaceId);
			raceHeroMap[_m_lRaceId] = heroList;
		} else {
			heroList = raceHeroMap[_m_lRaceId];
		}
		_m_btTeam.heroMgr.initHeroList(heroList);
		
		return true;
	}
	
	private List<WCGLinkActor> getHeroList(long _raceId) {
		List<WCGLinkActor> heroList = new List<WCGLinkActor>();
		WCGRaceRefObj raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_raceId);
		
		// An unknown race id yields an empty list, which is cached and passed to initHeroList like
		// any other.
		if (raceRef == null) {
			return heroList;
		}
			
		List<WCGActorRefObj> availableHeroList = raceRef.getActorList(EWCGActorType.HERO);
		for (int i = 0; i < availableHeroList.Count; ++i) {
			// Every hero of the race is added at level 1.
			heroList.Add(
				new WCGLinkActor() {
                    Id = availableHeroList[i].id, level=1
				}	
			);
		}
		
		return heroList;
	}
	
	public bool setActor(WCGActorRefObj _actorRef, int _level) {
		if (_actorRef == null) {
			return false;
		}
		
		if (_m_arActorRef == _actorRef && _m_iLevel == _level) {
			return false;
		}
		
		_m_arActorRef = _actorRef;
		// The stored level is clamped to what the card table allows, and the level info is looked
		// up with that clamped value.
		_m_iLevel = _actorRef.cardUpTableRef.getMaxEnableLevel(_level);
        _m_alActorLevel = _m_arActorRef.GetLevelInfo(_m_iLevel);
		
		return true;
	}
	
	public void toggleInfiniteHp() {
		_m_bIsInfiniteHp = ! _m_bIsInfiniteHp;
	}
	
	/// <summary>
	/// Unlike toggleBattleMode, this only changes the flag and leaves the actors' AI alone.
	/// </summary>
	public bool setBattleMode(bool _isOn) {
		if (_m_bIsBattleMode == _isOn) {
			return false;
		}
		_m_bIsBattleMode = _isOn;
		return true;
	}
	
	public void toggleBattleMode() {
		_m_bIsBattleMode = ! _m_bIsBattleMode;
		
		// Every actor in the team is switched, stamped with BattleMgr._logicTimeMS, and plays its
		// skin's appearance sound at its view position.
		for (int i = 0; i < _m_btTeam.ActorMgr.Count; ++i) {
			var actorLogic = _m_btTeam.ActorMgr[i];
			// On means BATTLE (AI fights) and off means DEFENCE. The last target is cleared so AI does not
			// resume on a stale target.
			actorLogic.AI.setOpState( _m_bIsBattleMode? EWCGActorOpState.BATTLE : EWCGActorOpState.DEFENCE, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS );
			actorLogic.AI.resetLastTarget();

            WCGPlayOneAudioMonoTask.dealAction(actorLogic.getReplaceAudioIDForSkin(actorLogic.ActorRef.appearance_sound), null, actorLogic.ViewPos);
		}
	}
	
	public bool getTgeState(EWCGTestBattleToggle _tgeType) {
		if (_tgeType == EWCGTestBattleToggle.INFINITE_HP) {
			return isInfiniteHp;
		} else if (_tgeType == EWCGTestBattleToggle.BATTLE_MODE) {
			return isBattleMode;
		} else if (mutexTgeMap.ContainsKey (_tgeType)) {
			return mutexTgeMap [_tgeType];
		}
		return false;
	}
	
	public bool initTgeState() {
		// Any active exclusive toggle blocks this; otherwise CREATE_MODE is turned on as the
		// default, which switches the rest off.
		foreach (bool val in mutexTgeMap.Values) {
			if (val) {
				return false;
			}
		}
		
		setBattleTgeState (EWCGTestBattleToggle.CREATE_MODE, true);
		return true;
	}

	public void setBattleTgeState(EWCGTestBattleToggle _tgeType, bool _isOn) {
		// Turning a toggle off leaves the others as they are; turning one on forces all other keys
		// off, e.g. CREATE_NON_AI_ACTOR on sets CREATE_MODE false. Keys are copied into a list
		// first because the dictionary is written while they are walked.
		mutexTgeMap[_tgeType] = _isOn;
		if (_isOn) {
			foreach (EWCGTestBattleToggle key in new List<EWCGTestBattleToggle>(mutexTgeMap.Keys)) {
				if (key == _tgeType) {
					continue;
				}
				mutexTgeMap[key] = false;
			}
		}
	}
	
	public void toggleBattleTgeState(EWCGTestBattleToggle _tgeType) {
		// The current state comes from getTgeState, so a key not yet in the map counts as off and
		// is switched on.
		bool oriIsOn = getTgeState (_tgeType);
		oriIsOn = !oriIsOn;
		mutexTgeMap [_tgeType] = oriIsOn;
		if (oriIsOn) {
			foreach (EWCGTestBattleToggle key in new List<EWCGTestBattleToggle>(mutexTgeMap.Keys)) {
				if (key == _tgeType) {
					continue;
				}
				mutexTgeMap [key] = false;
			}
		}
	}

	public void resetAllMutexToggle() {
		mutexTgeMap [EWCGTestBattleToggle.CREATE_MODE] = false;
		mutexTgeMap [EWCGTestBattleToggle.CREATE_NON_AI_ACTOR] = false;
	}
	
	
	public void reset() {
		_m_arActorRef = null;
		_m_alActorLevel = null;
		// Clears the chosen actor and the arms data but keeps race, level, infinite HP and battle
		// mode.
		_m_lActorInfo = new List<string>();
		_m_dTestBattleGroupArmsInfo = new Dictionary<long, int>();
		_m_dTestBattleGroupArmsInfo = new Dictionary<long, int>();
		resetAllMutexToggle();
	}
	

	public void updateOpDataArmsInfo( long _armsID, int _value, bool _isClear) {
		if (_m_lActorInfo == null)
		{
			_m_lActorInfo = new List<string> ();
		}
		// The display list is rebuilt from scratch on every call, one "id<TAB>total" line per arms
		// id; e.g. adding 5 and then 3 to id 7 gives "7\t8".
		_m_lActorInfo.Clear ();
		if (!_isClear)
		{
			if (_m_dTestBattleGroupArmsInfo == null)
			{
				_m_dTestBattleGroupArmsInfo = new Dictionary<long, int> ();
			}
			if (_m_dTestBattleGroupArmsInfo.ContainsKey (_armsID))
			{
				_m_dTestBattleGroupArmsInfo [_armsID] += _value;
			}
			else
			{
				_m_dTestBattleGroupArmsInfo.Add (_armsID, _value);
			}
			foreach(KeyValuePair<long, int> _pair in _m_dTestBattleGroupArmsInfo)
			{
				StringBuilder res = new StringBuilder ();
				res.Append (_pair.Key);
				res.Append ("\t");
				res.Append (_pair.Value);
				_m_lActorInfo.Add (res.ToString ());
			}
		}
		else if(_m_dTestBattleGroupArmsInfo != null)
		{
			_m_dTestBattleGroupArmsInfo.Clear ();
		}
		
		// The singleton manager's callback is raised in both branches.
		if (WCGSingleton<WCGTestBattleOpMgr>.instance.onUpdateOpDataArmsInfo != null)
		{
			WCGSingleton<WCGTestBattleOpMgr>.instance.onUpdateOpDataArmsInfo(this);
		}
	}
	
	public void _dealEffectStr(string _effectStr) {
		List<WCGEffectSerializeInfo> effectList = WCGEffectSerializeInfo.readEffectList(_effectStr);
		WCGActorLogic targetActor = null;
		
		for (int i = 0; i < _m_btTeam.ActorMgr.Count; ++i) {
			targetActor = _m_btTeam.ActorMgr[i];
			if (targetActor == null) {
				continue;
			}
			
			// Effects are timed at BattleMgr._nextLogicTimeMS rather than at a time given by the
			// caller.
			WCGSingleton<WCGEffectDealerMgr>.instance.DealEffect(targetActor, targetActor, 
					effectList, false, false, true, null, 0, _AWCGGStageBattle.instance.BattleMgr._nextLogicTimeMS);
		}
	}
}

/// <summary>
/// Pools List&lt;BroadcastCallBack&gt; instances; items are emptied on reset and on discard, so a
/// list taken from the pool starts empty.
/// </summary>
public class BroadcastCallbackListCache : GarvaFen._AALUnsafeCacheController<List<BroadcastCallBack>, List<BroadcastCallBack>> {
		public BroadcastCallbackListCache() : base(1, 20) {
			init(new List<BroadcastCallBack>());
		}

		protected override List<BroadcastCallBack> _createItem (List<BroadcastCallBack> _template)
		{
			return new List<BroadcastCallBack> ();
		}

		protected override string _warningTxt {
			get {
				return "BroadcastCallbackListCache";
			}
		}

		protected override void _discardItem (List<BroadcastCallBack> _item)
		{
			_item.Clear ();
		}

		protected override void _onInit (List<BroadcastCallBack> _template)
		{
		}

		protected override void _resetItem (List<BroadcastCallBack> _item)
		{
			_item.Clear ();
		}
}
