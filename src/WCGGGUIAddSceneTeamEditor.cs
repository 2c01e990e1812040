/*
 * A team-editor addition scene that picks a team data source and resolves its team config, then
 * optionally presets a team and shows the team window. Callers use one of three EnterScene
 * overloads (dungeon ID, dungeon config or team config ID), and each funnels into _initData.
 * _initData stores the callbacks and flags, then calls showScene. If the scene is not yet entered,
 * showScene enters it, which loads the team window through a one-step counter whose completion
 * calls setSceneInited. An init delegate then shows the team window with the chosen race. Quitting
 * clears both callbacks and discards the team window.
 */
using UnityEngine;
using System.Collections.Generic;

///队伍编辑器接口
public interface _IWCGGUISceneTeamInfoData
{
    /// <summary>
    /// _initData reads these members: TeamConfigId picks the team config, and TeamSaveType decides
    /// between reusing the last saved race team and building one from SelectRace, SelectedActor and
    /// SelectedHero.
    /// </summary>
    bool CanUseHouse { get; }
    long SelectRace { get; }
    long TeamConfigId { get; }
    List<WCGSimpleActorInfo> SelectedActor { get; }
    List<WCGSimpleActorInfo> SelectedHero { get; }
    EWCGBattleTeamSaveType TeamSaveType { get; }
}
///队伍编辑器支持默认设定队伍信息
public class WCGGUISceneTeamInfoDefaultSettingRef : _IWCGGUISceneTeamInfoData
{
    /// <summary> 是否可召唤屋子 </summary>
    public bool CanUseHouse
    {
        get { return true; }
    }
    /// <summary> 队伍的种族，因为选定召唤物的接口较为统一，其余的条目就靠搭档的计算了吧 /// </summary>
    public long SelectRace
    {
        // Fixed value that is only read under CONFIG_ONLY, which this class never reports, because
        // TeamSaveType returns READ_SAVE.
        get { return 1000; }
    }
    /// <summary> 队伍配置ID </summary>
    public long TeamConfigId
    {
        get { return m_lTeamConfigId; }
    }
    /// <summary> 已选择的召唤物列表</summary>
    public List<WCGSimpleActorInfo> SelectedActor
    {
        // Null here; like SelectRace, the list is only passed to setActorIds under CONFIG_ONLY, so
        // this null does not reach it through this class.
        get { return null; }
    }
    /// <summary>已选择的搭档列表</summary>
    public List<WCGSimpleActorInfo> SelectedHero
    {
        get { return null; }
    }
    public EWCGBattleTeamSaveType TeamSaveType
    {
        // READ_SAVE makes _initData preset the last saved race team when that team has a card
        // selected; otherwise no preset team is set.
        get { return EWCGBattleTeamSaveType.READ_SAVE; }
    }

    private long m_lTeamConfigId;

    /// <summary>
    /// Only the team config ID varies per instance; _initData uses it to look up teamConfigMap.
    /// </summary>
    public WCGGUISceneTeamInfoDefaultSettingRef(long _teamConfId)
    {
        m_lTeamConfigId = _teamConfId;
    }
}

///队伍编辑器GUI场景
public class WCGGGUIAddSceneTeamEditor : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>
{
    #region 成功提交部署返回接口
    /// <summary>
    /// Replaced by each _initData call, unlike the back action, which is appended; cleared by the
    /// constructor and on quit.
    /// </summary>
    public System.Action<LANRARIABattleTeamInfo> onDoneAction;
    #endregion

    #region 内部使用属性
    /// <summary>
    /// Multicast handler built up by regBackAction; executeBackAction invokes it, or falls back to
    /// the UI queue's ESC rollback when it is null.
    /// </summary>
    private System.Action m_dOnBackAction;
    private _IWCGGUISceneTeamInfoData m_tiTeamInfoData;
    private WCGTeamConfigRefObj m_dTeamConfigRef;
    private LANRARIABattleTeamInfo m_btiPreTeamInfo;
    /// <summary>
    /// Only the team-config-ID overload assigns this; the dungeon overloads leave it unchanged, so
    /// a value from an earlier entry carries over to later ones.
    /// </summary>
    private long m_lViewRaceId;
    private bool m_bIsFight;
    private long m_iCountdownTime;
    private bool m_bIsLevelDependWithQuality;
    #endregion

    #region 构造函数
    /// <summary>
    /// Starts with no back or done callbacks, so executeBackAction falls back to the ESC rollback
    /// until one is registered.
    /// </summary>
    public WCGGGUIAddSceneTeamEditor()
    {
        this.unRegBackAction();
        this.onDoneAction = null;
    }
    #endregion

