/*
 * Summon score bar in the reward settlement. ShowScore stores a completion callback, then reads
 * the last summon score, the score to add and the summon id from the battle result, and takes the
 * bar maximum from a fixed general config entry. The bar fills in tweened chunks that never pass
 * the maximum. When a chunk reaches the maximum, the bar resets to 0, the summon's icon and name
 * appear and the get-summon animation plays before the rest is added. The callback runs once
 * nothing remains or the bar cannot grow.
 */
using System;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 外敌来袭
/// </summary>
public class WCGGGUIWndBattleSettlementRewardSummonGroup : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleSettlementSummonGroup>
{
    /// <summary>
    /// Bumped on show and before each tween, so a tween started earlier no longer matches the
    /// current value returned by its getter; it is reset to 0 on reset and on discard.
    /// </summary>
    private long _m_lOpSerialize = 0;

    /// <summary>
    /// 战斗结果
    /// </summary>
    private WCGBattleResultInfo _m_resultInfo;
    /// <summary>
    /// 当前积分
    /// </summary>
    private long _m_lCurScore = 0;
    /// <summary>
    /// 升级需要的积分
    /// </summary>
    private long _m_lMaxScore;
    /// <summary>
    /// 剩余需要添加的积分
    /// </summary>
    private long _m_lRemainAddScore;
    /// <summary>
    /// 外敌Id
    /// </summary>
    private long _m_lSummonId;
    /// <summary>
    /// 进防度条进度比例
    /// </summary>
    private int _m_iSliderScaleNum;
    /// <summary>
    /// 进度条播放完成回调
    /// </summary>
    private Action _m_acOnRefreshDone;

    /// <summary>
    /// 图标
    /// </summary>
    private WCGGuiWndTexture _m_wIcon;

    public WCGGGUIWndBattleSettlementRewardSummonGroup(WCGGGUIMonoBattleSettlementSummonGroup _wnd)
        : base(_wnd)
    {

    }

    #region 标准gui函数

    protected override void _onShowWnd()
    {
        ++_m_lOpSerialize;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wIcon != null)
        {
            _m_wIcon.discardTexture();
        }

