/*
 * Runs the season grade screen. When its UI object is ready, it wraps the mono's reward grids,
 * resource items, match buttons, lock overlays and team panel. Each time it is shown, it registers
 * for season-info and player-parameter messages, starts a per-frame countdown task, refreshes
 * resources, lock overlays and the grade display, and then requests season info. The season reply
 * sets the countdown end time, which the frame task turns into a label. The grade icon loads
 * asynchronously and is rebuilt only when grade, stars or legend score change. An operation
 * counter, bumped on every show, hide, reset and discard, lets deferred tasks tell that the window
 * has moved on. A plain holder for current and next reward preview data follows.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndQualifying : _AWCGGGUIBasicWnd<WCGGGUIMonoQualifying>
{
    /// <summary>
    /// Created only when the mono supplies the matching grid, so every use is null-checked.
    /// </summary>
    private WCGGGUIWndTaskRewardGrid _m_wDailyGradeRewardItemGrid = null;
    private WCGGGUIWndTaskRewardGrid _m_wCurGradeRewardItemGrid = null;
    private List<WCGGGUIWndCommonPlayerResItem> _m_wPlayerResList = null;
    private List<WCGGGUIWndMatchDungeon> _m_lDungeonItemList = null;
    private WCGGGUIWndMatchMulti _m_wTeamDungeon = null;
    private List<WCGGGUIWndCommonFunctionLock> _m_lLockWndList = null;
    /// <summary>
    /// Loader for the grade icon prefab; stays null until the first _loadGrade finds a grade entry.
    /// </summary>
    private WCGGGradeLoadInfo _m_gradeLoadInfo = null;
    /// <summary>
    /// Together with winStar and winLegendScore, records the values the current grade icon was
    /// built for; _showGradeInfo compares live player values against them to decide whether to
    /// reload.
    /// </summary>
    private long winGradeId = 0;
    private int winStar = 0;
    private long winLegendScore = 0;

    /// <summary>
    /// Bumped on each show, hide, reset and discard; WCGQualifyDetailTask captures it and does
    /// nothing if it has changed since.
    /// </summary>
    private int _m_iOpSerialize = 1;           //操作序列化
    /// <summary>
    /// Realtime-since-startup moment at which the season countdown reaches zero; while it is still
    /// 0 the remaining time is negative, so the time label stays hidden.
    /// </summary>
    private float _m_lCountDownDoneTime = 0;
    /// <summary>
    /// Last value written to the time label, checked in remainTimeChange before rewriting the text.
    /// </summary>
    private float _m_lShowTime = 0;
    private WCGMonoTaskFrameCall _m_ftFrameTask = null;

    protected WCGGGUIWndQualifying() : base(GarvaFen.EALUIWndLayer.NORMAL) { }
    /// <summary>
    /// Built eagerly; the getter rebuilds it only if the field has been set to null.
    /// </summary>
    private static WCGGGUIWndQualifying _g_instance = new WCGGGUIWndQualifying();
    public static WCGGGUIWndQualifying instance
    {
        get
        {
            if (WCGGGUIWndQualifying._g_instance == null)
            {
                WCGGGUIWndQualifying._g_instance = new WCGGGUIWndQualifying();
            }
            return WCGGGUIWndQualifying._g_instance;
        }
    }

    protected override string _monoAssetPath{ get { return WCGGGUIMonoQualifying.assetPath; } }
    protected override string _monoObjName{ get { return WCGGGUIMonoQualifying.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    /// <summary>
    /// Both listeners are registered and the frame task is started before reqSeasonInfo is sent, so
    /// the season reply is caught by _onGetSeasonInfo.
    /// </summary>
    protected override void _onShowWnd()
    {
        _m_iOpSerialize ++;
        
        //监听赛季信息包
        WinMsg.RegisterMsg(WinMsgType.ON_GET_SEASON_INFO, _onGetSeasonInfo);
        _initUpdateTask();

        //文本实时更新事件监听
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
        _refreshWindow();

        WCGSingleton<WCGSeasonMgr>.instance.reqSeasonInfo();
    }
    /// <summary>
    /// Mirrors _onShowWnd, so no message handlers or frame updates run while the window is hidden.
    /// </summary>
    protected override void _onHideWnd()
    {
        _m_iOpSerialize ++;
        WinMsg.UnregisterMsg(WinMsgType.ON_GET_SEASON_INFO, _onGetSeasonInfo);
        _discardUpdateTask();
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
    }
    /// <summary>
    /// Child widgets are reset but kept. The lock list is only cleared, so _showLockWnd has nothing
    /// to update until _onWndInitDone fills it again.
    /// </summary>
    protected override void _onReset()
    {
        _m_iOpSerialize ++;
        if (_m_wDailyGradeRewardItemGrid != null)
        {
            _m_wDailyGradeRewardItemGrid.resetWnd();
        }
        if (_m_wCurGradeRewardItemGrid != null)
        {
            _m_wCurGradeRewardItemGrid.resetWnd();
        }
        if (_m_wPlayerResList != null)
        {
            for (int i = 0; i < _m_wPlayerResList.Count; ++i)
            {
                _m_wPlayerResList[i].resetWnd();
            }
        }
        if (_m_lDungeonItemList != null)
        {
            for (int i = 0; i < _m_lDungeonItemList.Count; ++i)
            {
                _m_lDungeonItemList[i].resetWnd();
            }
        }
        if(_m_lLockWndList != null)
        {
            _m_lLockWndList.Clear();
        }
        if (_m_wTeamDungeon != null)
        {
            _m_wTeamDungeon.resetWnd();
        }
    }
    /// <summary>
    /// Releases every wrapper and the grade loader and zeroes the cached grade values, so the next
    /// _showGradeInfo takes the fresh-load path.
    /// </summary>
    protected override void _onDiscard()
    {
        _m_iOpSerialize ++;
        if (_m_wDailyGradeRewardItemGrid != null)
        {
            _m_wDailyGradeRewardItemGrid.discard();
        }
        _m_wDailyGradeRewardItemGrid = null;
        if (_m_wCurGradeRewardItemGrid != null)
        {
            _m_wCurGradeRewardItemGrid.discard();
        }
        _m_wCurGradeRewardItemGrid = null;
        if (_m_wPlayerResList != null)
        {
            for (int i = 0; i < _m_wPlayerResList.Count; ++i)
            {
                _m_wPlayerResList[i].discard();
            }
            _m_wPlayerResList.Clear();
        }
        if (_m_lDungeonItemList != null)
        {
            for (int i = 0; i < _m_lDungeonItemList.Count; ++i)
            {
                _m_lDungeonItemList[i].discard();
            }
            _m_lDungeonItemList.Clear();
        }
        if(_m_lLockWndList != null)
        {
            _m_lLockWndList.Clear();
        }
        _m_lLockWndList = null;

        if (_m_wTeamDungeon != null)
        {
            _m_wTeamDungeon.discard();
        }
        _m_wTeamDungeon = null;

        if (_m_gradeLoadInfo != null)
        {
            _m_gradeLoadInfo.discard();
        }
        _m_gradeLoadInfo = null;
        winGradeId = 0;
        winStar = 0;
        winLegendScore = 0; 
    }

    /// <summary>
    /// Widget wrappers are built only for the parts the mono provides. Null resource or match
    /// entries are skipped, while lock entries are wrapped as they come.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturnBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnRanking, _onClickRankingBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSeasonGradeReward, _onClickSeasonGradeRewardBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnDailyGradeReward, _onClickDailyGradeRewardBtn);

        if (wnd.monoDailyGradeItemGrid != null)
        {
            _m_wDailyGradeRewardItemGrid = new WCGGGUIWndTaskRewardGrid(wnd.monoDailyGradeItemGrid);
        }
        if (wnd.monoCurGradeRewardItemGrid != null)
        {
            _m_wCurGradeRewardItemGrid = new WCGGGUIWndTaskRewardGrid(wnd.monoCurGradeRewardItemGrid);
        }

        _m_wPlayerResList = new List<WCGGGUIWndCommonPlayerResItem>();
        if (wnd.monoResList != null)
        {
            WCGGGUIMonoResData monoData = null;
            for (int i = 0; i < wnd.monoResList.Count; ++i)
            {
                monoData = wnd.monoResList[i];
                // Entries with no data, a NONE resource type or no item mono are skipped, so every
                // wrapper in the list has a resource to show.
                if (monoData == null
                    || monoData.resType == EWCGCurrency.NONE
                    || monoData.monoResItem == null)
                {
                    continue;
                }
                _m_wPlayerResList.Add(new WCGGGUIWndCommonPlayerResItem(monoData));
            }
        }

        _m_lDungeonItemList = new List<WCGGGUIWndMatchDungeon>();
        if (wnd.btnFightList != null)
        {
            WCGGGUIWndMatchDungeon item = null;
            WCGGGUIMonoMatchDungeon monoItem = null;
            for (int i = 0; i < wnd.btnFightList.Count; ++i)
            {
                monoItem = wnd.btnFightList[i];
                if (monoItem == null)
                {
                    continue;
                }
                item = new WCGGGUIWndMatchDungeon(monoItem);
                // Each match button reports its matching type to _onClickSelectButton.
                item.clickDelegate += _onClickSelectButton;
                _m_lDungeonItemList.Add(item);
            }
        }

        _m_lLockWndList = new List<WCGGGUIWndCommonFunctionLock>();
        if (wnd.monoLockList != null)
        {
            for (int i = 0; i < wnd.monoLockList.Count; ++i)
            {
                _m_lLockWndList.Add(new WCGGGUIWndCommonFunctionLock(wnd.monoLockList[i]));
            }
        }

        if (wnd.monoMultiFight != null)
        {
            _m_wTeamDungeon = new WCGGGUIWndMatchMulti(wnd.monoMultiFight);
        }

        if (wnd.monoRuleButton != null)
            {
                // The rule button queues a rule popup built from the title and content keys set on
                // the rule mono.
                GarvaFen.ALUGUICommon.combineBtnClick(wnd.monoRuleButton.btnRule, delegate(GameObject go)
                                               {
                    WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueRuleNode(
                                                       wnd.monoRuleButton.title_key,
                                                       wnd.monoRuleButton.contetn_key));
                });
        }
        // Clearing the cache here makes the first grade display after init load the icon.
        winGradeId = 0;
        winStar = 0;
        winLegendScore = 0;
    }

    /// <summary>
    /// Runs on every show; the grade rewards are refreshed inside _showGradeInfo.
    /// </summary>
    private void _refreshWindow()
    {
        _showPlayerRes();
        _showLockWnd();
        _showGradeInfo();
    }

    /// <summary>
    /// Each wrapper is given the player's current amount of its own resource type.
    /// </summary>
    private void _showPlayerRes()
    {
        WCGGGUIWndCommonPlayerResItem wndItem = null;
        for (int i = 0; i < _m_wPlayerResList.Count; ++i)
        {
            wndItem = _m_wPlayerResList[i];
            wndItem.setItem(WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(wndItem.resType));
        }
    }

    private void _showLockWnd()
    {
        if (_m_lLockWndList == null)
        {
            return;
        }

        WCGGGUIWndCommonFunctionLock wndItem = null;
        for (int i = 0; i < _m_lLockWndList.Count; ++i)
        {
            wndItem = _m_lLockWndList[i];
            if (wndItem == null)
            {
                continue;
            }

            // A lock overlay is hidden when its function type has no unlock entry or its condition
            // group is already met, and shown otherwise. For example, a type whose conditions are
            // not yet satisfied keeps its lock visible.
            WCGFunctionUnlockRefObj matchRefObj = WCGSingleton<WCGRefCoreMgr>.instance.unlockMap.getRef((int)wndItem.wnd.type);
            if (matchRefObj == null
                || WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(matchRefObj.condition_group_obj, null))
            {
                wndItem.hideWnd();
            }
            else
            {
                wndItem.showWnd();
            }
        }
    }
    
    /// <summary>
    /// On the first call the icon is loaded. Later calls compare live values with the cache: cached
    /// grade 5 with 2 stars, while the player now has 3 stars, discards and reloads, whereas equal
    /// values just replay the show animation on the existing icon.
    /// </summary>
    private void _showGradeInfo()
    {
        long _grade = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.GRADES];
        int _starNum = (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.STARHONER];
        long _legendScore = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEGENDSCORE];
        if (_m_gradeLoadInfo == null)
        {
            _loadGrade(_grade, _starNum, _legendScore);
        }
        else
        {
            if (_grade != winGradeId || winStar != _starNum || winLegendScore != _legendScore)
            {
                _m_gradeLoadInfo.discard();
                _loadGrade(_grade, _starNum, _legendScore);
            }
            else
            {
                if (_m_gradeLoadInfo.wnd != null)
                {
                    _m_gradeLoadInfo.wnd.playShow(EWCGGradeChange.NONE, _starNum, false, _showDetail);
                }
            }
        }
        //每日段位奖励
        _showDailyGradeReward(_grade);
        //当前段位奖励
        _showCurGradeReward(_grade);
    }

    /// <summary>
    /// A missing grade entry or a daily_reward_id of 0 returns early, leaving the grid with
    /// whatever it showed before.
    /// </summary>
    private void _showDailyGradeReward(long _myGrade)
    {
        if (_m_wDailyGradeRewardItemGrid == null)
        {
            return;
        }

        WCGGradesRefObj gradeObj = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_myGrade);
        if (gradeObj == null
            || gradeObj.daily_reward_id == 0)
        {
            return;
        }
        List<ItemShowData> _shownlist = new List<ItemShowData>();
        ItemShowData.findItemList(gradeObj.daily_reward_id, _shownlist);
        _m_wDailyGradeRewardItemGrid.setItemList(false, _shownlist.ToArray());
    }

    /// <summary>
    /// Same flow as _showDailyGradeReward, but driven by the grade's reward_id.
    /// </summary>
    private void _showCurGradeReward(long _myGrade)
    {
        if (_m_wCurGradeRewardItemGrid == null)
        {
            return;
        }

        WCGGradesRefObj gradeObj = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_myGrade);
        if (gradeObj == null
            || gradeObj.reward_id == 0)
        {
            return;
        }
        List<ItemShowData> _shownlist = new List<ItemShowData>();
        ItemShowData.findItemList(gradeObj.reward_id, _shownlist);
        _m_wCurGradeRewardItemGrid.setItemList(false, _shownlist.ToArray());
    }

    /// <summary>
    /// The cache is updated only when the grade has a table entry. On load, the icon plays its show
    /// animation with the star count passed in here and calls _showDetail when done.
    /// </summary>
    private void _loadGrade(long _gradeId, int _starNum, long _legendScore)
    {
        WCGGradesRefObj gradeRefObj = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_gradeId);
        if (gradeRefObj == null)
        {
            return;
        }
        winGradeId = _gradeId;
        winStar = _starNum;
        winLegendScore = _legendScore;
        _m_gradeLoadInfo = new WCGGGradeLoadInfo(gradeRefObj.grade_prefab,wnd.posGradeIcon);
        _m_gradeLoadInfo.load(() =>
            {
                if (_m_gradeLoadInfo.wnd == null)
                {
                    Debug.LogError("_m_gradeLoadInfo.gradeWnd load fail!");
                    return;
                }
                _m_gradeLoadInfo.wnd.playShow(EWCGGradeChange.NONE, _starNum, false, _showDetail);
            });
    }


    /// <summary>
    /// Re-reads the player values instead of using the cache, so the detail shows whatever is
    /// current when the animation finishes.
    /// </summary>
    protected void _showDetail()
    {
        long _grade = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.GRADES];
        int _starNum = (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.STARHONER];
        long _legendScore = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEGENDSCORE];
        if(_m_gradeLoadInfo != null)
        {
            _m_gradeLoadInfo.wnd.setGradeDetail(_grade,_starNum,_legendScore);
        }
    }

    /// <summary>
    /// Snapshots the window's operation counter when created; deal runs _showDetail on the
    /// singleton only if no show, hide, reset or discard has happened since.
    /// </summary>
    protected class WCGQualifyDetailTask : GarvaFen._IALBaseMonoTask
    {
        private int _m_iOpSerialize;
        public WCGQualifyDetailTask(WCGGGUIWndQualifying _wnd)
        {
            _m_iOpSerialize = _wnd._m_iOpSerialize;
        }

        public void deal()
        {
            if (_m_iOpSerialize != WCGGGUIWndQualifying.instance._m_iOpSerialize)
            {
                return;
            }
            WCGGGUIWndQualifying.instance._showDetail();
        }
    }

    /// <summary>
    /// objs[1] is unboxed as long, so the sender must box a long. Remaining seconds of 3600
    /// received at realtime 100 give an end time of 3700.
    /// </summary>
    private void _onGetSeasonInfo(params object[] objs)
    {
        _m_lCountDownDoneTime = (long)objs[1] + Time.realtimeSinceStartup;
    }

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }
    
    /// <summary>
    /// Any earlier task is discarded first, so at most one frame task drives the countdown.
    /// </summary>
    private void _initUpdateTask()
    {
        _discardUpdateTask();

        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onTimerUpdate);
    }

    /// <summary>
    /// Called every frame by the frame task with the seconds still left.
    /// </summary>
    private void _onTimerUpdate()
    {
        remainTimeChange(_m_lCountDownDoneTime - Time.realtimeSinceStartup);
    }

    /// <summary>
    /// Only the lock overlays react to player parameter changes; resources and grade are redrawn on
    /// the next show.
    /// </summary>
    private void _onPlayerInfoChg(params object[] _objs)
    {
        _showLockWnd();
    }
    /// <summary>
    /// Zero or negative time hides the label by scaling it to 0. Otherwise, when the whole-second
    /// part differs from the stored value, it stores the time, restores scale 1 and writes the
    /// formatted text.
    /// </summary>
    private void remainTimeChange(float _leftTime)
    {
        if (null == wnd)
        {
            return;
        }
        if (_leftTime <= 0)
        {
            GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectTime, 0);
            return;
        }
        if ((int)_leftTime != _m_lShowTime)
        {
            _m_lShowTime = _leftTime;
            GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectTime, 1);
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtTime, LANRARIATimeUtil.SecondsToTime_Two(_leftTime));
        }
    }




    /// <summary>
    /// Steps back through the UI queue the same way the Esc key does.
    /// </summary>
    private void _onClickReturnBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickRankingBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueRankingNode());
    }

    private void initGradeRewardPreviewData()
    {
    }
    private void _onClickSeasonGradeRewardBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueSeasonGradeRewardNode());
    }
    private void _onClickDailyGradeRewardBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueDailyGradeRewardNode());
    }
    /// <summary>
    /// Matching starts only from the IDLE state. Otherwise a tip shows the translated name of the
    /// current state, looked up as "#*" followed by the state's enum name.
    /// </summary>
    private void _onClickSelectButton(EWCGMatchingType _qualifyingType)
    {
        if(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state!=EWCGUserClientState.IDLE)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*in_the_state",
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*"+
                WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state)));
            return;
        }

        // The UI rolls back first, and the selection is confirmed with the last race team only
        // once the main scene runs its init delegates.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        _ATWCGBasicUIScene<WCGGUISceneMain>.instance.regInitDelegate(() =>
                                                                     {
            WCGSingleton<WCGBattleInteract>.instance.ConfirmSelect(_qualifyingType,WCGSingleton<LANRARIABattleTeamSetting>.instance.LastRaceTeam);
        });
    }
}


/// <summary>
/// Holds the names and item lists for the current and next reward step. The constructor starts
/// every field as an empty string or empty list, and discard clears both lists and drops them.
/// </summary>
public class WCGQualifyRewardPreviewData
{
    public string nowStepName;
    public string nowRewardName;
    public List<ItemShowData> nowItemList;

    public string nextStepName;
    public string nextRewardName;
    public List<ItemShowData> nextItemList;

    public WCGQualifyRewardPreviewData()
    {
        nowStepName = string.Empty;
        nowRewardName = string.Empty;
        nowItemList = new List<ItemShowData>();

        nextStepName = string.Empty;
        nextRewardName = string.Empty;
        nextItemList = new List<ItemShowData>();
    }

    public void discard()
    {
        nowStepName = null;
        nowRewardName = null;
        if (nowItemList != null)
        {
            nowItemList.Clear();
        }
        nowItemList = null;

        nextStepName = string.Empty;
        nextRewardName = string.Empty;
        if (nextItemList != null)
        {
            nextItemList.Clear();
        }
        nextItemList = null;
    }
}
