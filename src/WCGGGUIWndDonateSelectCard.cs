/*
 * Lets the player choose one card from race tabs and send it as a guild donation request.
 * _onWndInitDone builds a tab window for each race tab view and a card grid for each grid entry.
 * Tab clicks go to _onClickRace, which loads that race's cards into every grid. Card clicks go to
 * _selectCard, which stores the card and shows the confirm button. Confirm checks the guild
 * manager's cooldown, sends the card id and rolls the UI back; the selected tab survives hiding,
 * while the selected card is cleared on each showing.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 捐赠选卡: the player picks one of his cards, race by race, to ask the guild to donate; confirm
/// sends the request and closes the picker.
/// </summary>
public class WCGGGUIWndDonateSelectCard : _AWCGGGUIBasicWnd<WCGGGUIMonoDonateSelectCard>
{
    /// <summary>
    /// Created eagerly; the getter recreates it only after the field has been set to null.
    /// </summary>
    private static WCGGGUIWndDonateSelectCard _g_instance = new WCGGGUIWndDonateSelectCard();
    public static WCGGGUIWndDonateSelectCard instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndDonateSelectCard();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Filled once in _onWndInitDone and cleared only by discard, so reset keeps the same tab and
    /// grid windows.
    /// </summary>
    private List<WCGGGUIWndCommonRaceTabItem> _m_lRaceTabList = new List<WCGGGUIWndCommonRaceTabItem>();
    private List<WCGGGUIWndCardAtlasGrid> _m_lCardGridList = new List<WCGGGUIWndCardAtlasGrid>();
    /// <summary>
    /// Kept across hide and show; reset and discard clear it.
    /// </summary>
    private WCGGGUIWndCommonRaceTabItem _m_wSelectRaceTab = null;
    private WCGCardInfo _m_ciSelectCard = null;

    protected WCGGGUIWndDonateSelectCard() : base(EALUIWndLayer.NORMAL) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoDonateSelectCard.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoDonateSelectCard.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        // Each showing starts with no card picked and the confirm button hidden.
        _selectCard(null);
        if (null == _m_wSelectRaceTab)
        {
            // With no tab picked yet, the first tab whose object is active gets picked; if none is
            // active, no tab is picked and the grids are not loaded.
            for (int i = 0; i < _m_lRaceTabList.Count; i++)
            {
                if (null != _m_lRaceTabList[i].go && _m_lRaceTabList[i].go.activeSelf)
                {
                    _onClickRace(_m_lRaceTabList[i]);
                    break;
                }
            }
        }
        else
        {
            // Reloads the grids of the kept race, refreshing its cards and unlock count.
            _showRace(_m_wSelectRaceTab);
        }
    }

    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        for (int i = 0; i < _m_lRaceTabList.Count; i++)
        {
            _m_lRaceTabList[i].resetWnd();
        }
        for (int i = 0; i < _m_lCardGridList.Count; i++)
        {
            _m_lCardGridList[i].resetWnd();
        }
        _m_wSelectRaceTab = null;
        _m_ciSelectCard = null;
    }

    protected override void _onDiscard()
    {
        for (int i = 0; i < _m_lRaceTabList.Count; i++)
        {
            _m_lRaceTabList[i].discard();
        }
        _m_lRaceTabList.Clear();
        for (int i = 0; i < _m_lCardGridList.Count; i++)
        {
            _m_lCardGridList[i].discard();
        }
        _m_lCardGridList.Clear();
        _m_wSelectRaceTab = null;
        _m_ciSelectCard = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        WCGGGUIMonoDonateSelectRaceCard raceCard = wnd.monoRaceCard;
        if (null != raceCard && null != raceCard.monoRaceTabList)
        {
            for (int i = 0; i < raceCard.monoRaceTabList.Count; i++)
            {
                if (null == raceCard.monoRaceTabList[i])
                {
                    continue;
                }
                WCGGGUIWndCommonRaceTabItem tab = new WCGGGUIWndCommonRaceTabItem(raceCard.monoRaceTabList[i]);
                tab.clickDelegate = _onClickRace;
                _m_lRaceTabList.Add(tab);
            }
        }
        if (null != raceCard && null != raceCard.raceCardGridList)
        {
            for (int i = 0; i < raceCard.raceCardGridList.Count; i++)
            {
                WCGGUIRaceCardData gridData = raceCard.raceCardGridList[i];
                if (null == gridData || null == gridData.monoCardGrid)
                {
                    continue;
                }
                // Each grid is built with the actor type and recommend condition of its own entry.
                WCGGGUIWndCardAtlasGrid grid = new WCGGGUIWndCardAtlasGrid(gridData.monoCardGrid, gridData.actorType, gridData.recommend_condition);
                // A card click in any grid only records the card; nothing is sent until confirm.
                grid.clickActorDelegate = _selectCard;
                _m_lCardGridList.Add(grid);
            }
        }
        ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturn);
        ALUGUICommon.combineBtnClick(wnd.btnLockRaceTip, _onClickLockRaceTip);
        if (null != raceCard)
        {
            ALUGUICommon.combineBtnClick(raceCard.btnConfirmDonate, _onClickConfirm);
        }
    }

    private void _onClickRace(WCGGGUIWndCommonRaceTabItem _tab)
    {
        if (null == _tab)
        {
            return;
        }
        // The previous tab is turned off only when it differs, so clicking the current tab keeps
        // it selected and still reloads its grids.
        if (null != _m_wSelectRaceTab && _m_wSelectRaceTab != _tab)
        {
            _m_wSelectRaceTab.setSelected(false);
        }
        _m_wSelectRaceTab = _tab;
        _m_wSelectRaceTab.setSelected(true);
        // Changing race drops the card picked in the previous race.
        _selectCard(null);
        _showRace(_tab);
    }

    /// <summary>
    /// The race's cards in its grids, and how many of them are unlocked.
    /// </summary>
    private void _showRace(WCGGGUIWndCommonRaceTabItem _tab)
    {
        for (int i = 0; i < _m_lCardGridList.Count; i++)
        {
            _m_lCardGridList[i].showWnd();
            _m_lCardGridList[i].setItemsList(_tab.RaceID);
        }

        WCGRaceCardInfo raceInfo = WCGSingleton<WCGCardInfoMgr>.instance.getRaceCard(_tab.RaceID);
        // The text key gets the unlocked and total card counts, 0 and 0 when the card manager has
        // no entry for the race.
        ALUGUICommon.setLabelTxt(wnd.monoRaceCard.txtUnlockCardNum, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_card_num",
            null == raceInfo ? 0 : raceInfo.unlockCardCount, null == raceInfo ? 0 : raceInfo.cardListCount));
    }

    private void _selectCard(WCGCardInfo _cardInfo)
    {
        // Stored before the view check, so confirm can use the stored card even when the view is
        // missing.
        _m_ciSelectCard = _cardInfo;
        if (null == wnd || null == wnd.monoRaceCard)
        {
            return;
        }
        ALUGUICommon.setGameObjEnable(wnd.monoRaceCard.selectCardShow, null != _cardInfo);
        ALUGUICommon.setGameObjEnable(wnd.monoRaceCard.unSelectCardShow, null == _cardInfo);
        // Confirm is visible only while a card is picked, and _onClickConfirm checks for a null
        // card again.
        ALUGUICommon.setGameObjEnable(wnd.monoRaceCard.btnConfirmDonate, null != _cardInfo);
    }

    private void _onClickConfirm(GameObject _go)
    {
        if (null == _m_ciSelectCard)
        {
            return;
        }
        // While the guild manager refuses a new request, a tip is shown and the picker stays open
        // with the card still picked.
        if (!WCGSingleton<WCGGuildMgr>.instance.isCanSendDonateReq())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_donate_req_cd"));
            return;
        }
        WCGSingleton<WCGGuildMgr>.instance.reqSendGuildDonate(_m_ciSelectCard.cardId);
        // After sending, the picker closes through the UI queue, as the return button does.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickLockRaceTip(GameObject _go)
    {
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*race_locked"));
    }

    private void _onClickReturn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
