/*
 * Shows a card's first-unlock presentation with two windows that load in parallel: the unlock
 * window and its skill-info window. A step counter set to two gates setSceneInited, so the scene
 * is initialized only after both loads report done, and then both windows are shown. The two
 * EnterScene overloads fill the windows from either an item show entry or an actor id. Skill
 * details open in a third window that loads on demand.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneCardFirstUnlock : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardFirstUnlock>
{
    /// <summary>
    /// Counts finished window loads for the current entry. It is created in _onEnterScene and reset
    /// and cleared in _onQuitScene.
    /// </summary>
    private ALStepCounter _m_scStep;

    protected override void _onEnterScene()
    {
        _m_scStep = new ALStepCounter();
        // One step for each of the two loads below; adding a load without raising this count would
        // fire setSceneInited early.
        _m_scStep.chgTotalStepCount(2);
        _m_scStep.regAllDoneDelegate(setSceneInited);
        WCGGGUIWndCardFirstUnlock.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndCardFirstUnlockSkillInfo.instance.load(_m_scStep.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndCardFirstUnlock.instance.discard();
        WCGGGUIWndCardFirstUnlockSkillInfo.instance.discard();

        // Guards the case where quit runs while no counter exists.
        if (_m_scStep != null)
            _m_scStep.resetAll();
        _m_scStep = null;
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndCardFirstUnlock.instance.showWnd();
        WCGGGUIWndCardFirstUnlockSkillInfo.instance.showWnd();
    }

    public void EnterScene(WCGItemShowInfo _itemShowInfo, System.Action _onQuitDelegate = null)
    {
        enterScene();
        regEnterDelegate(() =>
        {
            WCGGGUIWndCardFirstUnlock.instance.refreshWnd(_itemShowInfo);

            // The unlock window is refreshed even for a null entry; only the skill-info lookup
            // needs the item.
            if (_itemShowInfo == null || _itemShowInfo.item == null)
                return;

            // The item's subId is the key for the card lookup.
            WCGCardInfo cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_itemShowInfo.item.subId);
            if (cardInfo == null)
                return;

            WCGGGUIWndCardFirstUnlockSkillInfo.instance.refreshCard(cardInfo);
        });

        regQuitDelegate(_onQuitDelegate);
    }

    public void EnterScene(long _actorId, System.Action _onQuitDelegate = null)
    {
        enterScene();
        regEnterDelegate(() =>
        {
            WCGGGUIWndCardFirstUnlock.instance.refreshWnd(_actorId);

            // The same actor id is also used as the key for the card lookup.
            WCGCardInfo cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_actorId);
            if (cardInfo == null)
                return;

            WCGGGUIWndCardFirstUnlockSkillInfo.instance.refreshCard(cardInfo);
        });

        regQuitDelegate(_onQuitDelegate);
    }

    public void showCardSkillDetail(long _cardId, int _cardLevel, LANRARIASkillRefObj _skillRef, Vector2 _showPos)
    {
        if (WCGGGUIWndCardFirstUnlockSkillDetail.instance.isLoaded)
        {
            // This detail window is outside the two counted loads, so it is checked and loaded on
            // demand here.
            WCGGGUIWndCardFirstUnlockSkillDetail.instance.showWnd(_cardId, _cardLevel, _skillRef, _showPos);
        }
        else
        {
            WCGGGUIWndCardFirstUnlockSkillDetail.instance.load(() =>
            {
                WCGGGUIWndCardFirstUnlockSkillDetail.instance.showWnd(_cardId, _cardLevel, _skillRef, _showPos);
            });
        }
    }

    public void hideCardSkillDetail()
    {
        WCGGGUIWndCardFirstUnlockSkillDetail.instance.hideWnd();
    }
}
