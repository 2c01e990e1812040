// filename: WCGGGUIWndBattleRes.cs
#pragma warning disable 0169

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using GarvaFen;

/// <summary>
/// ALGUIWnd封装 
/// </summary>
public class WCGGGUIWndBattleRes : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleRes>
{
    /// <summary>
    /// Created on first access through instance and shared afterwards.
    /// </summary>
    private static WCGGGUIWndBattleRes _g_instance;
    /// <summary>
    /// The team whose events this window listens to. It is taken from the battle manager at init
    /// and swapped in _onSelfGroupChgChange.
    /// </summary>
    private WCGBattleTeam battleTeam;
    /// <summary>
    /// Clamped population for the step slider currently being drawn. It has meaning only inside
    /// setHumanRes.
    /// </summary>
    private float tempPopulation;
    /// <summary>
    /// The last population step displayed. setResRewardSection uses it to skip repeats and as the
    /// previous step for the change tip.
    /// </summary>
    private WCGPopulationStep _m_ePopulationStep;
    /// <summary>
    /// Scratch entry for the loop in refreshViewWithWndType.
    /// </summary>
    private WCGBattleWndViewTypeGOInfo _m_dTempViewTypeGoInfo;
    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndBattleRes() : base(EALUIWndLayer.NORMAL_NOOP){}
    
    #region 属性接口

	/// <summary>
	/// 单例获取接口
	/// </summary>
	public static WCGGGUIWndBattleRes instance
    {
        get
        {
            // The constructor places the window on the NORMAL_NOOP layer.
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndBattleRes();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// 挂接的mono类资源地址
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattleRes.assetPath; }
    }

