/*
 * A lighter card info scene built from simple card and skill windows plus the shared skill detail
 * window. All three load behind a three-step counter that calls setSceneInited once each load
 * reports done. EnterScene shows and fills the windows at once if the scene is already entered,
 * and otherwise after initialization. Quitting discards the three loaded windows one by one. The
 * property detail window loads only when it is first shown.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneCardInfoSimple : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfoSimple>
{
    private ALStepCounter _m_scStep;

    protected override void _onEnterScene()
    {
        _m_scStep = new ALStepCounter();
        // One step for each of the three loads below.
        _m_scStep.chgTotalStepCount(3);
        _m_scStep.regAllDoneDelegate(setSceneInited);
        WCGGGUIWndCardInfoSimple.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndCardSkillDetail.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndCardInfoSkillSimple.instance.load(_m_scStep.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndCardInfoSimple.instance.discard();
        WCGGGUIWndCardInfoSkillSimple.instance.discard();
        WCGGGUIWndCardSkillDetail.instance.discard();
    }

    public void hideScene(System.Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
                _delegate();

            return;
        }

        WCGGGUIWndCardInfoSimple.instance.hideWnd();
        WCGGGUIWndCardInfoSkillSimple.instance.hideWnd();
        WCGGGUIWndCardSkillDetail.instance.hideWnd();

        if (_delegate != null)
            _delegate();
    }

    protected override void _onSceneInited()
    {
    }

    public void EnterScene(WCGCardInfo _cardInfo)
    {
        if (!isEntered)
        {
            enterScene();
            // Deferred because the three loads may still be pending when enterScene returns.
            regInitDelegate(() => { _showCardInfo(_cardInfo); });
        }
        else
        {
            _showCardInfo(_cardInfo);
        }
    }

    private void _showCardInfo(WCGCardInfo _cardInfo)
    {
        WCGGGUIWndCardInfoSimple.instance.showWnd();
        WCGGGUIWndCardInfoSkillSimple.instance.showWnd();
        // The simple card window takes its card through setCardInfo, while the skill window uses
        // refreshCard.
        WCGGGUIWndCardInfoSimple.instance.setCardInfo(_cardInfo);
        WCGGGUIWndCardInfoSkillSimple.instance.refreshCard(_cardInfo);
    }

    public void showCardSkillDetail(long _cardId, int _cardLevel, LANRARIASkillRefObj _skillRef, Vector2 _showPos)
    {
        // The skill detail window was loaded as a counted step, so no isLoaded check is needed
        // here.
        WCGGGUIWndCardSkillDetail.instance.showWnd(_cardId, _cardLevel, _skillRef, _showPos);
    }

    public void hideCardSkillDetail()
    {
        WCGGGUIWndCardSkillDetail.instance.hideWnd();
    }

    public void showCardPropertyDetail(WCGActorRefObj _actorRef, ActorPanelProperty _panelProperty)
    {
        // The property detail window is outside the counter, so it is loaded on first use with the
        // arguments captured.
        if (WCGGGUIWndCardPropertyDetail.instance.isLoaded)
        {
            WCGGGUIWndCardPropertyDetail.instance.showWnd(_actorRef, _panelProperty);
        }
        else
        {
            WCGGGUIWndCardPropertyDetail.instance.load(() =>
            {
                WCGGGUIWndCardPropertyDetail.instance.showWnd(_actorRef, _panelProperty);
            });
        }
    }
}
