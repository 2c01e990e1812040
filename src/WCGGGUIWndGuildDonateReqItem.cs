/*
 * Drives one entry of the guild donation request grid: it holds one request record and shows it in
 * one of two content sub-windows, one for the local player's own request and one for other
 * players' requests, with the other hidden. Player-icon and donate clicks from the content
 * sub-windows are passed on to the public callbacks, and each donate click bumps a counter used to
 * build per-donation operation ids. onRetDoGuildDonate queues experience and guild-coin fly tasks
 * on the donate window under those ids. The two particle classes carry such an id and report it
 * back when a particle's flight finishes.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using GarvaFen;


public class WCGGGUIWndGuildDonateReqItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoGuildDonateReqItem>
{
    public WCGGGUIWndGuildDonateReqItem(WCGGGUIMonoGuildDonateReqItem _wnd) : base(_wnd) { }

    /// <summary>
    /// Request currently shown; null until setDonateReqInfo receives a record, and while null the
    /// id getters below return 0.
    /// </summary>
    WCGGuildDonateReqInfo _m_gdriDonateReqInfo;

    public long donateReqId
    {
        get { return (null == _m_gdriDonateReqInfo) ? 0 : _m_gdriDonateReqInfo.reqId; }
    }

    public long uId
    {
        get { return (null == _m_gdriDonateReqInfo) ? 0 : _m_gdriDonateReqInfo.reqPlayer.uId; }
    }

    public long cardId
    {
        get { return (null == _m_gdriDonateReqInfo) ? 0 : _m_gdriDonateReqInfo.reqCardId; }
    }

    /// <summary>
    /// Shown for the local player's own request; only its player-icon click is subscribed, not its
    /// donate click.
    /// </summary>
    WCGGGUIWndGuildDonateReqContent _m_wSelfDonateReq; // self donate req

    /// <summary>
    /// Shown for other players' requests; both player-icon and donate clicks are subscribed.
    /// </summary>
    WCGGGUIWndGuildDonateReqContent _m_wOtherDonateReq;// other donate req

    /// <summary>
    /// External listeners; _onWndInitDone and _onDiscard set them to null, so they must be attached
    /// after init.
    /// </summary>
    public System.Action<long> onClickPlayerIcon;

    public System.Action<long> onClickDonate;

    /// <summary>
    /// Count of donate clicks, added into the op id so repeated donations to the same request get
    /// distinct ids; it starts at 1, but _onWndInitDone sets it to 0.
    /// </summary>
    long _m_iDoDonateSerializeId = 1;

    protected override void _onShowWnd() { }

    protected override void _onHideWnd() { }

    /// <summary>
    /// Resets both content sub-windows but keeps them, the request record and the callbacks.
    /// </summary>
    protected override void _onReset()
    {
        if(null != _m_wSelfDonateReq)
        {
            _m_wSelfDonateReq.resetWnd();
        }
        if(null != _m_wOtherDonateReq)
        {
            _m_wOtherDonateReq.resetWnd();
        }
    }

    /// <summary>
    /// Discards both sub-windows and clears the callbacks and the counter; the request record
    /// stays.
    /// </summary>
    protected override void _onDiscard()
    {
        if(null != _m_wSelfDonateReq)
        {
            _m_wSelfDonateReq.discard();
        }
        _m_wSelfDonateReq = null;

        if(null != _m_wOtherDonateReq)
        {
            _m_wOtherDonateReq.discard();
        }
        _m_wOtherDonateReq = null;

        _m_iDoDonateSerializeId = 0;

        onClickPlayerIcon = null;
        onClickDonate = null;
    }

    /// <summary>
    /// Builds a content wrapper for each mono that exists and subscribes to its clicks; a missing
    /// mono leaves its field null, and the other methods check for that.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd) return;

        if (null != wnd.monoSelfDonateReq)
        {
            _m_wSelfDonateReq = new WCGGGUIWndGuildDonateReqContent(wnd.monoSelfDonateReq);
            _m_wSelfDonateReq.onClickPlayerIcon += _onClickPlayerIcon;
        }

        if(null != wnd.monoOtherDonateReq)
        {
            _m_wOtherDonateReq = new WCGGGUIWndGuildDonateReqContent(wnd.monoOtherDonateReq);
            _m_wOtherDonateReq.onClickPlayerIcon += _onClickPlayerIcon;
            _m_wOtherDonateReq.onClickDonate += _onClickDonateButton;
        }

        onClickPlayerIcon = null;
        onClickDonate = null;

        _m_iDoDonateSerializeId = 0;
    }

    /// <summary>
    /// Stores the record even when it is null; a null record returns before visibility changes, so
    /// whichever content was shown stays shown. Otherwise the record's isPlayerSelf flag picks
    /// which content to show and fill.
    /// </summary>
    public void setDonateReqInfo(WCGGuildDonateReqInfo _donateReqInfo)
    {
        _m_gdriDonateReqInfo = _donateReqInfo;
        if (null == _donateReqInfo) return;
        if (_donateReqInfo.isPlayerSelf)
        {
            if (null != _m_wSelfDonateReq)
            {
                _m_wSelfDonateReq.showWnd();
                _m_wSelfDonateReq.setDonateReqInfo(_donateReqInfo);
            }

            if (null != _m_wOtherDonateReq)
            {
                _m_wOtherDonateReq.hideWnd();
            }
        }
        else
        {
            if (null != _m_wSelfDonateReq)
            {
                _m_wSelfDonateReq.hideWnd();
            }

            if (null != _m_wOtherDonateReq)
            {
                _m_wOtherDonateReq.showWnd();
                _m_wOtherDonateReq.setDonateReqInfo(_donateReqInfo);
            }
        }
    }

    /// <summary>
    /// Unlike setDonateReqInfo, this picks self or other by asking WCGPlayerMgr about the
    /// requester's uId instead of reading the record's flag. It then toggles visibility and returns
    /// the visible content, which is null if that mono was absent.
    /// </summary>
    public WCGGGUIWndGuildDonateReqContent getDonateReq()
    {
        if (null == _m_gdriDonateReqInfo) return null;
        if(WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_m_gdriDonateReqInfo.reqPlayer.uId))
        {
            if (null != _m_wOtherDonateReq)
            {
                _m_wOtherDonateReq.hideWnd();
            }

            if (null != _m_wSelfDonateReq)
            {
                _m_wSelfDonateReq.showWnd();
            }

            return _m_wSelfDonateReq;
        }

        if (null != _m_wSelfDonateReq)
        {
            _m_wSelfDonateReq.hideWnd();
        }

        if (null != _m_wOtherDonateReq)
        {
            _m_wOtherDonateReq.showWnd();
        }

        return _m_wOtherDonateReq;
    }

    // Callback Functions
    void _onClickPlayerIcon(long _uId)
    {
        if (null != onClickPlayerIcon)
        {
            onClickPlayerIcon(_uId);
        }
    }

    void _onClickDonateButton(long _reqId)
    {
        // Counted before the listener runs, so any op id built from here on already includes this
        // click.
        ++_m_iDoDonateSerializeId;

        if (null != onClickDonate)
        {
            onClickDonate(_reqId);
        }
    }

    /// <summary>
    /// Plays the hide animation and runs _doAction once it should be over: after hide_anim_time, or
    /// after 0.5 s when that value is zero or negative. Without an animator the action runs at
    /// once; without a wnd it never runs.
    /// </summary>
    public void playTaskItemHide(System.Action _doAction)
    {
        if (null == wnd) return;
        if (null == wnd.anim)
        {
            if (null != _doAction)
            {
                _doAction();
            }
            return;
        }
        wnd.anim.Play("donate_req_hide");
        if (null != _doAction)
        {
            ALMonoTaskMgr.instance.addMonoTask(
                ALCommonActionMonoTask.createCommonActionTask(_doAction),
                (wnd.hide_anim_time > 0f) ? wnd.hide_anim_time : .5f
            );
        }
    }

    public void playTaskItemShow()
    {
        if (null == wnd.anim) return;
        wnd.anim.Play("donate_req_show");
    }

    /// <summary>
    /// Comparison for sorting items by request time, earliest first; both items must already hold a
    /// request record.
    /// </summary>
    public static int CompareTo(WCGGGUIWndGuildDonateReqItem _src, WCGGGUIWndGuildDonateReqItem _other)
    {
        int _ret = _src._m_gdriDonateReqInfo.reqTime.CompareTo(_other._m_gdriDonateReqInfo.reqTime);

        return _ret;
    }

    /// <summary>
    /// Packs the request id and the click count into one id; for example, reqId 42 after 3 donate
    /// clicks gives 42*100000 + 3 = 4200003.
    /// </summary>
    long _generateOpId(long _reqId)
    {
        return _reqId*100000 + _m_iDoDonateSerializeId;
    }

    /// <summary>
    /// A zero or negative amount still marks one step done on the counter, so the shared count can
    /// complete without a fly task; otherwise the counter is handed to the queued task.
    /// </summary>
    void _startPlayerExpParticleShow(long _reqId, int _exp, RectTransform _targetRectTran, ALStepCounter _stepCounter)
    {
        if(0 >= _exp)
        {
            // stepCounter
            if (null != _stepCounter)
            {
                _stepCounter.addDoneStepCount();
            }
            return;
        }
        // Sent only on the experience path, and only when there is experience to show.
        WinMsg.SendMsg(WinMsgType.ON_RET_GUILD_DO_DONATE);

        long _opId = _generateOpId(_reqId);
        // The fly task starts from the tip object's position, or from the world origin when the
        // tip is missing.
        Vector3 _iconPos = (null != wnd.expFlyTip) ? wnd.expFlyTip.transform.position : Vector3.zero;
        WCGGGUIWndGuildDonate.instance.addTaskPlayerExpValueChgTask(
            _opId,
            _exp,
            wnd.donateDoneExpBurstPoint,
            _targetRectTran,
            _stepCounter,
            _iconPos
        );
    }

    void _startGuildCoinParticleShow(long _reqId, int _guildCoin, RectTransform _targetRectTran, ALStepCounter _stepCounter)
    {
        if (0 >= _guildCoin)
        {
            // stepCounter
            if (null != _stepCounter)
            {
                _stepCounter.addDoneStepCount();
            }
            return;
        }

        long _opId = _generateOpId(_reqId);
        Vector3 _iconPos = (null != wnd.coinFlyTip) ? wnd.coinFlyTip.transform.position : Vector3.zero;
        WCGGGUIWndGuildDonate.instance.addTaskGuildCoinValueChgTask(
            _opId,
            _guildCoin,
            wnd.donateDoneGoldBurstPoint,
            _targetRectTran,
            _stepCounter,
            _iconPos
        );
    }

    /// <summary>
    /// Does nothing without a record. Otherwise each of the two calls either counts a step done at
    /// once or hands the counter to its task, so the same counter gets two contributions per
    /// donation.
    /// </summary>
    public void onRetDoGuildDonate(RectTransform _targetRectTranExp,RectTransform _targetRectTranGuildCoin, ALStepCounter _stepCounter)
    {
        if(null == _m_gdriDonateReqInfo) // no exist
        {
            return;
        }

        // play animation
        _startPlayerExpParticleShow(_m_gdriDonateReqInfo.reqId, _m_gdriDonateReqInfo.getDonateRewardItemCount(EWCGCurrency.P_EXP), _targetRectTranExp, _stepCounter);

        _startGuildCoinParticleShow(_m_gdriDonateReqInfo.reqId, _m_gdriDonateReqInfo.getDonateRewardItemCount(EWCGCurrency.GUILD_COIN), _targetRectTranGuildCoin, _stepCounter);
    }
}

/// <summary>
/// Experience particle that keeps the donation op id it belongs to; when its flight ends, it calls
/// the registered delegate with that id and the mono's initScale.
/// </summary>
public class WCGGGUIWndGuildDonateReqItemExpParticle : WCGGGUIWndBaseParticle
{
    public WCGGGUIWndGuildDonateReqItemExpParticle(WCGGGUIMonoBaseParticle _wnd, WCGParticleCache _cache, Transform _paticleParent) : base(_wnd, _cache, _paticleParent)
    {
        _m_OnSingleParticleFlyDone = null;
    }

    long _m_lDonateOpId;

    public long donateOpId
    {
        get { return _m_lDonateOpId; }
    }

    System.Action<long, int> _m_OnSingleParticleFlyDone;

    /// <summary>
    /// The delegate is dropped before the base reset, so after a reset the particle no longer
    /// reports to the old delegate.
    /// </summary>
    protected override void _onReset()
    {
        _m_OnSingleParticleFlyDone = null;
        base._onReset();
    }

    protected override void _onDiscard()
    {
        _m_OnSingleParticleFlyDone = null;
        base._onDiscard();
    }

    public void setSingleParticleFlyDone(System.Action<long, int> _delegate)
    {
        _m_OnSingleParticleFlyDone = _delegate;
    }

    /// <summary>
    /// Stores the op id before the base init and returns whatever the base init returns.
    /// </summary>
    public int init( RectTransform _srcRectTrans, RectTransform _targetRectTrans,int _num, long _opId)
    {
        _m_lDonateOpId = _opId;
        return init(_num, _srcRectTrans, _targetRectTrans);
    }

    public override void burstDone()
    {
    }

    public override void flyDone()
    {
        if (null != _m_OnSingleParticleFlyDone)
        {
            _m_OnSingleParticleFlyDone(_m_lDonateOpId, wnd.initScale);
        }
    }
}

/// <summary>
/// Works like the experience particle, but for guild-coin particles.
/// </summary>
public class WCGGGUIWndGuildDonateReqItemGoldParticle : WCGGGUIWndBaseParticle
{
    public WCGGGUIWndGuildDonateReqItemGoldParticle(WCGGGUIMonoBaseParticle _wnd, WCGParticleCache _cache, Transform _paticleParent) : base(_wnd, _cache, _paticleParent)
    {
        _m_OnSingleParticleFlyDone = null;
    }

    long _m_lDonateOpId;

    public long donateOpId
    {
        get { return _m_lDonateOpId; }
    }

    /// <summary>
    /// The argument is stored as the op id that flyDone reports.
    /// </summary>
    public int init(RectTransform _srcRectTrans, RectTransform _targetRectTrans, int _num, long _donateReqId)
    {
        _m_lDonateOpId = _donateReqId;
        return init(_num, _srcRectTrans, _targetRectTrans);
    }

    System.Action<long, int> _m_OnSingleParticleFlyDone;

    protected override void _onReset()
    {
        _m_OnSingleParticleFlyDone = null;
        base._onReset();
    }

    protected override void _onDiscard()
    {
        _m_OnSingleParticleFlyDone = null;
        base._onDiscard();
    }

    public void setSingleParticleFlyDone(System.Action<long,int> _delegate)
    {
        _m_OnSingleParticleFlyDone = _delegate;
    }

    public override void burstDone()
    {
    }

    public override void flyDone()
    {
        if(null != _m_OnSingleParticleFlyDone)
        {
            _m_OnSingleParticleFlyDone(_m_lDonateOpId, wnd.initScale);
        }
    }
}
