/*
 * Shows a PVE goal window with a row of star objects and a nested detail panel that lists the
 * current level's goals. While the window is shown it listens for star additions from the star
 * manager and lights the matching stars. It then passes each star index to the detail panel, which
 * marks that goal as done. refreshShowWnd decides whether the window is visible at all, and the
 * detail button toggles the panel with fade animations. _m_bIsShowDetail tracks which fade played
 * last.
 */
using System;
using GarvaFen;

/// <summary>
/// Battle Task Goal window.这是右上角的窗口,用来显示组队进度
/// </summary>
public class WCGGGUIWndBattleTaskGoal : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleTaskGoal>
{
    /// <summary>
    /// Created eagerly; the getter below rebuilds it only if the field has been set to null.
    /// </summary>
    private static WCGGGUIWndBattleTaskGoal _g_instance = new WCGGGUIWndBattleTaskGoal();

    private WCGGGUIWndBattleTaskGoalDetail _m_wDetailWnd;
    /// <summary>
    /// Set by _playAnim: true only after a FADE_IN clip was actually found and played. The detail
    /// button reads it to choose the opposite fade.
    /// </summary>
    private bool _m_bIsShowDetail;

    public WCGGGUIWndBattleTaskGoal()
        : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndBattleTaskGoal instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndBattleTaskGoal();

            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattleTaskGoal.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattleTaskGoal.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }


    protected override void _onShowWnd()
    {
        // Paired with the removal in _onHideWnd, so star events are handled only between show and
        // hide.
        WCGSingleton<BattlePVEStarMgr>.instance.onPveTaskAddStarAction += _onPveAddStar;
        _m_bIsShowDetail = false;
        refresh();
        // FADE_IN_FADE_OUT is not FADE_IN, so _playAnim leaves _m_bIsShowDetail false and the
        // first button click plays FADE_IN.
        _playAnim(WCGEFadeAnimType.FADE_IN_FADE_OUT); //一显示就显示下拉菜单
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<BattlePVEStarMgr>.instance.onPveTaskAddStarAction -= _onPveAddStar;
    }

    protected override void _onReset()
    {
        if (_m_wDetailWnd != null)
            _m_wDetailWnd.resetWnd();
        _m_bIsShowDetail = false;
    }

    protected override void _onDiscard()
    {
        if (_m_wDetailWnd != null)
            _m_wDetailWnd.discard();

        _m_wDetailWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

		ALUGUICommon.combineBtnClick(wnd.btnGoalDetailView, _onClickGoalDetailViewBtn);

		// Every star starts hidden; refresh enables only the earned ones.
		if (wnd.goal_star_list != null)
		{
			for (int i = 0; i < wnd.goal_star_list.Count; ++i)
				ALUGUICommon.setGameObjEnable(wnd.goal_star_list[i], false);
		}

        // The detail sub-window exists only when the prefab provides its mono, so every later use
        // checks it for null.
        if(wnd.monoTaskGoalDetail != null)
        {
            _m_wDetailWnd = new WCGGGUIWndBattleTaskGoalDetail(wnd.monoTaskGoalDetail);
        }

        _m_bIsShowDetail = false;
    }
    
    /// <summary>
    /// 刷新首领星
    /// </summary>
    public void refresh()
    {
        // Star i is enabled exactly when taskStarIndexList contains i. For example, {0, 2} with
        // three stars lights the first and third and hides the second.
        if (wnd == null || wnd.goal_star_list == null)
            return;

        // Stars are only evaluated while the current battle stage is a PVE stage.
        if (_AWCGGStageBattle.instance == null || !(_AWCGGStageBattle.instance is WCGGStageBattlePVE))
            return;

        WCGGStageBattlePVE pveBattle = _AWCGGStageBattle.instance as WCGGStageBattlePVE;

        if ( pveBattle == null)
            return;
    
        for( int i = 0; i < wnd.goal_star_list.Count; ++ i)
        {
            ALUGUICommon.setGameObjEnable(
              wnd.goal_star_list[i], WCGSingleton<BattlePVEStarMgr>.instance.taskStarIndexList.Contains(i));
        }

        // Each refresh shows the detail panel and rebinds its goal items to the current level's
        // goals.
        if(_m_wDetailWnd != null)
        {
            _m_wDetailWnd.showWnd();
            _m_wDetailWnd.showTaskGoalList();
        }
    }

    //--------------------------------
    private void _onClickGoalDetailViewBtn(UnityEngine.GameObject _go)
    {
        // The toggle flips between FADE_OUT and FADE_IN based on the last fade that succeeded.
        _playAnim(_m_bIsShowDetail ? WCGEFadeAnimType.FADE_OUT : WCGEFadeAnimType.FADE_IN);
    }


    //--------------动画
    /// <summary>
    /// 根据配置和当前关卡目标决定是否显示窗口
    /// </summary>
    /// <param name="_cfgShow">配置是否显示</param>
    public void refreshShowWnd(bool _cfgShow)
    {
        if (wnd == null)
            return;

        //如果最终判定有Boos任务的话，才显示该组队进度的窗口
		bool bShowTask = (_cfgShow && WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo != null && WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo.goalList != null && WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo.goalList.Count > 0);


		if (bShowTask)
			showWnd();
		else
			hideWnd();
    }

    private void _onPveAddStar(int _starIndex)
    {
        // Star events that arrive while hidden are dropped; stars are refreshed before the index
        // is forwarded.
        if (wnd == null || !isShow)
            return;

        refresh();
        if(_m_wDetailWnd != null)
        {
            _m_wDetailWnd.onPveAddStar(_starIndex);
        }
    }

    //--------动画处理----
    private void _playAnim(WCGEFadeAnimType _animType)
    {
        if (wnd == null || !isShow)
            return;

        // Without animation data for this type, neither the flag nor the animation changes.
        EWCGBattleTaskGoalDetailAnimData animInfo = wnd.getAnimData(_animType);
        if (animInfo == null)
            return;

        _m_bIsShowDetail = (_animType == WCGEFadeAnimType.FADE_IN);
        _playAnim(animInfo.animName);
    }

    /// <summary>
    /// Plays the named clip through wnd.anim, and does nothing when the mono has no anim component.
    /// </summary>
    private void _playAnim(string _animName)
    {
        if (wnd == null || wnd.anim == null)
            return;

        wnd.anim.Play(_animName);
    }


}
