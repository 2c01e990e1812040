/*
 * Builds the runtime view of one PVE chapter from its config: its star reward tiers, and the level
 * infos whose chapter_id matches, sorted. refreshState derives the chapter state from the unlock
 * condition and the level states, and _setState fires WCGPVEInfoMgr.onChapterStateChg only when
 * the state actually changes. Claimed reward tiers are bits in an int set from outside through
 * setTakenRewardIndex, and are checked against the stars summed over the levels. getNextLevelInfo
 * crosses into the next chapter through the race info.
 */
using System;
using System.Collections.Generic;

public class WCGPVEChapterInfo : IComparable<WCGPVEChapterInfo> {
	//--- property
	private WCGPVERaceInfo																			_m_riPveRaceInfo;
	private WCGPVEChapterRefObj																	_m_oChapterRef;

	private WCGPVEChaperState																		_m_estate;
	private List<WCGPVELevelInfo>																_m_lLevelInfoList;

	private List<PVEChapterStarRewardInfo>											_m_lStarRewardList;
	/// <summary>
	/// Bit i set means the reward tier at position i of _m_lStarRewardList has been claimed.
	/// </summary>
	private int																									_m_iTakenRewardState;
	private WCGCommonAssetPathInfo															_m_dNpc_prefab;
	private string																							_m_sChapterName;
	private string																							_m_sChapterDesc;
	public WCGPVEChaperState state {
		get { return _m_estate; }
		set { _m_estate = value; }
	}

	public long chapterId { get { return _m_oChapterRef == null ? 0L : _m_oChapterRef.id; } }
	public WCGGTextureIndex chapterBg { get { return _m_oChapterRef == null ? null : _m_oChapterRef.chapter_bg; } }
	public string name { get { return _m_sChapterName; } }
	public List<WCGPVELevelInfo> levelInfoList { get { return _m_lLevelInfoList; } }
	public WCGCommonAssetPathInfo npc_prefab { get { return _m_dNpc_prefab; } }
	public string desc { get { return _m_sChapterDesc; } }
	public int unlockLevel { get { return _m_oChapterRef != null ? _m_oChapterRef.unlock_lv : 0; } }

