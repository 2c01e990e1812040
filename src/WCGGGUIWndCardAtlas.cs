/*
 * Singleton card atlas window on the normal layer that owns two sub-windows, a race card view and
 * a team config button grid. Both are built from the window's mono parts once init is done and
 * stay hidden until the window is shown. Card messages become card info lookups that are forwarded
 * to the race card view, and most of them also refresh its race tab red tip. State-change and
 * new-unlock messages stay registered from init until discard, while chip-change and unlock
 * messages are registered only while the window is shown. Buttons roll the UI queue back, show a
 * coming-soon tip, or push a team editor node.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCardAtlas : _AWCGGGUIBasicWnd<WCGGGUIMonoCardAtlas>
{
    private static WCGGGUIWndCardAtlas _g_instance = new WCGGGUIWndCardAtlas();

    private WCGGGUIWndTeamConfigGrid _m_wTeamConfigGrid;
    private WCGGGUIWndRaceCard       _m_wRaceCard;

    protected WCGGGUIWndCardAtlas() : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    /// <summary>
    /// The instance is created eagerly; the getter builds a new one only if the field has become
    /// null.
    /// </summary>
    public static WCGGGUIWndCardAtlas instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCardAtlas();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCardAtlas.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCardAtlas.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipNumChg);
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_UNLOCK,   _onCardLock);

        if (null != _m_wRaceCard)
        {
            _m_wRaceCard.showWnd();
            _m_wRaceCard.refreshWnd();
        }

        if (null != _m_wTeamConfigGrid)
        {
            _m_wTeamConfigGrid.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipNumChg);
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_UNLOCK, _onCardLock);

        // On hide, the new-unlock marks of the selected race's cards are reset; nothing happens
        // when no race is selected.
        if (null != _m_wRaceCard && null != _m_wRaceCard.selectRace)
        {
            _m_wRaceCard.selectRace.raceCard.resetNewCardUnlock();
        }
    }

    /// <summary>
    /// Reset keeps both sub-windows and only resets them, while discard below drops them.
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_wRaceCard)
        {
            _m_wRaceCard.resetWnd();
        }

        if (null != _m_wTeamConfigGrid)
        {
            _m_wTeamConfigGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wRaceCard)
        {
            _m_wRaceCard.discard();
        }
        _m_wRaceCard = null;

        if (null != _m_wTeamConfigGrid)
        {
            _m_wTeamConfigGrid.discard();
        }
        _m_wTeamConfigGrid = null;

        // These two were registered in _onWndInitDone, not on show, so they are removed only here.
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, _onCardStateChg);
        WinMsg.UnregisterMsg(WinMsgType.CARD_NEW_UNLOCK_CHG, _onCardNewUnlockChange);
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Each sub-window is hidden right after creation; _onShowWnd shows it, and the race card
        // view is also refreshed on every show.
        if (null != wnd.monoRaceCard)
        {
            _m_wRaceCard = new WCGGGUIWndRaceCard(wnd.monoRaceCard);
            _m_wRaceCard.hideWnd();
        }

        if (null != wnd.teamConfigBtnGrid)
        {
            _m_wTeamConfigGrid = new WCGGGUIWndTeamConfigGrid(wnd.teamConfigBtnGrid);
            _m_wTeamConfigGrid.hideWnd();
        }

        ALUGUICommon.combineBtnClick(wnd.btnReturn,       _onClickReturnBtn);
        ALUGUICommon.combineBtnClick(wnd.btnLockRaceTip,  _onClickLockRaceTipBtn);

        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, _onCardStateChg);
        WinMsg.RegisterMsg(WinMsgType.CARD_NEW_UNLOCK_CHG,     _onCardNewUnlockChange);
    }

    /// <summary>
    /// Asks the race card view for the screen rect of the actor's card; without that view, or when
    /// it finds no card, this returns false with an empty rect.
    /// </summary>
    public bool getUIRectWithActorID(long _cardId, out Rect _rect)
    {
        if (null != _m_wRaceCard)
        {
            if (_m_wRaceCard.getUIRectWithActorID(_cardId, out _rect))
            {
                return true;
            }
        }
        _rect = new Rect();
        return false;
    }

    /// <summary>
    /// Looks the card up in the card info manager and pushes its actor ref, level and new-unlock
    /// flag to the race card view; an unknown id is ignored.
    /// </summary>
    private void _onCardUpdate(long _cardId)
    {
        WCGCardInfo tmpCIRef = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_cardId);
        if (null == tmpCIRef)
        {
            return;
        }

        if (null != _m_wRaceCard)
        {
            _m_wRaceCard.onCardUpdate(tmpCIRef.actorRef, tmpCIRef.actorLevel, tmpCIRef.isNewCardUnlock);
        }
    }

    private void _onCardNewUnlockTagChange(long _cardId)
    {
        if (null != _m_wRaceCard)
        {
            _m_wRaceCard.onCardNewUnlockTagChange(_cardId);
        }
    }

    private void _onClickReturnBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueMainReuseNode));
    }

    private void _onClickLockRaceTipBtn(GameObject _go)
    {
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Coming_soon"));
    }

    /// <summary>
    /// Pushes a team editor node for the given config id onto the UI queue and hands it the race
    /// card view.
    /// </summary>
    public void onTeamConfigBtnClick(long _TeamConfigID)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueTeamEditorNode(_TeamConfigID, _m_wRaceCard));
    }

    /// <summary>
    /// Payload is a WCGCardInfo at index 0; a null entry is ignored.
    /// </summary>
    private void _onCardStateChg(params object[] objs)
    {
        WCGCardInfo info = (WCGCardInfo) objs[0];
        if (null == info)
        {
            return;
        }

        _onCardUpdate(info.cardId);
    }

    /// <summary>
    /// Payload is the card id as a boxed long at index 0; the unbox throws if any other type is
    /// sent.
    /// </summary>
    private void _onCardNewUnlockChange(params object[] objs)
    {
        _onCardUpdate((long)objs[0]);
        if (null != _m_wRaceCard)
        {
            _m_wRaceCard.refreshRaceTabRedTip();
        }
    }

    /// <summary>
    /// The chip-change payload carries the card id as a boxed long at index 2, unlike the other
    /// messages, which use index 0.
    /// </summary>
    private void _onCardChipNumChg(params object[] _objs)
    {
        _onCardUpdate((long)_objs[2]);

        if (null != _m_wRaceCard)
        {
            _m_wRaceCard.refreshRaceTabRedTip();
        }
    }

    private void _onCardLock(params object[] _objs)
    {
        _onCardUpdate((long)_objs[0]);

        if (null != _m_wRaceCard)
        {
            _m_wRaceCard.refreshRaceTabRedTip();
        }
    }

    /// <summary>
    /// Builds the team config buttons from the race's unlocked card count; this does nothing before
    /// init has created the grid.
    /// </summary>
    public void setTeamConfigBtnGrid(int _raceUnlockedCardNum)
    {
        if (null != _m_wTeamConfigGrid)
        {
            _m_wTeamConfigGrid.initAllItem(_raceUnlockedCardNum);
        }
    }
}
