/*
 * Builds and holds the client's PVE campaign state. At init it turns reference tables into level
 * infos, per-race star-progress trackers and race infos grouped by chapter race id. Server replies
 * then mark levels passed, update stars and reward state, and refresh every race. Entering a level
 * selects either a secret level or a current race, and the current chapter and level properties,
 * continue state and replay calls all read through that selection. init must run before any
 * lookup; clear empties everything, unregisters the player-param message and lets init run again.
 */
using Common;
using System;
using System.Collections.Generic;

public class WCGPVEInfoMgr : WCGSingleton<WCGPVEInfoMgr> {
    public Action<long> onChapterStateChg;
    public Action<long, int> onChapterRewardUpdate; // < param1:_chapterId, param2:_index >
    /// <summary>
    /// Raised by WCGPVELevelInfo._setLevelState with the level id, only when a level's state really
    /// changes, including during construction inside init.
    /// </summary>
    public Action<long> onPveLevelStateChg;
    public Action<WCGPVELevelInfo> PVEFightLevelChg; // raised by showLevelDetail

    /// <summary>
    /// Guards init against running twice; clear sets it back to false so init can rebuild.
    /// </summary>
    private bool _m_bIsInit;
    private List<WCGPVERaceInfo> _m_lPVERaceInfoList;

    private List<WCGPVELevelInfo> _m_lLevelInfoList;
    /// <summary>
    /// Set only when the entered level is a secret one. onRetEnterPVELevel nulls both this and
    /// _m_rciCurRaceInfo before setting one, so at most one of them is non-null, and this one takes
    /// priority in curPVELevelInfo and getContinueState.
    /// </summary>
    private WCGPVELevelInfo _m_liSecretLevelInfo;
    /// <summary>
    /// One tracker per race id that owns at least one level with a known chapter, in order of first
    /// appearance in the level table.
    /// </summary>
    private List<WCGPVERaceProgress> _m_lRaceProgressList;
    /// <summary>
    /// Added to the account UID to give each generated AI player its own id. It is only ever
    /// incremented, never reset, so ids keep growing across battles.
    /// </summary>
    private int _m_iCurUid;

    /// <summary>
    /// Race of the last entered non-secret level. It is null before any entry, after a secret level
    /// entry and after clear, and every chapter property then returns null.
    /// </summary>
    private WCGPVERaceInfo _m_rciCurRaceInfo;

    public WCGPVEInfoMgr() {
        _m_lPVERaceInfoList = new List<WCGPVERaceInfo>();
        _m_lLevelInfoList = new List<WCGPVELevelInfo>();
        _m_lRaceProgressList = new List<WCGPVERaceProgress>();
        _m_liSecretLevelInfo = null;
        _m_rciCurRaceInfo = null;
        _m_bIsInit = false;
    }

    /// <summary>
    /// A secret level wins over the race's current level; null when neither has been selected.
    /// </summary>
    public WCGPVELevelInfo curPVELevelInfo {
        get {
            if (_m_liSecretLevelInfo != null) {
                return _m_liSecretLevelInfo;
            }

            return _m_rciCurRaceInfo != null ? _m_rciCurRaceInfo.curPVELevelInfo : null;
        }
    }

    public WCGPVEChapterInfo nextNewestChapterInfo {
        get {
            return _m_rciCurRaceInfo != null ? _m_rciCurRaceInfo.nextNewestChapterInfo : null;
        }
    }

    // The chapter shown by the fight screen, in the race of the level last entered.
    public WCGPVEChapterInfo curChapterInfo {
        get {
            return _m_rciCurRaceInfo != null ? _m_rciCurRaceInfo.curChapterInfo : null;
        }
    }

    public WCGPVEChapterInfo nextChapterInfo {
        get {
            return _m_rciCurRaceInfo != null ? _m_rciCurRaceInfo.nextChapterInfo : null;
        }
    }

    public WCGPVEChapterInfo newestChapterInfo {
        get {
            return _m_rciCurRaceInfo != null ? _m_rciCurRaceInfo.newestChapterInfo : null;
        }
    }

    /// <summary>
    /// Returns a new list holding the same race objects, so callers can reorder or remove entries
    /// without touching the manager's list, but changes to the races themselves are shared.
    /// </summary>
    public List<WCGPVERaceInfo> getRaceInfoList() {
        return new List<WCGPVERaceInfo>(_m_lPVERaceInfoList);
    }