	public List<PVEChapterStarRewardInfo> starRewardList { get { return _m_lStarRewardList; } }
	//--- func
	public WCGPVEChapterInfo(WCGPVERaceInfo _pveRaceInfo, WCGPVEChapterRefObj _chapterRef) {
		_m_riPveRaceInfo = _pveRaceInfo;
		_m_oChapterRef = _chapterRef;
		_m_iTakenRewardState = 0;

		// The state starts as NONE and is then set by the refreshState call at the end of the
		// constructor.
		_m_estate = WCGPVEChaperState.NONE;
		_m_dNpc_prefab = _chapterRef.npc_prefab;
		_m_sChapterName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_chapterRef.name);
		_m_sChapterDesc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_chapterRef.chapter_desc);

		///-----------------------------------
		_m_lStarRewardList = new List<PVEChapterStarRewardInfo>();

		WCGChapterStarRewardInfoObj _ref = null;
		for(int i = 0; i < _m_oChapterRef.star_reward_list.Count; i++) {
			_ref = _m_oChapterRef.star_reward_list[i];
			if(_ref == null) { continue; }

			_m_lStarRewardList.Add(new PVEChapterStarRewardInfo(_ref));
		}

		///-----------------------------------
		_m_lLevelInfoList = new List<WCGPVELevelInfo>();
		WCGPVELevelRefObj _levelRef = null;
		WCGPVELevelInfo _levelInfo = null;
		for(int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.pveLevelMap.refList.Count; i++) {
			_levelRef = WCGSingleton<WCGRefCoreMgr>.instance.pveLevelMap.refList[i];
			// Levels with chapter_id 0, or belonging to other chapters, are skipped.
			if(_levelRef == null || _levelRef.chapter_id == 0 || _levelRef.chapter_id != _chapterRef.id) { continue; }

			_levelInfo = WCGSingleton<WCGPVEInfoMgr>.instance.getPVELevelInfo(_levelRef.id);
			// Levels that WCGPVEInfoMgr has no info for yet are dropped; a chapter with no levels
			// stays LOCK.
			if(_levelInfo == null) { continue; }
			
			_m_lLevelInfoList.Add(_levelInfo);
		}

		// The sort uses WCGPVELevelInfo's own ordering, and that order drives the first, last and
		// next level lookups.
		_m_lLevelInfoList.Sort();
		refreshState();
	}

	/// <summary>
	/// Orders chapters by ascending chapterId; a chapter with no config has id 0.
	/// </summary>
	public int CompareTo(WCGPVEChapterInfo other) {
		if(chapterId < other.chapterId) {
			return -1;
		}
		else if(chapterId == other.chapterId) {
			return 0;
		}
		else {
			return 1;
		}
	}

	public void clear() {

	}

	public bool setTakenRewardIndex(int _state) {
		// Returns true only when the bitmask actually changed.
		if(_m_iTakenRewardState == _state) { return false; }

		_m_iTakenRewardState = _state;
		return true;
	}

	public bool tryReqChapterReward() {
		if(_m_lStarRewardList == null) { return false; }

		int _cur = getCurChapterStarNum();
		for(int i = 0; i < _m_lStarRewardList.Count; i++) {
			if(_m_lStarRewardList[i] == null) { continue; }

			// With 15 stars and tiers at 10 and 20, tier 0 is claimable if bit 0 is clear; only
			// the first claimable tier is requested per call.
			if(_cur >= _m_lStarRewardList[i].starNum) {
				if(!isStarRewardTokenByIndex(i)) {
					WCGSingleton<WCGPVEInfoMgr>.instance.reqTakeChapterReward(chapterId, i); return true;
				}
			}
		}

		return false;
	}

	public bool hasChapterReward() {
		if(_m_lStarRewardList == null) { return false; }

		int _cur = getCurChapterStarNum();
		for(int i = 0; i < _m_lStarRewardList.Count; i++) {
			if(_m_lStarRewardList[i] == null) { continue; }

			if(_cur >= _m_lStarRewardList[i].starNum) {
				if(!isStarRewardTokenByIndex(i)) {
					return true;
				}
			}
		}
		return false;
	}

	public bool isStarRewardTokenByIndex(int _index) {
		// The mask is an int, so only indexes 0 to 31 can be tracked.
		return ((_m_iTakenRewardState & (1 << _index)) != 0);
	}

	// 关卡入口
	public WCGPVELevelInfo getFirstLevelInfo() {
		if(_m_lLevelInfoList == null || _m_lLevelInfoList.Count == 0) { return null; }

		return _m_lLevelInfoList[0];
	}

	public WCGPVELevelInfo getLastLevelInfo() {
		if(_m_lLevelInfoList == null) { return null; }

		int _count = _m_lLevelInfoList.Count;
		if(_count == 0) { return null; }

		return _m_lLevelInfoList[_count - 1];
	}

	public WCGPVELevelInfo getNextLevelInfo(WCGPVELevelInfo _curLevelInfo) {
		if(_curLevelInfo == null) { return null; }

		// A level that is not in this chapter gives IndexOf -1, so the next index is 0 and the
		// chapter's first level is returned.
		int _nextIndex = _m_lLevelInfoList.IndexOf(_curLevelInfo) + 1;
		if(_nextIndex < _m_lLevelInfoList.Count) {
			return _m_lLevelInfoList[_nextIndex];
		}
		else {
			// After the last level, the next chapter's first level is returned, or null when there
			// is no next chapter.
			WCGPVEChapterInfo _nextChapter = _m_riPveRaceInfo.getNextChapter(this);
			if(_nextChapter != null) {
				return _nextChapter.getFirstLevelInfo();
			}
		}

		return null;
	}

	/// <summary>
	/// A shared scratch field reused by the level loops below.
	/// </summary>
	private WCGPVELevelInfo tempLevelInfo;
	public int getPassedLevelCount() {
		int iCount = 0;
		for(int i = 0; i < _m_lLevelInfoList.Count; i++) {
			tempLevelInfo = _m_lLevelInfoList[i];
			if(tempLevelInfo == null) { continue; }

			if(tempLevelInfo.state == WCGPVEFightLevelState.PASS) {
				iCount++;
			}
		}

		return iCount;
	}

	/// <summary>
	/// LOCK when there are no levels or the unlock condition fails; PASS once every level is
	/// PASS, otherwise CHALLENGE.
	/// </summary>
	public void refreshState() {
		if(_m_lLevelInfoList == null || _m_lLevelInfoList.Count == 0 || _m_oChapterRef == null) {
			_setState(WCGPVEChaperState.LOCK); return;
		}

		if(!isChapterUnlock()) {
			_setState(WCGPVEChaperState.LOCK); return;
		}

		int iPassedCount = getPassedLevelCount();
		// With 5 levels, 5 passed gives PASS and 3 passed gives CHALLENGE.
		_setState(iPassedCount == _m_lLevelInfoList.Count ? WCGPVEChaperState.PASS : WCGPVEChaperState.CHALLENGE);
	}

	public void refreshAllLevel() {
		//刷新每一关卡的状态
		for(int i = 0; i < _m_lLevelInfoList.Count; i++) {
			tempLevelInfo = _m_lLevelInfoList[i];
			if(tempLevelInfo == null) { continue; }

			tempLevelInfo.refreshState();
		}
	}

	
	public bool isChapterUnlock() {
		if(_m_lLevelInfoList == null || _m_lLevelInfoList.Count == 0 || _m_oChapterRef == null) { return false; }

		// The unlock condition is evaluated with a null context argument.
		return _m_oChapterRef != null && WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_oChapterRef.unlock_condition, null);
	}

	public bool isNoneLevelPass() {
		// A null list returns false, while an empty list returns true.
		if(_m_lLevelInfoList == null) { return false; }

		for(int i = 0; i < _m_lLevelInfoList.Count; i++) {
			if(_m_lLevelInfoList[i].state == WCGPVEFightLevelState.PASS) { return false; }
		}

		return true;
	}

	public WCGPVELevelInfo getLevelInfo(long _levelId) {
		WCGPVELevelInfo _info = null;
		
		for(int i = 0; i < _m_lLevelInfoList.Count; i++) {
			_info = _m_lLevelInfoList[i];
			if(_info == null || _info.levelId != _levelId) { continue; }

			return _info;
		}
		return null;
	}

	public int getCurChapterStarNum() {
		if(_m_lLevelInfoList == null) { return 0; }

		int _num = 0;
		for(int i = 0; i < _m_lLevelInfoList.Count; i++) {
			if(_m_lLevelInfoList[i] == null) { continue; }

			// Earned stars are summed over all levels, skipping null entries; this total is
			// compared against the reward thresholds.
			_num += _m_lLevelInfoList[i].starNum;
		}

		return _num;
	}

	// 获得该章节总星数
	public int getChapterTotalStarNum() {
		if(_m_lLevelInfoList == null) { return 0; }
		// The maximum stars per level times the level count; for example, 3 stars per level and 8
		// levels give 24.
		return WCGSingleton<WCGRefCoreMgr>.instance.general.pveLevelMaxStar * _m_lLevelInfoList.Count;
	}
	//--- private
	private void _setState(WCGPVEChaperState _state) {
		// Setting the same state again neither changes anything nor fires the callback.
		if (_m_estate == _state) return;
		_m_estate = _state;
		if (WCGSingleton<WCGPVEInfoMgr>.instance.onChapterStateChg != null) {
			WCGSingleton<WCGPVEInfoMgr>.instance.onChapterStateChg(chapterId);
		}
	}

	public override string ToString() {
		string _sRes = string.Empty;
		_sRes += "\tchapterId: " + chapterId;
		_sRes += "\tstate: " + _m_estate;
		_sRes += "\tisChapterUnlock: " + isChapterUnlock();
		return _sRes;
	}
   }

/// <summary>
/// One reward tier: its star threshold, the items that findItemList fills in from reward_id, and a
/// localized title formatted with the threshold.
/// </summary>
public class PVEChapterStarRewardInfo {
	public PVEChapterStarRewardInfo(WCGChapterStarRewardInfoObj _info) {
		_m_iStarNum = _info.star_num;
		_m_lItemList = new List<ItemShowData>();
		ItemShowData.findItemList(_info.reward_id, _m_lItemList);
		_m_sTitle = WCGSingleton<WCGTextTranslate>.instance.getLanguage(
				"#*get_pve_chapter_reward_at_star_num", _m_iStarNum
			);
	}

	//--- property
	private int												_m_iStarNum;
	public int starNum { get { return _m_iStarNum; } }

	private List<ItemShowData>				_m_lItemList;
	public List<ItemShowData> itemList { get { return _m_lItemList; } }

	private string										_m_sTitle;
	public string title { get { return _m_sTitle; } }
}