    #region 公共属性
    /// <summary>
    /// 是否生成角色时按照相应品质
    /// </summary>
    public bool IsLevelDependWithQuality
    {
        get { return m_bIsLevelDependWithQuality; }
    }

    /// <summary>返回操作接口</summary>
    public System.Action onBackDelegate
    {
        get { return m_dOnBackAction; }
    }
    /// <summary>队伍场景数据处理对象</summary>
    public _IWCGGUISceneTeamInfoData teamInfoData
    {
        get { return m_tiTeamInfoData; }
    }
    /// <summary>队伍配置</summary>
    public WCGTeamConfigRefObj TeamConfigRef
    {
        get { return m_dTeamConfigRef; }
    }
    /// <summary>下阵前是否战斗状态</summary>
    public bool isFight
    {
        get { return m_bIsFight; }
    }

    /// <summary>搭档的tips隐藏时间</summary>
    public long countdownTime
    {
        get { return m_iCountdownTime; }
    }
    /// <summary>预定义队伍信息</summary>
    public LANRARIABattleTeamInfo preTeamInfo
    {
        get { return m_btiPreTeamInfo; }
    }
    #endregion

    #region UIScene接口
    protected override void _onEnterScene()
    {
        // One step in total, so the single addDoneStepCount call from the team window's load-done
        // delegate fires setSceneInited.
        GarvaFen.ALStepCounter tmpStepCounter = new GarvaFen.ALStepCounter();
        tmpStepCounter.resetStepInfo();
        tmpStepCounter.chgTotalStepCount(1);
        tmpStepCounter.regAllDoneDelegate(setSceneInited);

        WCGGGUIWndTeam.instance.load();
        // The load-done delegate is registered after load() is called.
        WCGGGUIWndTeam.instance.regLoadDoneDelegate(tmpStepCounter.addDoneStepCount);
    }
    protected override void _onQuitScene()
    {
        // Both callbacks are dropped so a later entry cannot invoke handlers left over from this
        // session.
        unRegBackAction();
        onDoneAction = null;

        WCGGGUIWndTeam.instance.discard();
    }
    /// <summary>
    /// Runs once the team window has loaded; showScene's init delegate then applies the race
    /// selection.
    /// </summary>
    protected override void _onSceneInited()
    {
        WCGGGUIWndCenterTips.instance.showWnd();

        WCGGGUIWndTeam.instance.showWnd();

        WCGGGUIWndHorseRaceLamp.instance.hideWnd();
    }
    #endregion

    #region 公共场景管理接口
    /// <summary>进入场景通过副本ID方式</summary>
    /// <param name="_dungeonID">副本ID</param>
    public void EnterScene(System.Action _onBackAction, long _dungeonID, System.Action<LANRARIABattleTeamInfo> _onDoneAction, bool _isFight = true, long _countdown = 0, bool _isLevelDependWithQuality = false)
    {
        // If the dungeon ID has no config, nothing happens: no data source is set, no callbacks
        // are stored and the scene is not shown.
        WCGDungeonRefObj tmpDungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_dungeonID);