    /// <summary>
    /// Stops at the first race reporting a new chapter; null entries are skipped, and an empty list
    /// gives false.
    /// </summary>
    public bool hasNewchapter() {
        if (_m_lPVERaceInfoList == null) {
            return false;
        }

        for (int i = 0; i < _m_lPVERaceInfoList.Count; i++) {
            if (_m_lPVERaceInfoList[i] == null) {
                continue;
            }

            if (_m_lPVERaceInfoList[i].hasNewChapter()) {
                return true;
            }
        }

        return false;
    }

    public void init() {
        if (_m_bIsInit) {
            return;
        }
        _m_bIsInit = true;

        // Registered before the data is built; clear unregisters the same delegate, which
        // refreshes every race whenever a player parameter changes.
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerParamChg);

        // Race 进度
        Dictionary<long, WCGPVERaceProgress> tmpRaceProgressDic = new Dictionary<long, WCGPVERaceProgress>();
        WCGPVERaceProgress raceProgress = null;

        WCGPVELevelRefObj levelRef = null;
        // 关卡数据
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.pveLevelMap.refList.Count; i++) {
            levelRef = WCGSingleton<WCGRefCoreMgr>.instance.pveLevelMap.refList[i];
            if (levelRef == null) {
                continue;
            }

            _m_lLevelInfoList.Add(new WCGPVELevelInfo(levelRef));
            
            // 加入Race进度
            WCGPVEChapterRefObj tChapterRef = WCGSingleton<WCGRefCoreMgr>.instance.pveChapterMap.getRef(levelRef.chapter_id);
            if (tChapterRef == null) {
                continue;
            }

            // The dictionary removes duplicate race ids while the list keeps their order. For
            // levels whose chapters belong to races 1, 1 and 2, two trackers are made: race 1
            // receives two addStar(0) calls and race 2 receives one.
            if (!tmpRaceProgressDic.TryGetValue(tChapterRef.race_id, out raceProgress)) {
                raceProgress = new WCGPVERaceProgress(tChapterRef.race_id);
                tmpRaceProgressDic.Add(tChapterRef.race_id, raceProgress);
                _m_lRaceProgressList.Add(raceProgress);
            }

            // Called once per level with 0 stars; updateStar later receives a level's previous and
            // new star counts.
            raceProgress.addStar(0);
        }

        // Groups chapter refs by race id, keeping ref-table order within each race, for the race
        // info constructors below.
        Dictionary<long, List<WCGPVEChapterRefObj>> _chapterRefMap = new Dictionary<long, List<WCGPVEChapterRefObj>>();
        // 章节数据
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.pveChapterMap.refList.Count; i++) {
            WCGPVEChapterRefObj raceRef = WCGSingleton<WCGRefCoreMgr>.instance.pveChapterMap.refList[i];
            if (raceRef == null) {
                continue;
            }

            if (!_chapterRefMap.ContainsKey(raceRef.race_id)) {
                _chapterRefMap[raceRef.race_id] = new List<WCGPVEChapterRefObj>();
            }
            _chapterRefMap[raceRef.race_id].Add(raceRef);
        }

        // Race 信息
        foreach (var raceId in _chapterRefMap.Keys) {
            _m_lPVERaceInfoList.Add(new WCGPVERaceInfo(raceId, _chapterRefMap[raceId]));
        }
    }
    
    /// <summary>
    /// Each race is cleared before the list is emptied. Only onChapterStateChg is dropped here;
    /// onChapterRewardUpdate, onPveLevelStateChg and PVEFightLevelChg keep their subscribers, and
    /// _m_iCurUid keeps counting.
    /// </summary>
    public void clear() {
        if (_m_lPVERaceInfoList != null) {
            WCGPVERaceInfo raceInfo = null;
            for (int i = 0; i < _m_lPVERaceInfoList.Count; i++) {
                raceInfo = _m_lPVERaceInfoList[i];
                if (raceInfo == null) {
                    continue;
                }
                raceInfo.clear();
            }

            _m_lPVERaceInfoList.Clear();
        }

        _m_lLevelInfoList.Clear();
        _m_lRaceProgressList.Clear();
        _m_liSecretLevelInfo = null;
        _m_rciCurRaceInfo = null;

        onChapterStateChg = null;
        // init appends to the lists, so they must be emptied above before this flag lets init run
        // again, or every entry would be duplicated.
        _m_bIsInit = false;

        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerParamChg);
    }

    /// <summary>
    /// Linear search that returns the first matching race, or null for an unknown id.
    /// </summary>
    public WCGPVERaceInfo getPVERaceInfo(long _raceId) {
        WCGPVERaceInfo retInfo = null;
        for (int i = 0; i < _m_lPVERaceInfoList.Count; i++) {
            retInfo = _m_lPVERaceInfoList[i];
            if (retInfo == null || retInfo.raceId != _raceId) {
                continue;
            }

            return retInfo;
        }

        return null;
    }

    public WCGPVERaceInfo getPVERaceInfoByChapterID(long _chapterId) {
        // The race is found through the chapter ref table, not through the chapters held by the
        // race infos.
        WCGPVEChapterRefObj tChapterRef = WCGSingleton<WCGRefCoreMgr>.instance.pveChapterMap.getRef(_chapterId);
        if (tChapterRef == null) {
            return null;
        }

        return getPVERaceInfo(tChapterRef.race_id);
    }

    /// <summary>
    /// Linear search over all levels, including secret ones; null when the id is unknown.
    /// </summary>
    public WCGPVELevelInfo getPVELevelInfo(long _levelId) {
        WCGPVELevelInfo retInfo = null;
        for (int i = 0; i < _m_lLevelInfoList.Count; i++) {
            retInfo = _m_lLevelInfoList[i];
            if (retInfo == null) {
                continue;
            }

            if (retInfo.levelId == _levelId) {
                return retInfo;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null if the dungeon or the list is missing, otherwise one AI player per non-null
    /// entry. Entries can be null when an AI ref lookup failed. With UID 1000 and the counter at 4,
    /// two AIs get ids 1005 and 1006. Actor and hero counts come from the dungeon and are the same
    /// for every AI.
    /// </summary>
    private List<PVEAiPlayerInfo> _initPVEAiPlayerInfoList(WCGDungeonRefObj _dungeonRef, List<WCGAIRefObj> _aiInfoList) {
        if (_dungeonRef == null || _aiInfoList == null) {
            return null;
        }

        List<PVEAiPlayerInfo> retAiInfoList = new List<PVEAiPlayerInfo>();

        if (_aiInfoList != null) {
            WCGAIRefObj tAiInfo = null;
            for (int i = 0; i < _aiInfoList.Count; i++) {
                tAiInfo = _aiInfoList[i];
                if (tAiInfo == null) {
                    continue;
                }

                retAiInfoList.Add(new PVEAiPlayerInfo(WCGSingleton<LANRARIAAccountMgr>.instance.UID + (++ _m_iCurUid), tAiInfo.raceID, tAiInfo.groupID, tAiInfo.difficulty, tAiInfo.auto_battle_id, _dungeonRef.ai_fight_actor_count, _dungeonRef.ai_fight_hero_count, WCGAiPlayer.transformDateList(tAiInfo.normal_actor_info), WCGAiPlayer.transformDateList(tAiInfo.hero_actor_info)));
                
            }
        }

        return retAiInfoList;
    }

    /// <summary>
    /// Gives 0 for an unknown race or for a race that has no tracker.
    /// </summary>
    public float getRaceBattleProgress(long _raceId) {
        if (_m_lRaceProgressList == null) {
            return 0;
        }

        WCGPVERaceProgress progressData = _getRaceProgressData(_raceId);
        if (progressData != null) {
            return progressData.getProgress();
        }

        return 0f;
    }

    private WCGPVERaceProgress _getRaceProgressData(long _raceId) {
        WCGPVERaceProgress retData = null;
        for (int i = 0; i < _m_lRaceProgressList.Count; i++) {
            retData = _m_lRaceProgressList[i];
            if (retData == null || retData.raceId != _raceId) {
                continue;
            }

            return retData;
        }

        return null;
    }

#region 主界面入口

    public void enterChapterView(long _chapterId) {
        // The chapter must belong to a race info and exist in it; the location manager is told
        // about the entry before the chapter UI node is queued.
        WCGPVERaceInfo raceInfo = getPVERaceInfoByChapterID(_chapterId);
        if (raceInfo == null) {
            return;
        }

        WCGPVEChapterInfo chapterInfo = raceInfo.getChaperInfo(_chapterId);
        if (chapterInfo == null) {
            return;
        }

        WCGSingleton<PveAddSceneLocationMgr>.instance.onEnterChapterFromMain(raceInfo, chapterInfo);

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueNewPVEChapterNode());
    }

    public void enterRaceView() {
        // Queues the main window reuse node with the PVE battle view.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.PVE_BATTLE));
    }

    /// <summary>
    /// Returns silently when the player is already in this dungeon, the dungeon ref is missing or
    /// no current level is selected, so onRetEnterPVELevel sets the selection before calling this.
    /// If the team config ref is missing, nothing happens. The team_save_type then decides where
    /// the team comes from and whether it is saved.
    /// </summary>
    public void directEnterDungeon(long _dungeonId) {
        if (WCGGStageBattlePVE.judgePveInDungeon(_dungeonId)) {
            return;
        }

        // Ai 信息
        WCGDungeonRefObj dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_dungeonId);
        if (dungeonRef  == null) {
            return;
        }
        
        WCGPVELevelInfo curLevelInfo = curPVELevelInfo;
        if (curLevelInfo == null) {
            return;
        }
        
        // Built once, then captured by the closure in whichever branch runs, so every branch
        // fights the same AI players.
        List<PVEAiPlayerInfo> aiPlayerInfoList = _initPVEAiPlayerInfoList(dungeonRef, curLevelInfo.aiInfoList);

        // 队伍信息
        WCGTeamConfigRefObj teamRef = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigMap.getRef(dungeonRef.team_config_id);
        if (teamRef != null) {

            // PVE配置
            if (dungeonRef.team_save_type == EWCGBattleTeamSaveType.CONFIG_ONLY) {
                LANRARIABattleTeamInfo _teamInfo = new LANRARIABattleTeamInfo();
                _teamInfo.setRaceId(dungeonRef.select_race);
                _teamInfo.setTeamConfigID(dungeonRef.team_config_id);
                _teamInfo.setActorIds(dungeonRef.select_actor);
                _teamInfo.setHeroIds(dungeonRef.select_hero);

                // The load scene is entered before its init delegate is registered. Inside the
                // delegate, if the battle stage cannot be created, the load scene is quit at once
                // so it does not stay up; otherwise it is quit when the stage's own init delegate
                // runs. Every branch below repeats this pattern.
                _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.EnterScene(dungeonRef.stage_load_tips);
                _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.regInitDelegate(() => {
                    WCGGStageBattlePVE dungeonStage = WCGGStageBattlePVE.enterBattleStage(_teamInfo, dungeonRef, 1, aiPlayerInfoList);
                    if (dungeonStage == null) {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.quitScene();
                        return;
                    }

                    dungeonStage.regInitDelegate(() => {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.quitScene();
                    });
                });
            }
            else {

                // 用户之前保存的队伍配置
                if (WCGSingleton<LANRARIABattleTeamSetting>.instance.LastRaceTeam.hasSelectCard
                   && (dungeonRef.team_save_type == EWCGBattleTeamSaveType.READ_ONLY
                       || dungeonRef.team_save_type == EWCGBattleTeamSaveType.READ_SAVE)) {
                    
                    // READ_ONLY and READ_SAVE reuse a team only when the last saved race team has
                    // a selected card. The team window's team is used first, with the saved team
                    // as a fallback.
                    LANRARIABattleTeamInfo _teamInfo = WCGGGUIWndTeam.instance.refreshTeamIds();
                    if (_teamInfo == null) {
                        _teamInfo = WCGSingleton<LANRARIABattleTeamSetting>.instance.LastRaceTeam;
                    }

                    // Any open team editor is closed before the battle loads.
                    if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.isEntered) {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.quitScene();
                    }

                    _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.EnterScene(dungeonRef.stage_load_tips);
                    _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.regInitDelegate(() => {
                        WCGGStageBattlePVE dungeonStage = WCGGStageBattlePVE.enterBattleStage(_teamInfo, dungeonRef, 1, aiPlayerInfoList);
                        if (dungeonStage == null) {
                            _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.quitScene();
                            return;
                        }

                        dungeonStage.regInitDelegate(() => {
                            _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.quitScene();
                        });
                        
                        // Only READ_SAVE writes the lineup back. READ_ONLY uses it without
                        // saving.
                        if (dungeonRef.team_save_type == EWCGBattleTeamSaveType.READ_SAVE) {
                            WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_003_020_ReqSaveLineup(dungeonRef.team_config_id, _teamInfo.toData()));
                            WCGSingleton<LANRARIABattleTeamSetting>.instance.saveBattleTeam(_teamInfo);
                        }
                    });
                }
                else if (dungeonRef.team_save_type == EWCGBattleTeamSaveType.CONFIG_SAVE) {
                    // CONFIG_SAVE uses the team window's team, or builds one from the dungeon
                    // defaults, and always saves it.
                    LANRARIABattleTeamInfo _teamInfo = WCGGGUIWndTeam.instance.refreshTeamIds();
                    if (_teamInfo == null) {
                        _teamInfo = new LANRARIABattleTeamInfo();
                        _teamInfo.setRaceId(dungeonRef.select_race);
                        _teamInfo.setTeamConfigID(dungeonRef.team_config_id);
                        _teamInfo.setActorIds(dungeonRef.select_actor);
                        _teamInfo.setHeroIds(dungeonRef.select_hero);
                    }

                    if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.isEntered) {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.quitScene();
                    }

                    _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.EnterScene(dungeonRef.stage_load_tips);
                    _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.regInitDelegate(() => {
                        WCGGStageBattlePVE dungeonStage = WCGGStageBattlePVE.enterBattleStage(_teamInfo, dungeonRef, 1, aiPlayerInfoList);
                        if (dungeonStage == null) {
                            _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.quitScene();
                            return;
                        }

                        dungeonStage.regInitDelegate(() => {
                            _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.quitScene();
                        });
                        
                        // Reached only after the stage was created, so a failed entry saves
                        // nothing; the lineup is sent to the server first, then stored locally.
                        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_003_020_ReqSaveLineup(dungeonRef.team_config_id, _teamInfo.toData()));
                        WCGSingleton<LANRARIABattleTeamSetting>.instance.saveBattleTeam(_teamInfo);
                    });
                }
                else {
                    // Reached for READ_ONLY or READ_SAVE with no saved selection, and for any
                    // other save type. The first callback queues the main state node; the second
                    // receives the chosen team and runs the same load path, saving it only for
                    // READ_SAVE.
                    _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.EnterScene(dungeonRef, () => {
                            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(WCGGUIWndQueueMainStateNode.instance);
                        }, (_teamInfo) => {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.EnterScene(dungeonRef.stage_load_tips);
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.regInitDelegate(() => {
                            WCGGStageBattlePVE dungeonStage = WCGGStageBattlePVE.enterBattleStage(_teamInfo, dungeonRef, 1, aiPlayerInfoList);
                            if (dungeonStage == null) {
                                _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.quitScene();
                                return;
                            }

                            dungeonStage.regInitDelegate(() => {
                                _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.quitScene();
                            });
                            
                            if (dungeonRef.team_save_type == EWCGBattleTeamSaveType.READ_SAVE) {
                                WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_003_020_ReqSaveLineup(dungeonRef.team_config_id, _teamInfo.toData()));
                                WCGSingleton<LANRARIABattleTeamSetting>.instance.saveBattleTeam(_teamInfo);
                            }
                        });
                    }, true);
                }
            }
        }
    }
