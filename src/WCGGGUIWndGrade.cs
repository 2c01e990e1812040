/*
 * Drives a grade panel that shows a grade's name, icon, and either a row of stars or, for legend
 * grades, a score with an up or down arrow. refreshGrade animates a change by queuing timed tasks
 * on ALMonoTaskMgr, one per changed star plus a final done task, while setGradeDetail and
 * setGradeStar set the final look at once. _onShowWnd bumps an operation serial, and reset or
 * discard set it back to 0. Each queued task records the serial when it is created and does
 * nothing if the serial has moved. Delegates added by regHideDelegate run once on the next hide.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndGrade : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGrade>
{
    /// <summary>
    /// One wrapper per non-null star entry of the mono's star list, in the same order, so index i
    /// here is star i in the panel; it is built in _onWndInitDone, emptied on reset and set to null
    /// on discard.
    /// </summary>
    private List<WCGGGUIWndGradeStar> _m_wStarSubWndList = null;
    private WCGGuiWndTexture _m_twGradeIconWnd = null;

    /// <summary>
    /// Multicast delegate built by regHideDelegate; _onHideWnd invokes it and then clears it, so
    /// each registered action runs on one hide only.
    /// </summary>
    private Action _m_dOnWndHide = null; //分阶段关闭delegate

    /// <summary>
    /// Serial compared by the nested star tasks, and handed to the score lerp task, so that work
    /// queued before the latest show, reset or discard can be told apart.
    /// </summary>
    private long _m_lOpSerialize = 0;

    /// <summary>
    /// Base delay in seconds before the first star animation in refreshGrade.
    /// </summary>
    private float _m_fAnimDelayTime = 0f;

    public WCGGGUIWndGrade(WCGGGUIMonoGrade _wnd) : base(_wnd)
    {/*NOTHING TO DO NOW*/}

    public List<WCGGGUIWndGradeStar> starSubWndList { get { return _m_wStarSubWndList; } }
    public long opSerialize { get { return _m_lOpSerialize; } }

    protected override void _onShowWnd()
    {
        // Any star task created before this point still holds the old value and will now skip its
        // work.
        _m_lOpSerialize++;
    }

    protected override void _onHideWnd()
    {
        if (null != _m_dOnWndHide)
        {
            _m_dOnWndHide();
            _m_dOnWndHide = null;
        }
    }

    protected override void _onReset()
    {
        if (null != _m_wStarSubWndList)
        {
            WCGGGUIWndGradeStar tmpWnd = null;
            for (int i = 0; i < _m_wStarSubWndList.Count; i++)
            {
                tmpWnd = _m_wStarSubWndList[i];
                if (null == tmpWnd)
                {
                    continue;
                }
                tmpWnd.resetWnd();
            }
            // The list object is kept and only emptied, so setGradeStar and the star tasks see
            // zero stars afterwards.
            _m_wStarSubWndList.Clear();//remove.
        }
        if (null != _m_twGradeIconWnd)
        {
            _m_twGradeIconWnd.discardTexture();
        }

        _m_lOpSerialize = 0;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wStarSubWndList)
        {
            WCGGGUIWndGradeStar tmpWnd = null;
            for (int i = 0; i < _m_wStarSubWndList.Count; i++)
            {
                tmpWnd = _m_wStarSubWndList[i];
                if (null == tmpWnd)
                {
                    continue;
                }
                tmpWnd.discard();
            }
            _m_wStarSubWndList.Clear();//remove.
            _m_wStarSubWndList = null;
        }
        if (null != _m_twGradeIconWnd)
        {
            _m_twGradeIconWnd.discard();
        }
        _m_twGradeIconWnd = null;

        _m_lOpSerialize = 0;
        _m_dOnWndHide = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Null star entries are skipped, so the list can be shorter than monoStarList, and star
        // indices shift down past each gap.
        _m_wStarSubWndList = new List<WCGGGUIWndGradeStar>();
        if (null != wnd.monoStarList)
        {
            WCGGGUIMonoGradeStar tmpStarMono = null;
            for (int i = 0; i < wnd.monoStarList.Count; i++)
            {
                tmpStarMono = wnd.monoStarList[i];
                if (tmpStarMono == null)
                {
                    continue;
                }
                _m_wStarSubWndList.Add(new WCGGGUIWndGradeStar(tmpStarMono));
            }
        }

        if (wnd.icon != null)
        {
            _m_twGradeIconWnd = new WCGGuiWndTexture(wnd.icon);
        }

        _m_lOpSerialize = 0;

        // A configured delay of 0 or below falls back to 0.5 seconds.
        _m_fAnimDelayTime = wnd.star_anim_delay > 0 ? wnd.star_anim_delay : 0.5f;
    }

    public void setGradeStar(int _star)//权益政策调整，直接赋值
    {
        // Stars 0 to _star - 1 play the SHOW clip and the rest play the HIDE clip. With 5 stars
        // and _star = 2, stars 0 and 1 show and stars 2, 3 and 4 hide; a _star above the count
        // shows all of them. If either clip config is missing, nothing changes.
        var gradeShow = wnd.getStarAnimData(EWCGGradeStarAnim.SHOW);
        var gradeHide = wnd.getStarAnimData(EWCGGradeStarAnim.HIDE);

        if (gradeShow == null || gradeHide == null)
        {
            return;
        }

        //前面的星星亮，后面的星星均为灭
        for (int i = 0; i < _star; ++i)
        {
            if (i >= _m_wStarSubWndList.Count)
            {
                break;
            }
            _m_wStarSubWndList[i].play(gradeShow.animName);
        }

        for (int i = _star; i < _m_wStarSubWndList.Count; ++i)
        {
            if (i >= _m_wStarSubWndList.Count)
            {
                break;
            }
            _m_wStarSubWndList[i].play(gradeHide.animName);
        }
    }

    //赛季结算，涉及到段位的变化
    public void refreshGrade(long _gradeId, Int32 _starFrom, Int32 _starTo, Int64 _scoreFrom, Int64 _scoreTo, Action _doneDelegate)
    {
        // Season-settlement path: the name and icon update at once, then the stars or the score
        // animate from the old value to the new one. _doneDelegate runs from a queued task, or
        // right away when the grade id is not in gradesMap, but not when wnd is null.
        if (null == wnd)
        {
            return; //ERROR.
        }
        var gradesItem = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_gradeId);
        if (null == gradesItem)
        {
            if (null != _doneDelegate)
            {
                _doneDelegate();
            }
            return; //ERROR
        }

        ALUGUICommon.setLabelTxt(wnd.txtGradeName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(gradesItem.grades_des));
        if (_m_twGradeIconWnd != null)
        {
            _m_twGradeIconWnd.setTexture(gradesItem.icon);
        }

        // Legend grades show a score instead of stars; any other grade uses the star row.
        bool legend = WCGSingleton<WCGRefCoreMgr>.instance.isLegendGrade(_gradeId);
        if (legend == false)
        {
            ALUGUICommon.setGameObjEnable(wnd.legendGo, false);
            ALUGUICommon.setGameObjEnable(wnd.starGo, true);

            //变化的星星做动画
            if (_starTo > _starFrom)
            {
                // Each star from _starFrom up to _starTo - 1 plays UP, 0.5 s apart after the base
                // delay. From 1 to 3 with a 0.5 s delay: star 1 plays at 0.5 s and star 2 at 1.0
                // s.
                for (int i = _starFrom; i < _starTo; ++i)
                {
                    ALMonoTaskMgr.instance.addMonoTask(new WCGMonoStarPlayTask(this, i, EWCGGradeStarAnim.UP), (i - _starFrom) * 0.5f + _m_fAnimDelayTime);
                }
                // The done task waits 0.5 s per changed star plus 1 s, without the base delay; for
                // 1 to 3 that is 2.0 s.
                ALMonoTaskMgr.instance.addMonoTask(new WCGMonoStarDoneTask(this, _doneDelegate), (_starTo - _starFrom) * 0.5f + 1f);
            }
            else
            {
                // Runs downward from _starFrom to _starTo + 1 and plays DOWN on index i - 1. From
                // 3 to 1: star 2 plays at the base delay and star 1 0.5 s later. Equal counts also
                // land here; they queue no star task, only the done task at 1 s.
                for (int i = _starFrom; i > _starTo; --i)
                {
                    ALMonoTaskMgr.instance.addMonoTask(new WCGMonoStarPlayTask(this, i - 1, EWCGGradeStarAnim.DOWN), (_starFrom - i) * 0.5f + _m_fAnimDelayTime); //因为索引均是0开始，所以从1开始
                }
                ALMonoTaskMgr.instance.addMonoTask(new WCGMonoStarDoneTask(this, _doneDelegate), ((_starFrom - _starTo) * 0.5f + 1f));
            }
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.starGo, false);
            ALUGUICommon.setGameObjEnable(wnd.legendGo, true);

            // Shows the size of the change as a non-negative number. The down arrow appears only
            // when the score fell, so an unchanged score shows 0 with the up arrow.
            ALUGUICommon.setLabelTxt(wnd.txtDeltaScore, (int)Mathf.Abs(_scoreFrom - _scoreTo));
            if (_scoreFrom > _scoreTo)
            {
                ALUGUICommon.setGameObjEnable(wnd.upArrowMark, false);
                ALUGUICommon.setGameObjEnable(wnd.downArrowMark, true);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.upArrowMark, true);
                ALUGUICommon.setGameObjEnable(wnd.downArrowMark, false);
            }

            // Starts from the old score; the task below counts it toward the new one over 1 s.
            ALUGUICommon.setLabelTxt(wnd.txtScore, _scoreFrom); //变化大数字播放动态效果
            if (_scoreFrom != _scoreTo)
            {
                // The first lambda reports true once the panel is gone or hidden. The current
                // serial and a getter for the live serial are passed along with _doneDelegate, and
                // both scores are cast to int.
                ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskLerpValueByTime(() =>
                {
                    return (null == wnd) || (false == isShow);
                }
                , _m_lOpSerialize, (int)_scoreFrom, (int)_scoreTo, 1.0f, (nowNum) =>
                {
                    ALUGUICommon.setLabelTxt(wnd.txtScore, nowNum);
                }, () => { return _m_lOpSerialize; }, _doneDelegate)); //1秒完成
            }
            else //_scoreFrom == _scoreTo,
            {
                // There is no count to play, but _doneDelegate still fires after 1 s, matching the
                // animated path's duration.
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneDelegate), 1.0f); //1秒完成
            }
        }
    }

    public void setGradeDetail(long _gradeId, Int32 _star, Int64 _score)//添加详情界面展示用
    {
        if (null == wnd)
        {
            return; //ERROR.
        }

        // Unlike refreshGrade there is no callback here, so an unknown grade id just leaves the
        // panel as it was.
        var gradesItem = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_gradeId);
        if (null == gradesItem)
        {
            return; //ERROR
        }

        ALUGUICommon.setLabelTxt(wnd.txtGradeName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(gradesItem.grades_des));
        if (_m_twGradeIconWnd != null)
        {
            _m_twGradeIconWnd.setTexture(gradesItem.icon);
        }

        bool legend = WCGSingleton<WCGRefCoreMgr>.instance.isLegendGrade(_gradeId);
        if (legend == false)
        {
            ALUGUICommon.setGameObjEnable(wnd.legendGo, false);
            ALUGUICommon.setGameObjEnable(wnd.starGo, true);
            setGradeStar(_star);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.starGo, false);
            ALUGUICommon.setGameObjEnable(wnd.legendGo, true);

            // The final-state legend view shows a delta of 0 with both arrows hidden.
            ALUGUICommon.setLabelTxt(wnd.txtDeltaScore, 0);
            ALUGUICommon.setGameObjEnable(wnd.upArrowMark, false);
            ALUGUICommon.setGameObjEnable(wnd.downArrowMark, false);

            ALUGUICommon.setLabelTxt(wnd.txtScore, _score);
        }
    }

    public void playShow(EWCGGradeChange _state, int _initStarNum, Boolean _isNewGrade, Action _onShowAction) //解决ios sat的trigger播放失败问题。
    {
        if (null == wnd)
        {
            return; //ERROR.
        }
        // Shown first, so the panel is visible before its stars are set and the trigger is fired.
        showWnd(); //显示窗口.

        setGradeStar(_initStarNum);
        var data = wnd.getGradeAnimData(_state, _isNewGrade);
        // With no animation config the callback still runs, then the panel is hidden again, so
        // callers are not left waiting.
        if (data == null)
        {
            Debug.LogError("Error,找不到对应的动画播放配置数据！ " + "state:  " + _state);
            if (null != _onShowAction)
            {
                _onShowAction();
            }
            hideWnd();
            return; //ERROR.
        }
        setTriggerEvent(data.triggerShowName, data.playShowTime, _onShowAction);
    }

    public void playHide(EWCGGradeChange _state, Action _onHideAction)
    {
        if (null == wnd)
        {
            return; //ERROR.
        }
        // Hides before the hide trigger is fired; _onHideAction runs only after data.playHideTime
        // seconds.
        hideWnd();

        // Hide configs are always looked up with _isNewGrade set to false.
        var data = wnd.getGradeAnimData(_state, false);
        if (data == null)
        {
            Debug.LogError("Error,找不到对应的动画播放配置数据！ " + "state:  " + _state);
            if (null != _onHideAction)
            {
                _onHideAction();
            }
            return; //ERROR.
        }
        setTriggerEvent(data.triggerHideName, data.playHideTime, _onHideAction);
    }

    //----------Logical Dealer.
    public void regHideDelegate(Action _action)
    {
        // Null actions are ignored; others are appended, so several callers can each get one call
        // on the next hide.
        if (null == _action)
        {
            return;
        }
        if (null == _m_dOnWndHide)
        {
            _m_dOnWndHide = _action;
        }
        else
        {
            _m_dOnWndHide += _action;
        }
    }

    public void setTriggerEvent(string _eventStr, float _time, Action _doneAction)
    {
        if (null == wnd)
        {
            return; //ERROR.
        }
        // Without an Animator the callback runs at once, so the caller's flow still continues.
        if (null == wnd.anim)
        {
            if (null != _doneAction)
            {
                _doneAction();
            }
            return; //ERROR.
        }

        wnd.anim.SetTrigger(_eventStr);
        if (null != _doneAction)
        {
            // The callback is timed by _time, not by the animation itself, and carries no serial
            // check.
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneAction), _time);
        }
    }
    //----定时触发器---
    public class WCGMonoStarPlayTask : _IALBaseMonoTask
    {
        /// <summary>
        /// The window, star index, clip type and the serial current at construction are all
        /// captured when the task is queued.
        /// </summary>
        private WCGGGUIWndGrade gradeWnd = null;
        private long _m_iSrcSerialize = 0;
        private int _m_iStarIdx = 0;
        private EWCGGradeStarAnim _m_eAniType = EWCGGradeStarAnim.UP;

        public WCGMonoStarPlayTask(WCGGGUIWndGrade _wnd, int _starIdx, EWCGGradeStarAnim _animType)
        {
            gradeWnd = _wnd;
            _m_iSrcSerialize = _wnd.opSerialize;
            _m_iStarIdx = _starIdx;
            _m_eAniType = _animType;
        }
        public void deal()
        {
            // A changed serial means a show, reset or discard came after this task was queued, so
            // the star is left alone.
            if (_m_iSrcSerialize != gradeWnd.opSerialize)
            {
                return;//WND Changed.
            }
            if (null == gradeWnd)
            {
                return;//ERROR.
            }
            // Indices past the end of the star list are skipped, for example after a reset has
            // emptied it.
            if (gradeWnd.starSubWndList.Count <= _m_iStarIdx)
            {
                return;
            }
            var starAnimData = gradeWnd.wnd.getStarAnimData(_m_eAniType);
            gradeWnd.starSubWndList[_m_iStarIdx].play(starAnimData.animName);
        }
    }

    /// <summary>
    /// Queued last by refreshGrade. It calls the caller's done delegate once when its delay
    /// expires, unless the serial has changed since it was queued; in that case the delegate is
    /// dropped without running.
    /// </summary>
    public class WCGMonoStarDoneTask : _IALBaseMonoTask
    {
        private WCGGGUIWndGrade gradeWnd = null;
        private long _m_iSrcSerialize = 0;
        private Action _m_dDoneDelegate = null;

        public WCGMonoStarDoneTask(WCGGGUIWndGrade _wnd, Action _doneDelegate)
        {
            gradeWnd = _wnd;
            _m_iSrcSerialize = _wnd.opSerialize;
            _m_dDoneDelegate = _doneDelegate;
        }
        public void deal()
        {
            if (_m_iSrcSerialize != gradeWnd.opSerialize)
            {
                _m_dDoneDelegate = null;
                return;//WND Changed.
            }
            if (null == gradeWnd)
            {
                _m_dDoneDelegate = null;
                return;//ERROR.
            }
            //任务完成后，当前保存的代办请求还存在时，者触发
            if (null != _m_dDoneDelegate)
            {
                _m_dDoneDelegate();
            }
            // Cleared after the call, so a second deal does not run it again.
            _m_dDoneDelegate = null;
        }
    }
}