        if (tmpDungeonRef != null)
        {
            EnterScene(tmpDungeonRef, _onBackAction, _onDoneAction, _isFight, _countdown,_isLevelDependWithQuality);
        }
    }
    /// <summary>进入场景通过副本信息配制方式</summary>
    /// <param name="_dungeonRef">副本配置</param>
    public void EnterScene(WCGDungeonRefObj _dungeonRef, System.Action _onBackAction, System.Action<LANRARIABattleTeamInfo> _onDoneAction, bool _isFight = true, long _countdown = 0, bool _isLevelDependWithQuality = false)
    {
        m_tiTeamInfoData = new WCGGUISceneTeamInfoDungeonRef(_dungeonRef);
        this._initData(_onBackAction, _onDoneAction, _isFight, _countdown,_isLevelDependWithQuality);
    }
    /// <summary>进入场景通过通用配置方式</summary>
    /// <param name="_teamConfigID">队伍配置ID</param>
    /// <param name="_viewRaceId">需要显示指定种族队伍</param>
    public void EnterScene(long _teamConfigID, System.Action _onBackAction, System.Action<LANRARIABattleTeamInfo> _onDoneAction, bool _isFight = true, long _countdown = 0, bool _isLevelDependWithQuality = false, long _viewRaceId = 0)
    {
        // Only this overload sets the view race, which defaults to 0 when not given.
        m_tiTeamInfoData = new WCGGUISceneTeamInfoDefaultSettingRef(_teamConfigID);
        m_lViewRaceId = _viewRaceId;
        this._initData(_onBackAction, _onDoneAction, _isFight, _countdown, _isLevelDependWithQuality);
    }
    /// <summary>初始化界面数据</summary>
    protected void _initData(System.Action _onBackAction, System.Action<LANRARIABattleTeamInfo> _onDoneAction, bool _isFight = true, long _countdown = 0,bool _isLevelDependWithQuality = false)
    {
        // If the ID has no config, m_btiPreTeamInfo stays null, but the callbacks are still stored
        // and the scene is still shown.
        m_dTeamConfigRef = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigMap.getRef(m_tiTeamInfoData.TeamConfigId);

        // Reset first so a preset from an earlier entry is not reused for this one.
        m_btiPreTeamInfo = null;
        if (m_dTeamConfigRef != null)
        {
            // Both READ_ONLY and READ_SAVE reuse the saved team, but only when it already has
            // a card chosen; otherwise nothing is preset.
            if ((m_tiTeamInfoData.TeamSaveType == EWCGBattleTeamSaveType.READ_ONLY || m_tiTeamInfoData.TeamSaveType == EWCGBattleTeamSaveType.READ_SAVE)
                && WCGSingleton<LANRARIABattleTeamSetting>.instance.LastRaceTeam.hasSelectCard)
            {
                m_btiPreTeamInfo = WCGSingleton<LANRARIABattleTeamSetting>.instance.LastRaceTeam;
            }
            else if (m_tiTeamInfoData.TeamSaveType == EWCGBattleTeamSaveType.CONFIG_ONLY)
            {
                // CONFIG_ONLY always builds a fresh team from the data source's race, config ID,
                // actors and heroes, whatever the saved team holds.
                m_btiPreTeamInfo = new LANRARIABattleTeamInfo();
                m_btiPreTeamInfo.setRaceId(m_tiTeamInfoData.SelectRace);
                m_btiPreTeamInfo.setTeamConfigID(m_tiTeamInfoData.TeamConfigId);
                m_btiPreTeamInfo.setActorIds(m_tiTeamInfoData.SelectedActor);
                m_btiPreTeamInfo.setHeroIds(m_tiTeamInfoData.SelectedHero);
            }
        }

        m_bIsFight = _isFight;
        // regBackAction adds to the handler rather than replacing it, so the previous handler is
        // cleared first and only this caller's back action stays registered.
        unRegBackAction();
        regBackAction(_onBackAction);
        onDoneAction = _onDoneAction;
        m_iCountdownTime = _countdown;
        m_bIsLevelDependWithQuality = _isLevelDependWithQuality;
        // The flags and callbacks are set before showing, so the windows opened by showScene see
        // this entry's values.
        showScene();
    }

    /// <summary>
    /// 替换关卡难度
    /// </summary>
    public void setIslevelDependWithQuality(bool _isDepand)
    {
        // Changes only the flag; the other entry state is kept.
        m_bIsLevelDependWithQuality = _isDepand;
    }
    /// <summary>隐藏场景通过予以方式</summary>
    /// <param name="_delegate">额外的回调接口</param>
    public void hideScene(System.Action _delegate)
    {
        // The delegate still runs when the scene was never entered, so callers get their
        // continuation either way.
        if (!isEntered)
        {
            if (_delegate != null) _delegate();
            return;
        }

        // Only the team window is hidden; the scene stays entered and keeps its callbacks.
        WCGGGUIWndTeam.instance.hideWnd();

        if (_delegate != null) _delegate();
    }
    
    /// <summary>显示场景通过予以方式</summary>
    public void showScene()
    {
        if (!isEntered)
        {
            // A fresh entry loads asynchronously, so showing the team window is deferred to an
            // init delegate instead of being done right away.
            enterScene();
            regInitDelegate(delegate ()
            {
                this._showTeamWnd(m_lViewRaceId);
            });
        }
        else
        {
            this._showTeamWnd(m_lViewRaceId);
        }
    }
    private void _showTeamWnd(long _viewRaceId)
    {
        WCGGGUIWndTeam.instance.showWnd(delegate()
        {
            // The race is set in the show callback, so the selection is applied after showWnd has
            // run it.
            WCGGGUIWndTeam.instance.setSelectRace(_viewRaceId);
        });
    }
    #endregion

    #region 关联返回接口管理
    /// <summary>执行返回回调按钮</summary>
    public void executeBackAction()
    {
        // A registered handler takes priority; with none, the press goes to the global UI queue
        // rollback.
        if (m_dOnBackAction != null) m_dOnBackAction();
        else
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }
    }
    /// <summary>注册返回回调接口</summary>
    /// <param name="_action">回调接口</param>
    public void regBackAction(System.Action _action)
    {
        // Null is ignored, and other actions are appended; _initData clears the handler first so
        // only one stays registered.
        if (_action == null) return;
        m_dOnBackAction += _action;
    }
    /// <summary>取消返回回调接口</summary>
    public void unRegBackAction()
    {
        m_dOnBackAction = null;
    }
    #endregion
}
