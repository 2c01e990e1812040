/*
 * Sub-window for a card's skins. SetData stores the card and passes it to the skin grid. While the
 * window is shown, player-parameter changes, new-unlock broadcasts and skin manager events all
 * refresh the grid and reapply the selection for the stored card. Skin manager events are applied
 * only when they concern this card's actor.
 */
using System;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndCardSkin : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCardSkin>
{
    /// <summary>
    /// Set in _onWndInitDone to the most recently initialised instance, and null before any
    /// instance has initialised.
    /// </summary>
    private static WCGGGUIWndCardSkin _m_instance = null;

    private WCGCardInfo _m_wCardInfo;
    private WCGGGUIWndCardSkinGrid _m_wSkinGrid;

    #region Single

    public WCGGGUIWndCardSkin(WCGGGUIMonoCardSkin _wnd) : base(_wnd)
    {
    }

    public static WCGGGUIWndCardSkin instance
    {
        get
        {
            return _m_instance;
        }
    }

    #endregion

    protected override void _onShowWnd()
    {
        // All three subscriptions are made on show and removed in _onHideWnd, so hidden windows
        // don't refresh.
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onBrodCastSkinStateChg);
        WinMsg.RegisterMsg(WinMsgType.CARD_NEW_UNLOCK_CHG, _onBrodCastSkinStateChg);
        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg += _onSkinStateChg;
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg -= _onSkinStateChg;
        WinMsg.UnregisterMsg(WinMsgType.CARD_NEW_UNLOCK_CHG, _onBrodCastSkinStateChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onBrodCastSkinStateChg);
    }

    protected override void _onReset()
    {
        if (null != _m_wSkinGrid)
        {
            _m_wSkinGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wSkinGrid)
        {
            _m_wSkinGrid.discard();
        }

        _m_wSkinGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        _m_instance = this;

        if (null != wnd.monoSkinGrid)
        {
            _m_wSkinGrid = new WCGGGUIWndCardSkinGrid(wnd.monoSkinGrid);
        }
    }

    public void setSelectSkin(WCGSkinRefObj _skinRef)
    {
        if (null == wnd || null == _skinRef)
        {
            return;
        }
    }

    public void onDisSelect()
    {
        
    }

    public void SetData(WCGCardInfo _cardInfo)
    {
        // Null input or a missing prefab keeps the previously stored card.
        if (null == wnd || null == _cardInfo)
        {
            return;
        }
        _m_wCardInfo = _cardInfo;

        if (null != _m_wSkinGrid)
        {
            _m_wSkinGrid.SetData(_m_wCardInfo);
        }
    }

    /// 监听皮肤状态的改变
    private void _onSkinStateChg(WCGCardSkinInfo _cardSkinInfo)
    {
        // Events for other actors are ignored, and so are events that arrive before SetData has
        // stored a card.
        if (null == _cardSkinInfo || null == _m_wCardInfo || _cardSkinInfo.actorID != _m_wCardInfo.actorRef.id)
        {
            return;
        }

        if (null != _m_wSkinGrid)
        {
            _m_wSkinGrid.RefreshContent();
            _m_wSkinGrid.setClick(_m_wCardInfo);
        }
    }

    private void _onBrodCastSkinStateChg()
    {
        if (null != _m_wSkinGrid)
        {
            _m_wSkinGrid.RefreshContent();
            _m_wSkinGrid.setClick(_m_wCardInfo);
        }
    }

    /// <summary>
    /// Message overload: the payload is ignored and the call goes to the parameterless refresh.
    /// </summary>
    private void _onBrodCastSkinStateChg(params object[] _objs)
    {
        _onBrodCastSkinStateChg();
    }
}
