/*
 * Ladder grade-change window. Showing it loads the old grade's prefab and, when the grade changed,
 * the new grade's prefab into rectGrade. A two-step counter calls _onAllInfoLoaded once both loads
 * report done. A chain of callbacks then shows the old grade and refreshes its stars and score. On
 * a rise or drop it hides the old grade and shows the new one with its stars. A rise also fills
 * unlock labels with newly opened dungeons, and Continue queues the reward node.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

//战斗结算界面
public class WCGGGUIWndBattleSettlementGrade : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleSettlementGrade>
{
    private static WCGGGUIWndBattleSettlementGrade _g_instance;
    /// <summary>
    /// 战斗结算数据
    /// </summary>
    private WCGBattleResultInfo _m_resultInfo;
    /// <summary>
    /// 段位改变结果
    /// </summary>
    private EWCGGradeChange _m_eState;
    /// <summary>
    /// 段位信息后载数据（基础）
    /// </summary>
    private WCGGGradeLoadInfo _m_liCurLoadInfo;
    /// <summary>
    /// 段位信息后载数据（下级）
    /// </summary>
    private WCGGGradeLoadInfo _m_liNextLoadInfo;
    /// <summary>
    /// UI分享板块
    /// </summary>
    private WCGGGUIWndCommonShare _m_wShare;

    public WCGGGUIWndBattleSettlementGrade()
        : base(EALUIWndLayer.NORMAL)
    {
        // Every construction replaces the static instance, so instance returns the most recently
        // built window; the getter only builds one when none exists.
        _g_instance = this;
    }

    #region 单例方法
    public static WCGGGUIWndBattleSettlementGrade instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndBattleSettlementGrade();
            }
            return _g_instance;
        }
    }
    #endregion

    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleSettlementGrade.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleSettlementGrade.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    #region 标准gui函数
    protected override void _onShowWnd()
    {
        _showGradeChanged();

        if (_m_wShare != null)
        {
            _m_wShare.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wShare != null)
        {
            _m_wShare.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        clearAllItem();

        if (_m_wShare != null)
        {
            _m_wShare.discard();
        }
        _m_wShare = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Unlock labels start hidden; only a grade rise enables the ones it fills.
        for (int i = 0; i < wnd.unlockFuncTextList.Count; i++)
        {
            ALUGUICommon.setGameObjDisable(wnd.unlockFuncTextList[i]);
        }

        ALUGUICommon.combineBtnClick(wnd.btnContinue, _onClickContinue);

        if (null != wnd.share)
        {
            _m_wShare = new WCGGGUIWndCommonShare(wnd.share);
        }
    }

    #endregion 标准gui函数

    public void setShareMsg(string _localImagePath, string _title = "", string _content = "", string _shareUrl = "")
    {
        if (_m_wShare != null)
        {
            _m_wShare.setShareMsg(_title, _content, _shareUrl, _localImagePath, null);
        }
    }

    /// <summary>
    /// Discards and nulls both grade loaders. It is called before each new load and on discard, so
    /// a re-show does not keep the previous prefabs.
    /// </summary>
    public void clearAllItem()
    {
        if (_m_liCurLoadInfo != null)
        {
            _m_liCurLoadInfo.discard();
        }
        _m_liCurLoadInfo = null;

        if (_m_liNextLoadInfo != null)
        {
            _m_liNextLoadInfo.discard();
        }
        _m_liNextLoadInfo = null;
    }

    private void _showGradeChanged()
    {
        _m_resultInfo = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
        if (_m_resultInfo == null || null == wnd)
        {
            _ATWCGBasicUIScene<WCGGGUISceneBattleSettlement>.instance.ReturnToMain();
            return;
        }

        clearAllItem();

        ALStepCounter stepCounter = new ALStepCounter();
        // Two steps are counted: the old grade load, and either the new grade load or an immediate
        // count when there is no new grade. This lets the counter reach its total in both cases.
        stepCounter.chgTotalStepCount(2);

        stepCounter.regAllDoneDelegate(_onAllInfoLoaded);

        WCGGradesRefObj refObj = _getGradeLoadInfo((long)_m_resultInfo.lstGradeNum);
        if (refObj == null)
        {
            Debug.LogError("找不到WCGGradesRefObj, grade:  " + _m_resultInfo.lstGradeNum);
            return;
        }

        _m_liCurLoadInfo = new WCGGGradeLoadInfo(refObj.grade_prefab, wnd.rectGrade);
        _m_liCurLoadInfo.load(stepCounter.addDoneStepCount);

        _m_eState = _m_resultInfo.getGradeChangedResult();

        WCGGradesRefObj refObjNext = null;
        // The new grade is looked up only when the result reports a change; for NONE, refObjNext
        // stays null and only the old grade is shown.
        if (_m_eState != EWCGGradeChange.NONE)
        {
            refObjNext = _getGradeLoadInfo((long)_m_resultInfo.nowGradeNum);
        }
        
        if (_m_eState == EWCGGradeChange.UP && refObjNext != null && refObjNext.unlock_dungeon_list != null && refObjNext.unlock_dungeon_list.Count != 0)
        {
            WCGDungeonRefObj dungeonRef;
            for (int i = 0; i < refObjNext.unlock_dungeon_list.Count; i++)
            {
                dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef((long)refObjNext.unlock_dungeon_list[i]);
                if (dungeonRef == null)
                {
                    continue;
                }

                // Dungeon i goes to label i. Dungeons past the last label are not shown, and a
                // missing dungeon reference leaves its label hidden.
                if (wnd.unlockFuncTextList != null && wnd.unlockFuncTextList.Count - 1 >= i)
                {
                    ALUGUICommon.setGameObjEnable(wnd.unlockFuncTextList[i]);
                    ALUGUICommon.setLabelTxt(wnd.unlockFuncTextList[i], string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_dungeon_list"), WCGSingleton<WCGTextTranslate>.instance.getLanguage(dungeonRef.dungeon_name)));
                }
            }
        }

        if (refObjNext != null)
        {
            _m_liNextLoadInfo = new WCGGGradeLoadInfo(refObjNext.grade_prefab, wnd.rectGrade);
            _m_liNextLoadInfo.load(stepCounter.addDoneStepCount);
        }
        else
        {
            stepCounter.addDoneStepCount();
        }
    }

    //两个版本加载完后回调  播放显示
    protected void _onAllInfoLoaded()
    {
        if (_m_liCurLoadInfo.wnd == null)
        {
            return;
        }

        // The third value passed to refreshGrade is nowStarNum for NONE, lstGradeUpStar for UP and
        // 0 for DOWN. Only UP and DOWN pass _switchGradeHide as completion, so the new grade
        // appears only after a change.
        _m_liCurLoadInfo.wnd.playShow(_m_eState, _m_resultInfo.lstStarNum, false, () =>
        {
            if (_m_eState == EWCGGradeChange.NONE)
            {
                _m_liCurLoadInfo.wnd.refreshGrade(_m_resultInfo.lstGradeNum, _m_resultInfo.lstStarNum, _m_resultInfo.nowStarNum, _m_resultInfo.lstScoreNum, _m_resultInfo.nowScoreNum, null);
            }
            else if (_m_eState == EWCGGradeChange.UP)
            {
                _m_liCurLoadInfo.wnd.refreshGrade(_m_resultInfo.lstGradeNum, _m_resultInfo.lstStarNum, _m_resultInfo.lstGradeUpStar, _m_resultInfo.lstScoreNum, _m_resultInfo.nowScoreNum, _switchGradeHide);
            }
            else if (_m_eState == EWCGGradeChange.DOWN)
            {
                _m_liCurLoadInfo.wnd.refreshGrade(_m_resultInfo.lstGradeNum, _m_resultInfo.lstStarNum, 0, _m_resultInfo.lstScoreNum, _m_resultInfo.nowScoreNum, _switchGradeHide);
            }

        });
    }

    //当前界面隐藏  显示下级界面
    protected void _switchGradeHide()
    {
        if (_m_liCurLoadInfo.wnd == null)
        {
            return;
        }
        // Hiding the old grade hands over to _switchGradeShow when its hide animation ends.
        _m_liCurLoadInfo.wnd.playHide(_m_eState, _switchGradeShow);
    }

    //显示下级界面
    protected void _switchGradeShow()
    {
        if (_m_liNextLoadInfo == null || _m_liNextLoadInfo.wnd == null)
        {
            return;
        }
        // The new grade starts its show from 0 stars with true as the third argument, unlike the
        // old grade's false, then sets its stars in _showNextGradeStar.
        _m_liNextLoadInfo.wnd.playShow(_m_eState, 0, true, _showNextGradeStar);
    }

    //显示下级界面星级
    protected void _showNextGradeStar()
    {
        if (_m_liNextLoadInfo.wnd == null)
        {
            return;
        }

        // A rise starts the new grade at 0 stars and refreshes up to nowStarNum; a drop starts at
        // nowGradeUpStar instead. Both pass the last and current score.
        if (_m_eState == EWCGGradeChange.UP)
        {
            _m_liNextLoadInfo.wnd.setGradeStar(0);
            _m_liNextLoadInfo.wnd.refreshGrade(_m_resultInfo.nowGradeNum, 0, _m_resultInfo.nowStarNum, _m_resultInfo.lstScoreNum, _m_resultInfo.nowScoreNum, null);
        }
        else
        {
            _m_liNextLoadInfo.wnd.setGradeStar(_m_resultInfo.nowGradeUpStar);
            _m_liNextLoadInfo.wnd.refreshGrade(_m_resultInfo.nowGradeNum, _m_resultInfo.nowGradeUpStar, _m_resultInfo.nowStarNum, _m_resultInfo.lstScoreNum, _m_resultInfo.nowScoreNum, null);
        }
    }

    private WCGGradesRefObj _getGradeLoadInfo(long _gradeId)
    {
        return WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_gradeId);
    }

    private void _onClickContinue(GameObject _go)
    {
        GoToNextStep();
    }

    public void GoToNextStep()
    {
        this.hideWnd();

        // Continue always goes on to the reward node; in the shown code the grade screen itself is
        // only queued for ladder rooms by the result windows.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIWndQueueBattleSettlementRewardNode());
    }
}