#endregion

    /// <summary>
    /// Unknown ids give false; only the PASS state counts, whatever the star count.
    /// </summary>
    public bool isPVELevelPass(long _levelId) {
        WCGPVELevelInfo levelInfo = getPVELevelInfo(_levelId);
        if (levelInfo == null) {
            return false;
        }

        return levelInfo.state == WCGPVEFightLevelState.PASS;
    }

    /// <summary>
    /// True when the race list is empty; null entries are skipped.
    /// </summary>
    public bool isALLPass() {
        WCGPVERaceInfo raceInfo = null;
        for (int i = 0; i < _m_lPVERaceInfoList.Count; i++) {
            raceInfo = _m_lPVERaceInfoList[i];
            if (raceInfo == null) {
                continue;
            }

            if (!raceInfo.isALLPass()) {
                return false;
            }
        }

        return true;
    }

    public EWCGPVEContinueState getContinueState() {
        // 隐藏关卡通关后 不能进行继续关卡
        if (_m_liSecretLevelInfo != null) {
            // Checked first, so a secret level always reports NO_NEXT even if a race had been set
            // before.
            return EWCGPVEContinueState.NO_NEXT;
        }

        // Then, in order: a next level in the race, a next chapter that is unlocked, and a next
        // chapter that is locked. NO_NEXT covers every other case.
        if (_m_rciCurRaceInfo == null || _m_rciCurRaceInfo.curPVELevelInfo == null) {
            return EWCGPVEContinueState.NO_NEXT;
        }

        // 下一关卡
        if (_m_rciCurRaceInfo.nextPVELevelInfo != null) {
            return EWCGPVEContinueState.CAN_ENTER_NEXT_LEVEL;
        }

        if (_m_rciCurRaceInfo.nextChapterInfo != null) {
            if (_m_rciCurRaceInfo.nextChapterInfo.isChapterUnlock()) {
                return EWCGPVEContinueState.CAN_ENTER_NEXT_CHAPTER;
            }

            return EWCGPVEContinueState.NEXT_CHAPTER_LOCK;
        }

        return EWCGPVEContinueState.NO_NEXT;
    }
    
    // 再次挑战
    public void playAgain() {
        // After a secret level entry the race is null, so this does nothing until a non-secret
        // level has been entered.
        if (_m_rciCurRaceInfo == null) {
            return;
        }

        _m_rciCurRaceInfo.playAgain();
    }

    // 挑战下一关
    public void playNextLevel() {
        // Like playAgain, this does nothing while a secret level is selected.
        if (_m_rciCurRaceInfo == null) {
            return;
        }

        _m_rciCurRaceInfo.playNextLevel();
    }

    public void chgToChaper(long _chapterId) {
        // Changes the chapter inside that chapter's own race, which may not be the current race.
        WCGPVEChapterRefObj tChapterRef = WCGSingleton<WCGRefCoreMgr>.instance.pveChapterMap.getRef(_chapterId);
        if (tChapterRef == null) {
            return;
        }

        WCGPVERaceInfo tRaceInfo = getPVERaceInfo(tChapterRef.race_id);
        if (tRaceInfo == null) {
            return;
        }
        
        tRaceInfo.ChgToChaper(_chapterId);
    }

    /// <summary>
    /// A null target falls back to the race's newest chapter. Without a current race nothing
    /// changes.
    /// </summary>
    public void RefreshCurChaper(WCGPVEChapterInfo _targetChapter) {
        if (_m_rciCurRaceInfo == null) {
            return;
        }

        _m_rciCurRaceInfo.refreshCurChapter(_targetChapter);
    }

    public bool CurChaperIsFirst() {
        // No current chapter counts as first, and so does a chapter missing from the list, since
        // IndexOf gives -1. A non-null chapter implies a current race, so the race is read only
        // then.
        WCGPVEChapterInfo tCurChapter = curChapterInfo;
        if (tCurChapter == null) {
            return true;
        }

        return _m_rciCurRaceInfo.getChapterList().IndexOf(tCurChapter) <= 0;
    }

    public bool CurChaperIsLast() {
        // No current chapter counts as last.
        WCGPVEChapterInfo tCurChapter = curChapterInfo;
        if (tCurChapter == null) {
            return true;
        }

        return _m_rciCurRaceInfo.getNextChapter(tCurChapter) == null;
    }

    // Moves to the chapter after _chapterId; on the race's last chapter nothing changes.
    public void ChgToNextChaper(long _chapterId) {
        // Works on the race owning _chapterId, not on the current race; an id missing from that
        // race gives a null next chapter and no change.
        WCGPVERaceInfo tRaceInfo = getPVERaceInfoByChapterID(_chapterId);
        if (tRaceInfo == null) {
            return;
        }

        WCGPVEChapterInfo tNextChapter = tRaceInfo.getNextChapter(tRaceInfo.getChaperInfo(_chapterId));
        if (tNextChapter == null) {
            return;
        }

        tRaceInfo.refreshCurChapter(tNextChapter);
    }

    // Moves to the chapter before _chapterId; on the race's first chapter nothing changes.
    public void ChgToLastChaper(long _chapterId) {
        WCGPVERaceInfo tRaceInfo = getPVERaceInfoByChapterID(_chapterId);
        if (tRaceInfo == null) {
            return;
        }

        List<WCGPVEChapterInfo> tChapterList = tRaceInfo.getChapterList();
        // A chapter that is not found gives -1 and no change. Index 3 moves to index 2.
        int tIndex = tChapterList.IndexOf(tRaceInfo.getChaperInfo(_chapterId));
        if (tIndex <= 0) {
            return;
        }

        tRaceInfo.refreshCurChapter(tChapterList[tIndex - 1]);
    }

    /// <summary>
    /// Hands the level to the detail panel that listens on PVEFightLevelChg. An unknown id opens
    /// nothing.
    /// </summary>
    public void showLevelDetail(long _levelId) {
        // Nothing is raised when no panel is subscribed.
        WCGPVELevelInfo levelInfo = getPVELevelInfo(_levelId);
        if (levelInfo == null || PVEFightLevelChg == null) {
            return;
        }

        PVEFightLevelChg(levelInfo);
    }


    // ------------------------ MSG -------------------------------
    private void _refreshAllData() {
        WCGPVERaceInfo raceInfo = null;
        for (int i = 0; i < _m_lPVERaceInfoList.Count; i++) {
            raceInfo = _m_lPVERaceInfoList[i];
            if (raceInfo == null) {
                continue;
            }

            raceInfo.refreshAllChapter();
            raceInfo.refreshNewest();
        }
    }


    /// <summary>
    /// Any player parameter change triggers a full refresh; the message arguments are ignored.
    /// </summary>
    private void _onPlayerParamChg(params object[] _objs) {
        _refreshAllData();
    }

    /// <summary>
    /// Every listed known level is marked PASS with the server's star count; unknown ids are
    /// skipped. The refresh runs once at the end, and only if at least one non-secret level was
    /// updated, so a list of only secret levels refreshes nothing.
    /// </summary>
    public void onRetPVELevelList(List<ZALSALIO_PveLevelInfo> _s2cPveLevelInfoList) {
        if (_s2cPveLevelInfoList == null) {
            return;
        }

        ZALSALIO_PveLevelInfo s2cPveLevelInfo = null;
        WCGPVELevelInfo levelInfo = null;
        WCGPVERaceProgress raceProgress = null;
        int retRefreshCnt = 0;
        for (int i = 0; i < _s2cPveLevelInfoList.Count; i++) {
            s2cPveLevelInfo = _s2cPveLevelInfoList[i];
            if (s2cPveLevelInfo == null) {
                continue;
            }

            levelInfo = getPVELevelInfo(s2cPveLevelInfo.getLevelId());
            if (levelInfo == null) {
                continue;
            }

            raceProgress = _getRaceProgressData(levelInfo.raceId);
            if (raceProgress != null) {
                // Runs before setLevelPass, so levelInfo.starNum still holds the previous count.
                // With 1 star stored and 3 from the server, the tracker receives 1 and 3.
                raceProgress.updateStar(levelInfo.starNum, s2cPveLevelInfo.getStarNum());
            }

            levelInfo.setLevelPass(s2cPveLevelInfo.getStarNum());
            if (levelInfo.isSecretLevel == false) {
                retRefreshCnt++;
            }
        }

        if (retRefreshCnt > 0) {
            _refreshAllData();
        }
    }

    /// <summary>
    /// Forwards each chapter's reward state to its race. Unlike onChapterRewardInfoUpdated, it
    /// raises no event.
    /// </summary>
    public void onRetChapterRewardTakenList(List<ZALSALIO_PveChapterRewardInfo> _chapterList) {
        if (_chapterList == null) {
            return;
        }

        ZALSALIO_PveChapterRewardInfo rewardInfo = null;
        WCGPVEChapterRefObj chapterRef = null;
        WCGPVERaceInfo raceInfo = null;
        for (int i = 0; i < _chapterList.Count; i++) {
            rewardInfo = _chapterList[i];
            if (rewardInfo == null) {
                continue;
            }

            chapterRef = WCGSingleton<WCGRefCoreMgr>.instance.pveChapterMap.getRef(rewardInfo.getChapterId());
            if (chapterRef == null) {
                continue;
            }
            
            raceInfo = getPVERaceInfo(chapterRef.race_id);
            if (raceInfo == null) {
                continue;
            }
            
            raceInfo.onRetChapterRewardTaken(rewardInfo);
        }
    }

    public void onRetEnterPVELevel(long _levelId) {
        WCGPVELevelInfo levelInfo = getPVELevelInfo(_levelId);
        if (levelInfo == null) {
            return;
        }

        // Both selections are cleared first so a stale race cannot survive into a secret level
        // entry. If the race lookup below fails, both stay null and no dungeon is entered.
        _m_liSecretLevelInfo = null; 
        _m_rciCurRaceInfo = null;
        if (levelInfo.isSecretLevel) {
            _m_liSecretLevelInfo = levelInfo;
        }
        else {
            _m_rciCurRaceInfo = getPVERaceInfo(levelInfo.raceId);
            if (_m_rciCurRaceInfo == null) {
                return;
            }

            _m_rciCurRaceInfo.onRetEnterPVELevel(levelInfo.chapterId, _levelId);
            // After the race records the entry, the dungeon is read from the race's current level.
            levelInfo = _m_rciCurRaceInfo.curPVELevelInfo;
        }

        // Must come after the selection above, because directEnterDungeon reads curPVELevelInfo.
        directEnterDungeon(levelInfo.dungeonId);
        // A secret level lies in no race, so it is entered with no race and no chapter.
        WCGSingleton<PveAddSceneLocationMgr>.instance.onEnterBattleFromChapter(_m_rciCurRaceInfo, null == _m_rciCurRaceInfo ? null : _m_rciCurRaceInfo.getChaperInfo(levelInfo.chapterId), levelInfo);
    }

    /// <summary>
    /// Same steps as onRetPVELevelList for a single level, except that the refresh runs immediately
    /// for a non-secret level.
    /// </summary>
    public void onLevelInfoUpdated(ZALSALIO_PveLevelInfo _data) {
        if (_data == null) {
            return;
        }

        WCGPVELevelInfo levelInfo = getPVELevelInfo(_data.getLevelId());
        if (levelInfo == null) {
            return;
        }
        
        WCGPVERaceProgress raceProgress = _getRaceProgressData(levelInfo.raceId);
        if (raceProgress != null) {
            raceProgress.updateStar(levelInfo.starNum, _data.getStarNum());
        }

        levelInfo.setLevelPass(_data.getStarNum());
        if (levelInfo.isSecretLevel == false) {
            _refreshAllData();
        }
    }

    public void onChapterRewardInfoUpdated(ZALSALIO_PveChapterRewardInfo _rewardInfo) {
        if (_rewardInfo == null) {
            return;
        }
        
        WCGPVEChapterRefObj chapterRef = WCGSingleton<WCGRefCoreMgr>.instance.pveChapterMap.getRef(_rewardInfo.getChapterId());
        if (chapterRef == null) {
            return;
        }

        WCGPVERaceInfo raceInfo = getPVERaceInfo(chapterRef.race_id);
        if (raceInfo == null) {
            return;
        }

        // The event is raised only when the race reports that the reward state was applied.
        if (raceInfo.onRetChapterRewardTaken(_rewardInfo)) {
            if (onChapterRewardUpdate != null) {
                onChapterRewardUpdate(_rewardInfo.getChapterId(), _rewardInfo.getTakenRewardIndex());
            }
        }
    }

    public void reqPVELevelList() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_024_PveOp.make_001_ReqLevelList());
    }

    public void reqChapterRewardTakenList() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_024_PveOp.make_002_ReqChapterRewardTakenList());
    }

    /// <summary>
    /// Commits whichever level is current, secret or race; nothing is sent without one.
    /// </summary>
    public void reqCommitLevel(bool _isPassed, int _starNum) {
        if (curPVELevelInfo == null) {
            return;
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_024_PveOp.make_003_ReqCommitLevel(curPVELevelInfo.levelId, _isPassed, _starNum));
    }

    public void reqTakeChapterReward(long _chapterId, int _index) {
        // Sends the chapter id and index as given, with no local check.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_024_PveOp.make_004_ReqTakeChapterReward(_chapterId, _index));
    }

    public void reqEnterPVELevel(long _levelId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_024_PveOp.make_005_ReqEnterPVELevel(_levelId));
    }
    
    public void reqLeavePVELevel() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_024_PveOp.make_006_ReqLeavePVELevel());
    }
}