    /// <summary>
    /// 挂接的mono类资源GameObject
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattleRes.objName; }
    }

    /// <summary>
    /// 挂接资源管理核心类
    /// </summary>
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    #endregion

    #region 外部接口

    /// <summary>
    /// 窗体显示各项数据及bufff
    /// </summary>
    protected override void _onShowWnd()
    {
        // The six handlers are added on show and removed on hide, so the window reacts to team
        // events only while visible. The same set must stay matched in _onHideWnd and
        // _onSelfGroupChgChange.
        if(null != battleTeam)
        {
			battleTeam.onPopulationCountChg += _onPopulationCountChange;
			battleTeam.ResourceMgr.onResourceCountChg += _onResourceCountChange;
            battleTeam.TeamValueTypeChg += onTeamValueTypeChg;
            battleTeam.onPopulationResRewardPerChg        += setResRewardSection;
            battleTeam.CardMgr.onPreBuildPopulationCountChg += _onPreBuildPopulationCountChange;
            battleTeam.ResourceMgr.onLackGold += _onLackGold;
        }
        // Values may have changed while the window was hidden and unsubscribed, so it redraws at
        // once.
        _refreshWnd();
    }

    protected override void _onHideWnd()
    {
        if (null != battleTeam)
        {
			battleTeam.onPopulationCountChg -= _onPopulationCountChange;
            battleTeam.ResourceMgr.onResourceCountChg -= _onResourceCountChange;
            battleTeam.TeamValueTypeChg -= onTeamValueTypeChg;
            battleTeam.onPopulationResRewardPerChg -= setResRewardSection;
            battleTeam.CardMgr.onPreBuildPopulationCountChg -= _onPreBuildPopulationCountChange;
            battleTeam.ResourceMgr.onLackGold -= _onLackGold;
        }
    }

    /// <summary>
    /// 重置外部接口
    /// </summary>
    protected override void _onReset()
    {
        this.battleTeam = null;
        // With the step cleared, the next setResRewardSection treats any step as new and shows its
        // tip with no previous step.
        this._m_ePopulationStep = null;
    }

    /// <summary>
    /// 资源回收外部接口
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _AWCGGStageBattle.instance)
        {
            // The self-group subscription is made once in _onWndInitDone and removed only here, so
            // it stays in place across hide and show.
            _AWCGGStageBattle.instance.BattleMgr.onSelfGroupChg -= _onSelfGroupChgChange;
        }
        this.battleTeam = null;
        this._m_ePopulationStep = null;
    }

    /// <summary>
    /// UGUI窗体实例化之后，初始化逻辑结构
    /// </summary>
    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }
        // _AWCGGStageBattle.instance is used without a check, so init expects the battle stage to
        // exist.
        battleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        _AWCGGStageBattle.instance.BattleMgr.onSelfGroupChg += _onSelfGroupChgChange;
		// Starts every display at zero until the first show fills in real values.
		setHumanRes(0,0);
        setGoldRes(0);
        setRoughRes(0);
    }

    private void _refreshWnd()
    {
        if (null != battleTeam)
        {
			_refreshPopulationCount();
            // Resource values are stored times 100. For example, 12345 gives 123.45, and
            // setGoldRes shows it as 123 after its int cast.
            setGoldRes(battleTeam.ResourceMgr.GetValue(EWCGResouceType.GOLD) / 100f);
            setRoughRes(battleTeam.ResourceMgr.GetValue(EWCGResouceType.ROUGH) / 100f);
        }
        else
        {
            Debug.LogError("battleTeam == null");
        }
    }

    /// <summary>
    /// Moves all six handlers from the old self team to the new one, then redraws for the new team.
    /// </summary>
    private void _onSelfGroupChgChange()
    {
        if (null != battleTeam)
        {
            battleTeam.onPopulationCountChg -= _onPopulationCountChange;
            battleTeam.ResourceMgr.onResourceCountChg -= _onResourceCountChange;
            battleTeam.TeamValueTypeChg -= onTeamValueTypeChg;
            battleTeam.onPopulationResRewardPerChg -= setResRewardSection;
            battleTeam.CardMgr.onPreBuildPopulationCountChg -= _onPreBuildPopulationCountChange;
            battleTeam.ResourceMgr.onLackGold -= _onLackGold;
        }
        battleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (null != battleTeam)
        {
            battleTeam.onPopulationCountChg += _onPopulationCountChange;
            battleTeam.ResourceMgr.onResourceCountChg += _onResourceCountChange;
            battleTeam.TeamValueTypeChg += onTeamValueTypeChg;
            battleTeam.onPopulationResRewardPerChg += setResRewardSection;
            battleTeam.CardMgr.onPreBuildPopulationCountChg += _onPreBuildPopulationCountChange;
            battleTeam.ResourceMgr.onLackGold += _onLackGold;
        }
        _refreshWnd();
    }

    /// <summary>
    /// The parameters are ignored; the counts are read again from battleTeam.
    /// </summary>
    private void _onPopulationCountChange(long _curPopulationCount, long _maxPopulationCount)
    {
        _refreshPopulationCount();
    }

    private void _onPreBuildPopulationCountChange(long _preBuildPopulation)
    {
        _refreshPopulationCount();
    }

    private void _refreshPopulationCount()
    {
        // battleTeam is dereferenced without a check. Every caller reaches this point only from a
        // handler on battleTeam or after a null test.
        setHumanRes(battleTeam.population, battleTeam.maxEnablePopulation);
    }

    private void _onResourceCountChange(EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue)
    {
        if(EWCGResouceType.GOLD == _type)
        {
            // Integer division here. For example, 12399 / 100 gives 123, matching the truncation
            // on the float path.
            setGoldRes(_curValue / 100L);
            _setTriggerEvent("change_gold");
        }
        else if(EWCGResouceType.ROUGH == _type)
        {
            setRoughRes(_curValue / 100L);
            _setTriggerEvent("change_rough");
        }
    }

    /// <summary>
    /// Only a change to maximum population triggers a full redraw; other team value types are
    /// ignored.
    /// </summary>
    private void onTeamValueTypeChg(EWCGTeamValueType _teamValueType, long _value)
    {
        if (_teamValueType == EWCGTeamValueType.POPULATION_MAX)
        {
            _refreshWnd();
        }
    }

	/// <summary>
	/// Writes "cur/max" text, in red once the current count reaches the enabled maximum. It scales
	/// the enabled-capacity bar against the team's absolute maximum, then draws one slider per step
	/// boundary. For example, a maximum of 100, enabled 60 and current 60 give a red "60/60" and a
	/// bar scale of 0.6.
	/// </summary>
	public void setHumanRes(long _curPoplation, long _maxEnbalePopulation)
    {
        // A negative enabled maximum skips the whole update, text included.
        if(_maxEnbalePopulation < 0)
        {
            return;
        }
        var maxPopulation = null == battleTeam ? 0 : (int)battleTeam.maxPopulation;
        int curPopulation = (int)_curPoplation;
        string strCurtAndMax = string.Empty;
        
        if (curPopulation >= (int)_maxEnbalePopulation)
        {
            strCurtAndMax = string.Format("<color={0}>{1}</color>/{2}", "#FF0000", curPopulation, _maxEnbalePopulation);
            // The lack-space animation plays only when the team is full and a production is
            // pending.
            if (null != battleTeam && battleTeam.CardMgr.hasPendingProduction())
            {
                _setLackSpaceAnim(true);
            }
            else
            {
                _setLackSpaceAnim(false);
            }
        }
        else
        {
            strCurtAndMax = string.Format("{0}/{1}", curPopulation, _maxEnbalePopulation);
            _setLackSpaceAnim(false);
        }
        // The text is written before the null-team return, so the zero call made at init still
        // sets the label.
        ALUGUICommon.setLabelTxt(wnd.txtHumanPorgress, strCurtAndMax);
        if (null == this.battleTeam)
            return;
        // The guard avoids dividing by zero when the team maximum is 0.
        ALUGUICommon.setSliderTransScale(this.wnd.sldEnablePopulation, maxPopulation == 0 ? 0 : (float)_maxEnbalePopulation / maxPopulation);
        this.tempPopulation = 0;
        if (null == battleTeam.curPopulationStepInfo)
        {
            return;
        }
        WCGPopulationStep tempPopulationInfo = null;
        // Starting at 1, step i drives slider i-1. Steps with no matching slider are skipped.
        for (int i = 1; i < battleTeam.curPopulationStepInfo.population_step_list.Count; ++i)
        {
            tempPopulationInfo = battleTeam.curPopulationStepInfo.population_step_list[i];
            if (null == tempPopulationInfo)
            { continue; }
            if ((i - 1) >= this.wnd.sldHuman.Count)
                continue;
            // populationPer is in ten-thousandths. For example, 5000 with a maximum of 100 gives a
            // boundary of 50. A current count of 70 clamps to 50, and with an enabled maximum of
            // 60 the slider scale is 50/60, about 0.83.
            var nextPopulation = maxPopulation * (battleTeam.curPopulationStepInfo.population_step_list[i].populationPer / 10000f);
            this.tempPopulation = Mathf.Min((float)_curPoplation, nextPopulation);
            ALUGUICommon.setSliderTransScale(this.wnd.sldHuman[i - 1], _maxEnbalePopulation == 0 ? 0 : (float)this.tempPopulation / _maxEnbalePopulation);
        }
    }

    public void setGoldRes(float _curGold)
    {
        ALUGUICommon.setLabelTxt(this.wnd.txtGoldProgress, (int)_curGold);
    }

    public void setRoughRes(float _curRough)
    {
        ALUGUICommon.setLabelTxt(this.wnd.txtRoughProgress, (int)_curRough);
    }

    /// <summary>
    /// Null is ignored, as is the same step object as last time. Otherwise it shows a tip against
    /// the previous step, stores the new step and fires the animator trigger for its type. An
    /// unmatched type fires "none".
    /// </summary>
    public void setResRewardSection(WCGPopulationStep _stepInfo)
    {
        if(null == _stepInfo)
        {
            return;
        }
        if (_m_ePopulationStep == _stepInfo)
        {
            return;
        }
        // This must run before _m_ePopulationStep is overwritten, because it compares against the
        // previous step.
        _showPopulationResRewardChgTip(_m_ePopulationStep, _stepInfo);

        _m_ePopulationStep = _stepInfo;

        string stateTrigger = "none";

        if (_m_ePopulationStep.stepType == EWCGPopulationStepType.LIGHT)
        {
            stateTrigger = "light";
        }
        else if (_m_ePopulationStep.stepType == EWCGPopulationStepType.MID)
        {
            stateTrigger = "mid";
        }
        else if (_m_ePopulationStep.stepType == EWCGPopulationStepType.HEAVY)
        {
            stateTrigger = "heavy";
        }
        else if (_m_ePopulationStep.stepType == EWCGPopulationStepType.NO_REWARD)
        {
            stateTrigger = "no_reward";
        }
        _setTriggerEvent(stateTrigger);
    }

    /// <summary>
    /// 费世界生物成熟金币不足，处理表现逻辑
    /// </summary>
    private void _onLackGold()
    {
        _setTriggerEvent("lack_gold");
    }
    /// <summary>
    /// 显示人口等级表现修改信息提示
    /// </summary>
    /// <param name="_lastStepInfo"></param>
    /// <param name="_stepInfo"></param>
    private void _showPopulationResRewardChgTip(WCGPopulationStep _lastStepInfo, WCGPopulationStep _stepInfo)
    {
        // Shows the "up" tip when there is no previous step or the reward percent fell. It shows
        // the "down" tip when the percent rose, and nothing when it is equal. The reward is in
        // hundredths of a percent, so 2500 prints as 25.
        if(null == _stepInfo)
        {
            return;
        }
        if(null != _lastStepInfo)
        {
            if(_stepInfo.resRewardPer == _lastStepInfo.resRewardPer)
            {
                return;
            }
        }

        string tipInfo = string.Empty;
        if ((null == _lastStepInfo) || (_stepInfo.resRewardPer < _lastStepInfo.resRewardPer))
        {
            // A step at 0% population has no threshold to report, so no tip is shown.
            if (0 == _stepInfo.populationPer)
            {
                return;
            }
            // The threshold is populationPer / 10000 times the team's POPULATION_MAX property,
            // truncated to int. For example, 5000 with a maximum of 80 gives 40.
            int populationMax = (int)(_stepInfo.populationPer / 10000.0f * battleTeam.GetProperty(EWCGTeamPropertyType.POPULATION_MAX));
            tipInfo = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*population_step_list_uptip content", populationMax, (int)(_stepInfo.resRewardPer / 100.0f));
        }
        else if (_stepInfo.resRewardPer > _lastStepInfo.resRewardPer)
        {
            // Uses the previous step's threshold, passed as an untruncated float, unlike the int
            // in the up tip.
            tipInfo = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*population_step_list_downtip content", _lastStepInfo.populationPer / 10000.0f * battleTeam.GetProperty(EWCGTeamPropertyType.POPULATION_MAX), (int)(_stepInfo.resRewardPer / 100.0f));
        }

        // Shown only if text was produced and the self team's battle manager allows the
        // POPULATION_TIP window type.
        if ((tipInfo.Length > 0) && _AWCGGStageBattle.instance.BattleMgr.SelfTeam.BattleMgr.judgeWndEnable(EWCGWndType.POPULATION_TIP))
        {
            _AWCGGStageBattle.instance.noticeTextInfo(tipInfo);
        }
    }


    /// <summary>
    /// 设置人口提示表现触发事件
    /// </summary>
    /// <param name="_eventStr"></param>
    private void _setTriggerEvent(string _eventStr)
    {
        // Triggers are skipped silently when the window or animator is missing.
        if ((null == wnd) || (null == wnd.anim))
        {
            return;
        }
        wnd.anim.SetTrigger(_eventStr);
    }

    /// <summary>
    /// 重置人口提示表现触发事件
    /// </summary>
    /// <param name="_eventStr"></param>
    private void _resetTriggerEvent(string _eventStr)
    {
        if ((null == wnd) || (null == wnd.anim))
        {
            return;
        }
        wnd.anim.ResetTrigger(_eventStr);
    }

    /// <summary>
    /// 设置空间不足提示动画
    /// </summary>
    /// <param name="_isLack"></param>
    private void _setLackSpaceAnim(bool _isLack)
    {
        if ((null == wnd) || (null == wnd.anim))
        {
            return;
        }

        // Set as a bool, not a trigger, so the lack-space state holds until setHumanRes sets it to
        // false.
        wnd.anim.SetBool("lack_space", _isLack);
    }

	/// <summary>
	/// 当玩法变更后，重新替换界面元素
	/// </summary>
	public void refreshViewWithWndType()
	{
        // Each entry's GameObjects are enabled or disabled together, according to whether the
        // battle manager allows that entry's window type.
        if((null == wnd) || (null == wnd.viewTypeGoInfoList))
        {
            return;
        }

        for(int i = 0;i < wnd.viewTypeGoInfoList.Count; ++i)
        {
            _m_dTempViewTypeGoInfo = wnd.viewTypeGoInfoList[i];
            if(null == _m_dTempViewTypeGoInfo)
            {
                continue;
            }
            bool bEnable = false;
            if (_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(_m_dTempViewTypeGoInfo.type))
			{
				bEnable = true;
			}
			if(null != _m_dTempViewTypeGoInfo.GoList)
			{
				for(int j = 0;j < _m_dTempViewTypeGoInfo.GoList.Count;++j)
				{
					ALUGUICommon.setGameObjEnable(_m_dTempViewTypeGoInfo.GoList[j],bEnable);
				}
			}
            
        }
    }

    #endregion
}
