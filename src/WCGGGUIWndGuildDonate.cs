/*
 * Runs the guild donation screen as one shared window. It lists donation requests in a grid, shows
 * the daily donation points left, counts down the cooldown on sending a request, and plays reward
 * effects after donations. Message handlers live from _onShowWnd to _onHideWnd, except the
 * quit-guild handler, which lives from _onWndInitDone to _onDiscard. Reward effects come from
 * pooled particle and number-tip caches. Each popped particle is tracked in a list and pushed back
 * when its task finishes or by _clearParticleWnd. A per-frame task polls the cooldown and redraws
 * the timer only on change.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 公会捐赠界面
/// </summary>
public class WCGGGUIWndGuildDonate : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildDonate>
{
    /// <summary>
    /// Grid of donation request rows, created in _onWndInitDone only if its view part exists.
    /// </summary>
    public WCGGGUIWndGuildDonateReqGrid _m_wDonateReqGrid;
    /// <summary>
    /// Last cooldown value written to the timer label. _update redraws only when the guild's value
    /// differs, and _onShowWnd resets this to 0 so the first tick after showing redraws.
    /// </summary>
    long _m_lLastLeftSendDonateReqRemain = 0;
    /// <summary>
    /// Set when the cooldown reaches zero so _update stops polling. It is cleared on show and by
    /// the cooldown-change message.
    /// </summary>
    bool _m_bIsStopTimeUpdate = false;
    WCGParticleCache _m_cGoldParticleCache = null;
    WCGParticleCache _m_cExpParticleCache = null;
    WCGGuildDonateRewardGoldParticleWndCache _m_wGoldParticleWndCache = null;
    WCGGuildDonateRewardExpParticleWndCache _m_wExpParticleWndCache = null;
    WCGGGUIWndGuildPlayerLevel _m_wPlayerLevelWnd = null;
    /// <summary>
    /// Particle windows currently taken out of their caches, kept so _clearParticleWnd can return
    /// any that are still in use.
    /// </summary>
    List<WCGGGUIWndGuildDonateReqItemGoldParticle> _m_goldParticleWndList = null;
    List<WCGGGUIWndGuildDonateReqItemExpParticle> _m_expParticleWndList = null;
    WCGGuildDonateRewardTipWndCache _m_cGoldNumTipCache = null;
    WCGGuildDonateRewardTipWndCache _m_cExpNumTipCache = null;


    /// <summary>
    /// The instance is created eagerly, and the getter recreates it if the field is ever null.
    /// </summary>
    private static WCGGGUIWndGuildDonate _g_instance = new WCGGGUIWndGuildDonate();
    public static WCGGGUIWndGuildDonate instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGuildDonate();
            }

            return _g_instance;
        }
    }
    WCGMonoTaskFrameCall _m_ftFrameTask = null;//用于倒计时的时间更新
    public WCGGGUIWndGuildDonate()
        : base(EALUIWndLayer.NORMAL)
    {

    }

    /// <summary>
    /// Null if the view lacked either the gold effect parent or the prefab when _onWndInitDone ran.
    /// </summary>
    public WCGParticleCache goldPaticleCache
    {
        get { return _m_cGoldParticleCache; }
    }

    public WCGParticleCache expPaticleCache
    {
        get { return _m_cExpParticleCache; }
    }


    protected override string _monoAssetPath {
        get {
            return WCGGGUIMonoGuildDonate.assetPath;
        }
    }

    protected override string _monoObjName {
        get {
            return WCGGGUIMonoGuildDonate.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore {
        get {
            return WCGGameResCore.instance;
        }
    }
    
    protected override void _onShowWnd()
    {
        // Every handler registered here is removed in _onHideWnd, so the window reacts to these
        // messages only while shown.
        WinMsg.RegisterMsg(WinMsgType.ON_RET_GUILD_DONATE_REQ_LIST, _onRetGuildDonateReqList);
        WinMsg.RegisterMsg(WinMsgType.ON_UPDATE_GUILD_DONATE_REQ, _onGuildDonateReqUpdate);
        WinMsg.RegisterMsg(WinMsgType.ON_RET_GUILD_DONATE_LOG, _onRetGuildDonateLog);
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
        // Starts the frame task that drives the cooldown timer; _initUpdateTask discards any
        // earlier task first.
        _initUpdateTask();
        WinMsg.RegisterMsg(WinMsgType.ON_SEND_GUILD_DONATE_REQ, _onSendGuildDonateReq);
        WinMsg.RegisterMsg(WinMsgType.ON_GUILD_SEND_DONATE_REQ_CD_CHG, _onSendGuildDonateCDChange);
        // Resource changes arrive through a C# event rather than WinMsg. The matching -= in
        // _onHideWnd keeps the handler from stacking up over repeated shows.
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onResourceCountChg;
        WinMsg.RegisterMsg(WinMsgType.ON_REMOVE_GUILD_DONATE_REQ, _onRemoveDuildDonateReq);
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);
        WinMsg.RegisterMsg(WinMsgType.ON_REFRESH_GUILD_MEMBER, _onGuildMemberChged);

        if (_m_wDonateReqGrid != null)
        {
            _m_wDonateReqGrid.showWnd();
        }

        _m_lLastLeftSendDonateReqRemain = 0;
        _m_bIsStopTimeUpdate = false;

        if (_m_wPlayerLevelWnd != null)
        {
            _m_wPlayerLevelWnd.showWnd();
            _m_wPlayerLevelWnd.refreshCurShowLevelExp();
        }

        // Returns particle windows left over from an earlier showing to their caches before
        // refreshing. The lists exist only after _onWndInitDone, so this relies on init running
        // before show.
        _clearParticleWnd();
        _refreshWindow();
    }
    
    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_GUILD_DONATE_REQ_LIST, _onRetGuildDonateReqList);
        WinMsg.UnregisterMsg(WinMsgType.ON_UPDATE_GUILD_DONATE_REQ, _onGuildDonateReqUpdate);
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_GUILD_DONATE_LOG, _onRetGuildDonateLog);
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
        _discardUpdateTask();
        WinMsg.UnregisterMsg(WinMsgType.ON_SEND_GUILD_DONATE_REQ, _onSendGuildDonateReq);
        WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_SEND_DONATE_REQ_CD_CHG, _onSendGuildDonateCDChange);
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onResourceCountChg;
        WinMsg.UnregisterMsg(WinMsgType.ON_REMOVE_GUILD_DONATE_REQ, _onRemoveDuildDonateReq);
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);
        WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_GUILD_MEMBER, _onGuildMemberChged);
    }
    
    protected override void _onReset()
    {
        if (_m_wDonateReqGrid != null)
        {
            _m_wDonateReqGrid.resetWnd();
        }

        if (_m_wPlayerLevelWnd != null)
        {
            _m_wPlayerLevelWnd.resetWnd();
        }
    }
    
    protected override void _onDiscard()
    {
        if (_m_wDonateReqGrid != null)
        {
            _m_wDonateReqGrid.discard();
        }
        _m_wDonateReqGrid = null;

        if (_m_cGoldParticleCache != null)
        {
            _m_cGoldParticleCache.discard();
        }
        _m_cGoldParticleCache = null;

        if (_m_cExpParticleCache != null)
        {
            _m_cExpParticleCache.discard();
        }
        _m_cExpParticleCache = null;

        if (_m_wPlayerLevelWnd != null)
        {
            _m_wPlayerLevelWnd.discard();
        }
        _m_wPlayerLevelWnd = null;

        if (_m_wGoldParticleWndCache != null)
        {
            _m_wGoldParticleWndCache.discard();
        }
        _m_wGoldParticleWndCache = null;

        if (_m_wExpParticleWndCache != null)
        {
            _m_wExpParticleWndCache.discard();
        }
        _m_wExpParticleWndCache = null;
        if (_m_cGoldNumTipCache != null) {
            _m_cGoldNumTipCache.discard();
        }
        _m_cGoldNumTipCache = null;
        if (_m_cExpNumTipCache != null) {
            _m_cExpNumTipCache.discard();
        }
        _m_cExpNumTipCache = null;
        // This must run before the lists are set to null below, because it reads and clears them.
        _clearParticleWnd();
        _m_goldParticleWndList = null;
        _m_expParticleWndList = null;
        // This handler is paired with the registration in _onWndInitDone rather than with show and
        // hide, so leaving the guild clears the grid even while the window is hidden.
        WinMsg.UnregisterMsg(WinMsgType.ON_QUIT_GUILD, _onQuitGuild);
    }
    
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        _m_goldParticleWndList = new List<WCGGGUIWndGuildDonateReqItemGoldParticle>();
        _m_expParticleWndList = new List<WCGGGUIWndGuildDonateReqItemExpParticle>();
        // Each particle cache is built only when both its parent and its prefab are assigned.
        // Otherwise the field stays null and the pop methods return null.
        if (null != wnd.goldSfxParent && null != wnd.goldParticlePrefab) {
            _m_cGoldParticleCache = new WCGParticleCache(wnd.goldSfxParent);
            _m_cGoldParticleCache.init(wnd.goldParticlePrefab);
        }

        if (null != wnd.expSfxParent && null != wnd.expParticlePrefab) {
            _m_cExpParticleCache = new WCGParticleCache(wnd.expSfxParent);
            _m_cExpParticleCache.init(wnd.expParticlePrefab);
        }

        if (wnd.goldParticleMono != null) {
            // Receives the particle cache built just above, which is null if that check failed.
            _m_wGoldParticleWndCache = new WCGGuildDonateRewardGoldParticleWndCache(wnd.goldParticleWndCacheParent, 0, 30, _m_cGoldParticleCache, wnd.goldSfxParent);
            _m_wGoldParticleWndCache.init(wnd.goldParticleMono);
        }

        if (wnd.expParticleMono != null) {
            _m_wExpParticleWndCache = new WCGGuildDonateRewardExpParticleWndCache(wnd.expParticleWndCacheParent, 0, 30, _m_cExpParticleCache, wnd.expSfxParent);
            _m_wExpParticleWndCache.init(wnd.expParticleMono);
        }

        if (wnd.monoPlayerLevel != null)
        {
            _m_wPlayerLevelWnd = new WCGGGUIWndGuildPlayerLevel(wnd.monoPlayerLevel);
        }
        if (wnd.monoGoldAddTip != null) {
            _m_cGoldNumTipCache = new WCGGuildDonateRewardTipWndCache(wnd.goldTipParent, 0, 10);
            _m_cGoldNumTipCache.init(wnd.monoGoldAddTip);
        }
        if (wnd.monoExpAddTip != null) {
            _m_cExpNumTipCache = new WCGGuildDonateRewardTipWndCache(wnd.expTipParent, 0, 10);
            _m_cExpNumTipCache.init(wnd.monoExpAddTip);
        }



        ALUGUICommon.combineBtnClick(wnd.btnDonateLog, _onClickDonateLogButton);
        ALUGUICommon.combineBtnClick(wnd.btnReqDonate, _onClickReqDonateButton);
        WinMsg.RegisterMsg(WinMsgType.ON_QUIT_GUILD, _onQuitGuild);
        if (wnd.monoDonateReqGrid != null)
        {
            _m_wDonateReqGrid = new WCGGGUIWndGuildDonateReqGrid(wnd.monoDonateReqGrid);
        }

    }
    private void _clearParticleWnd() {
        // Each window is pushed back before the list is cleared, so a later _removeGoldParticleWnd
        // call for it finds nothing and does not push it again.
        if (_m_goldParticleWndList.Count > 0) {
            for (int i = 0; i < _m_goldParticleWndList.Count; i++) {
                pushGoldParticleWnd(_m_goldParticleWndList[i]);
            }
            _m_goldParticleWndList.Clear();
        }
        if (_m_expParticleWndList.Count > 0) {
            for (int i = 0; i < _m_expParticleWndList.Count; i++) {
                pushExpParticleWnd(_m_expParticleWndList[i]);
            }
            _m_expParticleWndList.Clear();
        }
    }
    public void onRetDoDonate(long _donateReqId)
    {
        // Checks the shared instance's visibility; while it is hidden the result is dropped and
        // the grid is not told.
        if (!instance.isShow)
        {
            return;
        }
        if (_m_wDonateReqGrid != null)
        {
            _m_wDonateReqGrid.onRetDoGuildDonate(_donateReqId);
        }
    }

    /// <summary>
    /// 弹出公会金币的粒子效果
    /// </summary>
    public WCGGGUIWndGuildDonateReqItemGoldParticle popGoldParticleWnd() {
        if (_m_wGoldParticleWndCache != null) {
            return _m_wGoldParticleWndCache.popItem();
        } else {
            return null;
        }
    }
    /// <summary>
    /// Null items are ignored. If the cache was never built, the item is not pooled and an error is
    /// logged.
    /// </summary>
    public void pushGoldParticleWnd(WCGGGUIWndGuildDonateReqItemGoldParticle _wndItem) {
        if (_wndItem == null) {
            return;
        }
        if (_m_wGoldParticleWndCache != null) {
            _m_wGoldParticleWndCache.pushBackCacheItem(_wndItem);
        } else {
            Debug.LogError("_m_wGoldParticleWndCache == null");
        }
    }
    /// <summary>
    /// 弹出玩家经验值粒子效果
    /// </summary>
    public WCGGGUIWndGuildDonateReqItemExpParticle popExpParticleWnd() {
        if (_m_wExpParticleWndCache != null) {
            return _m_wExpParticleWndCache.popItem();
        } else {
            return null;
        }
    }
    public void pushExpParticleWnd(WCGGGUIWndGuildDonateReqItemExpParticle _wndItem) {
        if (_wndItem == null) {
            return;
        }
        if (_m_wExpParticleWndCache != null) {
            _m_wExpParticleWndCache.pushBackCacheItem(_wndItem);
        } else {
            Debug.LogError("_m_wExpParticleWndCache == null");
        }
    }
    public WCGGGUIWndCommonNumTip popGoldNumTip() {
        if (_m_cGoldNumTipCache != null) {
            return _m_cGoldNumTipCache.popItem();
        } else {
            return null;
        }
    }
    public void pushGoldNumTip(WCGGGUIWndCommonNumTip _wndItem) {
        if (_wndItem == null) {
            return;
        }
        if (_m_cGoldNumTipCache != null) {
            _m_cGoldNumTipCache.pushBackCacheItem(_wndItem);
        } else {
            Debug.LogError("_m_cGoldNumTipCache == null");
        }
    }
    public WCGGGUIWndCommonNumTip popExpNumTip() {
        if (_m_cExpNumTipCache != null) {
            return _m_cExpNumTipCache.popItem();
        } else {
            return null;
        }
    }
    public void pushExpNumTip(WCGGGUIWndCommonNumTip _wndItem) {
        if (_wndItem == null) {
            return;
        }
        if (_m_cExpNumTipCache != null) {
            _m_cExpNumTipCache.pushBackCacheItem(_wndItem);
        } else {
            Debug.LogError("_m_cExpNumTipCache == null");
        }
    }



    private void _playAnim(string _animName)
    {
        if (wnd == null || wnd.anim == null)
        {
            return;
        }

        wnd.anim.Play(_animName);
    }
    
    private void _refreshWindow()
    {
        if (_m_wDonateReqGrid != null && isShow)
        {
            _m_wDonateReqGrid.setDonateReqList();
        }

        _showDonatePoint();
        _refreshDonateButton();
    }

    private void _refreshDonateButton()
    {
        // The request button is shown or hidden by playing a named animation rather than by
        // toggling it directly.
        _playAnim(WCGSingleton<WCGGuildMgr>.instance.guild.isCanSendDonateReq() ? "guild_request_donate_show" : "guild_request_donate_hide");
    }

    private void _showDonatePoint()
    {
        // 每日捐献点上限
        int maxDonatePoint = 0;
        WCGExplevelRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL]);
        if (refObj != null)
        {
            maxDonatePoint = refObj.daily_donate_point_max_num;
        }

        // 计算剩余捐献点上限
        int showRemainDonatePoint = maxDonatePoint - (int)WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GUILD_DONATE_POINT);
        if (showRemainDonatePoint < 0)
        {
            showRemainDonatePoint = 0;
        }

        string showStr = string.Empty;
        // When remaining equals the cap (for example, 100 of 100), the cap is wrapped in a red
        // rich-text color tag. With no level entry the cap is 0, so this branch shows a red 0.
        if (showRemainDonatePoint == maxDonatePoint)
        {
            showStr = string.Format("<color=#FF0000>{0}</color>", maxDonatePoint);
        }
        else
        {
            showStr = showRemainDonatePoint.ToString();
        }
        ALUGUICommon.setLabelTxt(wnd.txtDonatePoint, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_donate_daily_point", showStr, maxDonatePoint));
    }
    /// <summary>
    /// 卡牌碎片改变
    /// </summary>
    /// <param name="objs"></param>
    private void _onCardChipChanged(params object[] objs)
    {
        // The card id is read from the third message argument, and only requests for that card
        // recompute their state and redraw.
        long _cardId = (long)objs[2];
        List<WCGGuildDonateReqInfo> reqList = WCGSingleton<WCGGuildMgr>.instance.guild.donateReqList;
        for (int i = 0; i < reqList.Count; i++)
        {
            WCGGuildDonateReqInfo info = reqList[i];
            if (info == null || info.reqCardId != _cardId)
            {
                continue;
            }
            info.refreshDonateReqState();
            _m_wDonateReqGrid.refreshItem(info);
        }
    }
    
    private void _setCountdownTimeView(long _time)
    {
        // Zero or negative times draw nothing, so the label keeps its last text when the cooldown
        // ends.
        if (null == wnd || !isShow || _time <= 0)
        {
            return;
        }

        // Seconds are shown as hh:mm:ss, so 3725 gives 01:02:05. Hours are not wrapped at 24.
        ALUGUICommon.setLabelTxt(wnd.txtReqDonateCDTime, string.Format("{0:D2}:{1:D2}:{2:D2}", _time / 3600, (_time % 3600) / 60, _time % 60));
    }

    private void _onRetGuildDonateReqList(params object[] _objs)
    {
        _refreshWindow();
    }
    
    private void _onGuildDonateReqUpdate(params object[] _objs)
    {
        WCGGuildDonateReqInfo info = (WCGGuildDonateReqInfo)_objs[0];
        if (info == null)
        {
            return;
        }

        if (_m_wDonateReqGrid != null)
        {
            _m_wDonateReqGrid.refreshItem(info);
        }
    }

    private void _onRetGuildDonateLog(params object[] _objs)
    {
        // The first argument is the request id. A log for a request not in the guild's list is
        // ignored.
        WCGGuildDonateReqInfo info = WCGSingleton<WCGGuildMgr>.instance.guild.getDonateReqInfoByReqId((long)_objs[0]);
        if (info == null)
        {
            return;
        }

        if (_m_wDonateReqGrid != null)
        {
            _m_wDonateReqGrid.refreshItem(info);
            _m_wDonateReqGrid.refreshCardProgress(info);
        }
    }

    private void _onPlayerInfoChg(params object[] _objs)
    {
        if (wnd == null)
        {
            return;
        }

        _showDonatePoint();
    }

    private void _onResourceCountChg(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        if (_type != EWCGCurrency.GUILD_DONATE_POINT)
        {
            return;
        }

        _showDonatePoint();
    }

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null) {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    private void _initUpdateTask()
    {
        _discardUpdateTask();
        // The task calls _update every frame until it is discarded in _onHideWnd.
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    private void _update()
    {
        // 如果停止倒计时更新了就直接返回
        if (_m_bIsStopTimeUpdate)
        {
            return;
        }

        // 如果冷却时间已经结束了，就停止更新
        if (WCGSingleton<WCGGuildMgr>.instance.guild.leftSendDonateReqCDTime <= 0)
        {
            _m_bIsStopTimeUpdate = true;
            return;
        }

        // 如果剩余冷却时间和上次显示的不一样了，就重新更新
        if (WCGSingleton<WCGGuildMgr>.instance.guild.leftSendDonateReqCDTime != _m_lLastLeftSendDonateReqRemain)
        {
            _m_lLastLeftSendDonateReqRemain = WCGSingleton<WCGGuildMgr>.instance.guild.leftSendDonateReqCDTime;
            _setCountdownTimeView(_m_lLastLeftSendDonateReqRemain);
        }

    }

    private void _onSendGuildDonateReq(params object[] _obj)
    {
        _refreshDonateButton();
    }

    private void _onSendGuildDonateCDChange(params object[] _obj)
    {
        // 捐赠请求冷却时间变化，重新开始倒计时
        _m_bIsStopTimeUpdate = false;
    }

    private void _onRemoveDuildDonateReq(params object[] _obj)
    {
        if (_m_wDonateReqGrid != null)
        {
            // The first argument is cast to long and used as the id of the request to remove from
            // the grid.
            _m_wDonateReqGrid.onRemoveDonateReqItem((long)_obj[0]);
        }
    }

    private void _onClickDonateLogButton(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueGuildDonateLogNode());
    }

    private void _onClickReqDonateButton(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIQueueDonateSelectCardNode());
    }


    private void _onQuitGuild(params object[] _objs)
    {
        if (_m_wDonateReqGrid != null)
        {
            _m_wDonateReqGrid.clearAll();
        }
    }
    private void _onGuildMemberChged(params object[] objs)
    {
        if (_m_wDonateReqGrid != null && isShow)
        {
            _m_wDonateReqGrid.setDonateReqList();
        }
    }

    /// <summary>
    /// 添加任务：公会金币数改变
    /// </summary>
    public void regShowGuildCoinTask(long _donateOpId, int _addNum) {
        // Guild coin changes are forwarded to the guild info window, keyed by the donation
        // operation id.
        WCGGGUIWndGuildInfo.instance.addTaskShowTarValue(_donateOpId, _addNum);
    }
    /// <summary>
    /// 添加任务：玩家经验值改变
    /// </summary>
    public void regShowPlayerExpTask(long _donateOpId, int _addNum) {
        if (_m_wPlayerLevelWnd != null) {
            _m_wPlayerLevelWnd.addTaskShowTarValue(_donateOpId, _addNum);
        }
    }
    /// <summary>
    /// 添加公会资金改变的任务
    /// </summary>
    /// <param name="_donateOpId"></param>
    /// <param name="_guildCoin"></param>
    /// <param name="_goldParticleBurstPoint"></param>
    /// <param name="_targetRectTran"></param>
    public void addTaskGuildCoinValueChgTask(long _donateOpId, int _guildCoin, RectTransform _goldParticleBurstPoint, RectTransform _targetRectTran, ALStepCounter _stepCounter, Vector3 _flyTipPos) {
        WCGGGUIWndGuildDonateReqItemGoldParticle goldParticleWnd = popGoldParticleWnd();
        if (goldParticleWnd == null) {//无法弹出特效元件的时候，直接调用到任务完成
            if (_stepCounter != null) {
                _stepCounter.addDoneStepCount();
            }
            return;
        }
        // Tracked so _clearParticleWnd can reclaim it if the window is shown again before the
        // speed task ends.
        _m_goldParticleWndList.Add(goldParticleWnd);
        // Reparented under this window at its origin with unit scale, so a pooled item starts from
        // a known transform.
        goldParticleWnd.go.transform.SetParent(wnd.transform);
        goldParticleWnd.go.transform.localPosition = Vector3.zero;
        goldParticleWnd.go.transform.localScale = Vector3.one;
        // init returns the animation time, which is passed on below so the guild info speed task
        // matches the particle flight.
        int animTime = goldParticleWnd.init(_goldParticleBurstPoint, _targetRectTran, _guildCoin, _donateOpId);
        // Each particle that finishes flying calls regShowGuildCoinTask with the operation id and
        // an amount.
        goldParticleWnd.setSingleParticleFlyDone(regShowGuildCoinTask);
        _showDonateRewardGuildCoinFlyTip(_guildCoin, _flyTipPos);

        // The step counter advances as soon as the effect starts, the same as on the early-return
        // path above.
        if (_stepCounter != null) {
            _stepCounter.addDoneStepCount();
        }
        // The task gets twice the coin amount and the animation time. Its completion callback
        // returns this particle window to the pool.
        WCGGGUIWndGuildInfo.instance.addDonateDoneSpeedTask(_donateOpId, _guildCoin * 2, animTime, delegate {
            _removeGoldParticleWnd(goldParticleWnd);
        });
    }

    private void _removeGoldParticleWnd(WCGGGUIWndGuildDonateReqItemGoldParticle _goldParticleWnd) {
        // Remove returns false if _clearParticleWnd already reclaimed the window, which keeps it
        // from entering the cache twice.
        if (_m_goldParticleWndList.Remove(_goldParticleWnd)) {
            pushGoldParticleWnd(_goldParticleWnd);
        }
    }

    public void addTaskPlayerExpValueChgTask(long _donateOpId, int _exp, RectTransform _expParticleBurstPoint, RectTransform _targetRectTran, ALStepCounter _stepCounter, Vector3 _flyTipPos) {
        WCGGGUIWndGuildDonateReqItemExpParticle expParticleWnd = popExpParticleWnd();
        if (expParticleWnd == null) {//无法弹出特效元件的时候，直接调用到任务完成
            if (_stepCounter != null) {
                _stepCounter.addDoneStepCount();
            }
            return;
        }
        _m_expParticleWndList.Add(expParticleWnd);
        expParticleWnd.go.transform.SetParent(wnd.transform);
        expParticleWnd.go.transform.localPosition = Vector3.zero;
        expParticleWnd.go.transform.localScale = Vector3.one;
        expParticleWnd.setSingleParticleFlyDone(regShowPlayerExpTask);
        int animTime = expParticleWnd.init(_expParticleBurstPoint, _targetRectTran, _exp, _donateOpId);
        _showDonateRewardExpFlyTip(_exp, _flyTipPos);

        if (_stepCounter != null) {
            _stepCounter.addDoneStepCount();
        }

        // Without the level view no speed task is registered, so the exp particle window stays
        // listed until _clearParticleWnd reclaims it.
        if (_m_wPlayerLevelWnd != null) {
            _m_wPlayerLevelWnd.addDonateDoneSpeedTask(_donateOpId, _exp * 2, animTime, delegate {
                _removeExpParticleWnd(expParticleWnd);
            });
        }
    }
    private void _removeExpParticleWnd(WCGGGUIWndGuildDonateReqItemExpParticle _expParticleWnd) {
        if (_m_expParticleWndList.Remove(_expParticleWnd)) {
            pushExpParticleWnd(_expParticleWnd);
        }
    }

    private void _showDonateRewardExpFlyTip(int _exp, Vector3 _startPos) {
        WCGGGUIWndCommonNumTip tipWnd = popExpNumTip();
        if (tipWnd == null || tipWnd.wnd == null) {
            return;
        }
        tipWnd.go.transform.SetParent(wnd.transform);
        tipWnd.go.transform.localScale = Vector3.one;
        tipWnd.go.transform.localPosition = Vector3.zero;
        tipWnd.showWnd();
        // The world position becomes a screen point through the full canvas's camera before it is
        // handed to the tip.
        Vector2 startPos = RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, _startPos);

        tipWnd.setTip(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*prop_plus", _exp), "guild_donate_exp_fly_tip", startPos);
        float time = tipWnd.wnd.disableTime;
        // The tip goes back to its cache after its own disableTime, timed by a mono task.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate{
            if (tipWnd != null) {
                pushExpNumTip(tipWnd);
            }
        }), time);
    }

    private void _showDonateRewardGuildCoinFlyTip(int _guildCoin, Vector3 _startPos) {
        WCGGGUIWndCommonNumTip tipWnd = popGoldNumTip();
        if (tipWnd == null || tipWnd.wnd == null) {
            return;
        }
        tipWnd.go.transform.SetParent(wnd.transform);
        tipWnd.go.transform.localScale = Vector3.one;
        tipWnd.go.transform.localPosition = Vector3.zero;
        tipWnd.showWnd();
        Vector2 startPos = RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, _startPos);

        // Same flow as the exp tip, but it uses the gold tip cache and its own animation name.
        tipWnd.setTip(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*prop_plus", _guildCoin), "guild_donate_coin_fly_tip", startPos);
        float time = tipWnd.wnd.disableTime;
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate{
            if (tipWnd != null) {
                pushGoldNumTip(tipWnd);
            }
        }), time);
    }
}