        _m_acOnRefreshDone = null;
        _m_lOpSerialize = 0;
    }

    protected override void _onDiscard()
    {
        if (_m_wIcon != null)
        {
            _m_wIcon.discard();
        }
        _m_wIcon = null;

        _m_acOnRefreshDone = null;
        _m_lOpSerialize = 0;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.imgIcon)
        {
            _m_wIcon = new WCGGuiWndTexture(wnd.imgIcon);
        }

        _m_lOpSerialize = 0;

        // The tween runs on score times 30, so the bar moves in 1/30 steps while the label still
        // shows whole scores.
        _m_iSliderScaleNum = 30;
    }

    #endregion

    /// <summary>
    /// 显示积分
    /// </summary>
    public void ShowScore(Action _acRefreshDone)
    {
        _m_acOnRefreshDone = _acRefreshDone;

        _showScore();
    }

    private void _showScore()
    {
        _m_resultInfo = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
        if (_m_resultInfo == null)
        {
            hideWnd();
            if (_m_acOnRefreshDone != null)
            {
                _m_acOnRefreshDone();
            }
            return;
        }

		_m_wIcon.hideWnd();

        _m_lCurScore = (long)_m_resultInfo.lstSummonScore;
        _m_lRemainAddScore = (long)_m_resultInfo.realAddSummonScore;
        _m_lSummonId = (long)_m_resultInfo.SummonId;
        WCGGeneralRefObj traningRef = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000L);
        if (traningRef == null)
        {
            return;
        }
        _m_lMaxScore = traningRef.summon_need_scorenum;

        _refreshShow();

        showWnd(_checkAddScore);
    }

    private void _refreshShow()
    {
        ALUGUICommon.setGameObjEnable(wnd.goSlderGroup, !_m_resultInfo.SummonHasFull);
        ALUGUICommon.setGameObjEnable(wnd.goFullGroup, _m_resultInfo.SummonHasFull);

        if (!_m_resultInfo.SummonHasFull)
        {
            // The preview length caps the added score at the maximum: a current score of 80, 50 to
            // add and a maximum of 100 give 20 and a full preview bar.
            long realAddValue = (_m_lCurScore + _m_lRemainAddScore < _m_lMaxScore) ? _m_lRemainAddScore : (_m_lMaxScore - _m_lCurScore);

            ALUGUICommon.setSliderTransScale(wnd.sldPreviewScore, (float)(realAddValue + _m_lCurScore) / _m_lMaxScore);
            ALUGUICommon.setLabelTxt(wnd.txtScoreNum, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*+Num", _m_resultInfo.srcAddSummonScore));
            ALUGUICommon.setLabelTxt(wnd.txtSlide, string.Format("{0}/{1}", _m_lCurScore, _m_lMaxScore));
            ALUGUICommon.setSliderTransScale(wnd.sldCurScore, (float)_m_lCurScore / _m_lMaxScore);
        }        
    }

    private void _refreshCurScore(int _newScore)
    {
        // Integer division turns the tweened value back into a score. For example, 2415 / 30 gives
        // 80, so the label only changes when a whole point is crossed, while the slider uses the
        // exact 80.5.
        if (_m_lCurScore != _newScore / _m_iSliderScaleNum)
        {
            _m_lCurScore = _newScore / _m_iSliderScaleNum;
            ALUGUICommon.setLabelTxt(wnd.txtSlide, string.Format("{0}/{1}", _m_lCurScore, _m_lMaxScore));
        }
        ALUGUICommon.setSliderTransScale(wnd.sldCurScore, (float)_newScore / _m_iSliderScaleNum / _m_lMaxScore);
    }

    private void _checkAddScore()
    {
        if (_m_lRemainAddScore <= 0)
        {
            if (_m_acOnRefreshDone != null)
            {
                _m_acOnRefreshDone();
            }
            return;
        }

        // Same cap as the preview: with 80 of 100 and 50 remaining, 20 is added now and 30 stays
        // for after the reset.
        long realAddValue = (_m_lCurScore + _m_lRemainAddScore < _m_lMaxScore) ? _m_lRemainAddScore : (_m_lMaxScore - _m_lCurScore);
        // Zero means the bar is already at the maximum with score left, so the callback ends the
        // process instead of looping.
        if (realAddValue == 0)
        {
            if (_m_acOnRefreshDone != null)
            {
                _m_acOnRefreshDone();
            }
            return;
        }

        _m_lRemainAddScore -= realAddValue;

        playerExpLerp(realAddValue);
    }

    private void _addDone()
    {
        // Reaching the maximum exactly means a summon was earned; the bar restarts from 0 and the
        // rest is added after the get-summon animation.
        if (_m_lCurScore == _m_lMaxScore)
        {
            _m_lCurScore = 0;
            _refreshShow();

            WCGSummonRefObj summonRef = WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef(_m_lSummonId);
            if (summonRef == null)
            {
                return;
            }

            if (_m_wIcon != null)
            {
                _m_wIcon.setTexture(summonRef.icon);
				_m_wIcon.showWnd();
            }
            ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(summonRef.name));

            _playGetSummonAnim();
        }
        else
        {
            _checkAddScore();
        }
    }

    // 积分进度条平移插值
    private void playerExpLerp(long _realAddScore)
    {
        if (null == wnd)
        {
            return;
        }
        ++_m_lOpSerialize;
        // Tweens from current*30 to (current+add)*30 over lerpTime, or over 2.5 when lerpTime is
        // 0; for example, 80 with 20 to add runs from 2400 to 3000. The stop condition is the
        // window being gone or hidden, and _addDone runs at the end.
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskLerpValueByTime(
            () =>
            {
                return wnd == null || !isShow;
            },
            _m_lOpSerialize,
            (int)_m_lCurScore * _m_iSliderScaleNum, (int)(_m_lCurScore + _realAddScore) * _m_iSliderScaleNum, (wnd == null || wnd.lerpTime == 0.0f) ? 2.5f : wnd.lerpTime,
            (int _iValue) =>
            {
                _refreshCurScore(_iValue);
            },
            () =>
            {
                return _m_lOpSerialize;
            },
            () =>
            {
                _addDone();
            }));
    }

    private void _playGetSummonAnim()
    {
        // Without an animator the next chunk is added at once; otherwise the animation restarts
        // and _checkAddScore is scheduled after getSummonAnimTime.
        if (wnd.animGetSummon == null)
        {
            _checkAddScore();
        }
        else
        {
            if (wnd.animGetSummon.isPlaying)
            {
                wnd.animGetSummon.Stop();
            }
            wnd.animGetSummon.Play("get_summon");
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_checkAddScore), wnd.getSummonAnimTime);
        }
    }
}
