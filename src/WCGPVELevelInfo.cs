/*
 * Client view of one PVE level, built from its reference row. The constructor resolves the
 * translated name and description, chapter ref, AI refs, rewards and goals once, then tracks state
 * and stars. State starts at LOCK, refreshState switches between LOCK and CHALLENGE by the unlock
 * condition, and setLevelPass sets PASS, after which refreshState no longer changes it. Every real
 * state change raises the manager's onPveLevelStateChg.
 */
using System;
using System.Collections.Generic;

public class WCGPVELevelInfo : IComparable<WCGPVELevelInfo> {
    private WCGPVELevelRefObj _m_oLevelRef;
    private WCGPVEFightLevelState _m_eState;
    private List<ItemShowData> _m_lRewardList;
    /// <summary>
    /// One entry per ai_id_list id, in the same order; an entry is null when its AI ref lookup
    /// fails, and the manager skips those.
    /// </summary>
    private List<WCGAIRefObj> _m_lAiInfoList;
    private bool _m_bIsSecretLevel; // 是否是隐藏关卡
    private int _m_iStarNum;

    private List<WCGPVELevelGoal> _m_lGoalList;

    private WCGPVEChapterRefObj _m_chapterRef;
    private string _m_sLevelName;
    private string _m_sLevelDesc;

    public WCGPVELevelInfo(WCGPVELevelRefObj _levelRef) {
        _m_oLevelRef = _levelRef;
        _m_sLevelName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_levelRef.name);
        _m_sLevelDesc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_levelRef.level_des);
        // Must be set before the secret check below, because raceId reads this chapter ref.
        _m_chapterRef = WCGSingleton<WCGRefCoreMgr>.instance.pveChapterMap.getRef(_levelRef.chapter_id);

        _m_lAiInfoList = new List<WCGAIRefObj>();
        for (int i = 0; i < _levelRef.ai_id_list.Count; i++) {
            _m_lAiInfoList.Add(WCGSingleton<WCGRefCoreMgr>.instance.aiMap.getRef(_levelRef.ai_id_list[i]));
        }

        _m_lRewardList = new List<ItemShowData>();
        ItemShowData.findItemList(_m_oLevelRef.rewardId, _m_lRewardList);

        _m_eState = WCGPVEFightLevelState.LOCK;
        _m_iStarNum = 0;

        // Secret only when the chapter id is 0 and no race resolves through the chapter ref.
        _m_bIsSecretLevel = _levelRef.chapter_id == 0 && raceId == 0;

        _m_lGoalList = new List<WCGPVELevelGoal>();
        if (_levelRef != null && _levelRef.battle_task_id_list != null) {
            WCGPVELevelGoal star = null;
            for (int i = 0; i < _levelRef.battle_task_id_list.Count; ++i) {
                star = new WCGPVELevelGoal(_levelRef.battle_task_id_list[i]);
                _m_lGoalList.Add(star);
            }
        }

        // Runs last, after state is set to LOCK. If the unlock condition already holds, the level
        // becomes CHALLENGE and raises the manager's event during construction.
        refreshState();
    }

    public long levelId {
        get {
            return _m_oLevelRef == null ? 0 : _m_oLevelRef.id;
        }
    }

    /// <summary>
    /// The race comes through the chapter ref; 0 when the chapter is missing.
    /// </summary>
    public long raceId {
        get {
            return _m_chapterRef == null ? 0 : _m_chapterRef.race_id;
        }
    }

    public long chapterId {
        get {
            return _m_oLevelRef == null ? 0 : _m_oLevelRef.chapter_id;
        }
    }

    public WCGPVEFightLevelState state {
        get {
            return _m_eState;
        }

        set {
            _m_eState = value;
        }
    }

    public long dungeonId {
        get {
            return _m_oLevelRef == null ? 0 : _m_oLevelRef.dungeon_id;
        }
    }

    public string levelName {
        get {
            return _m_sLevelName;
        }
    }

    public string levelDes {
        get {
            return _m_sLevelDesc;
        }
    }

    public WCGGSpriteIndex icon {
        get {
            return _m_oLevelRef == null ? null : _m_oLevelRef.icon;
        }
    }

    public bool canRepeatChallenge {
        get {
            return _m_oLevelRef == null ? false : _m_oLevelRef.can_repeat_challenge;
        }
    }

    public WCGGTextureIndex levelDetailIcon {
        get {
            return _m_oLevelRef == null ? null : _m_oLevelRef.level_detail_icon;
        }
    }

    public UnityEngine.Vector2 uiPos {
        get {
            return _m_oLevelRef == null ? UnityEngine.Vector2.zero : _m_oLevelRef.ui_pos;
        }
    }

    public List<ItemShowData> rewardInfoList {
        get {
            return _m_lRewardList;
        }
    }

    public List<WCGAIRefObj> aiInfoList {
        get {
            return _m_lAiInfoList;
        }
    }

    public bool isSecretLevel {
        get {
            return _m_bIsSecretLevel;
        }
    }

    public int starNum {
        get {
            return _m_iStarNum;
        }
    }

    public List<WCGPVELevelGoal> goalList {
        get{
            return _m_lGoalList;
        }
    }

    /// <summary>
    /// False when there is no ref, in NEWEST or LOCK, or when passed and not repeatable. CHALLENGE
    /// gives true, and so does PASS with can_repeat_challenge set.
    /// </summary>
    public bool isCanFight {
        get {
            if (_m_oLevelRef == null) {
                return false;
            }

            if (state == WCGPVEFightLevelState.NEWEST || state == WCGPVEFightLevelState.LOCK) {
                return false;
            }

            // 关卡是否能重复挑战
            if (state == WCGPVEFightLevelState.PASS && _m_oLevelRef.can_repeat_challenge == false) {
                return false;
            }

            return true;
        }
    }

    public void refreshState() {
        // 通关过了就不要刷新了
        if (_m_eState == WCGPVEFightLevelState.PASS) {
            return;
        }

        // The unlock condition is evaluated through the tutorial condition checker with a null
        // second argument.
        if (_m_oLevelRef != null && WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_oLevelRef.unlock_condition, null)) {
            _setLevelState(WCGPVEFightLevelState.CHALLENGE);
        }
        else {
            _setLevelState(WCGPVEFightLevelState.LOCK);
        }
    }

    /// <summary>
    /// Always returns true. The star count is overwritten even if lower, and the event fires only
    /// on the first change to PASS.
    /// </summary>
    public bool setLevelPass(int _starNum) {
        _m_iStarNum = _starNum;

        _setLevelState(WCGPVEFightLevelState.PASS);

        return true;
    }

    /// <summary>
    /// Sorts by levelId ascending.
    /// </summary>
    public int CompareTo(WCGPVELevelInfo other) {
        if (levelId < other.levelId) {
            return -1;
        }
        if (levelId == other.levelId) {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// One description per goal, in goal order; null where a task ref was missing.
    /// </summary>
    public List<string> getStarDes() {
        List<string> _ret = new List<string>();
        for(int i = 0; i < _m_lGoalList.Count; ++i) {
            _ret.Add(_m_lGoalList[i].desc);
        }
        return _ret;
    }

    private void _setLevelState(WCGPVEFightLevelState _state) {
        // Returning on an unchanged state keeps the event limited to real transitions.
        if (_m_eState == _state) {
            return;
        }

        _m_eState = _state;

        if (WCGSingleton<WCGPVEInfoMgr>.instance.onPveLevelStateChg != null) {
            WCGSingleton<WCGPVEInfoMgr>.instance.onPveLevelStateChg(levelId);
        }
    }
}
