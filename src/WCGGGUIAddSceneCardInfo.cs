/*
 * Hosts the full card information view. The card window, skill list window and skill detail window
 * load together behind a three-step counter that calls setSceneInited once all three are done.
 * EnterScene fills the windows at once if the scene is already entered, and otherwise after
 * initialization. The property and SP detail windows are not counted; each loads the first time it
 * is shown. Quitting discards everything held by the card info window manager and resets the
 * counter.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneCardInfo : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>
{
    private ALStepCounter _m_scStep;

    protected override void _onEnterScene()
    {
        _m_scStep = new ALStepCounter();
        // The three steps match the three loads below; the property and SP detail windows are not
        // among them.
        _m_scStep.chgTotalStepCount(3);
        _m_scStep.regAllDoneDelegate(setSceneInited);
        WCGGGUIWndCardInfo.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndCardSkillDetail.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndCardInfoSkill.instance.load(_m_scStep.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGGGUICardInfoWndMgr.instance.discardAllObj();

        if (_m_scStep != null)
            _m_scStep.resetAll();
        _m_scStep = null;
    }

    public void hideScene(System.Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
                _delegate();

            return;
        }

        // This hides all five windows, including the two detail windows that load only on demand.
        WCGGGUIWndCardInfo.instance.hideWnd();
        WCGGGUIWndCardInfoSkill.instance.hideWnd();
        WCGGGUIWndCardSkillDetail.instance.hideWnd();
        WCGGGUIWndCardPropertyDetail.instance.hideWnd();
        WCGGGUIWndCardSPDetail.instance.hideWnd();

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
            // The display is deferred so the windows have finished loading before they are filled;
            // the closure keeps the card.
            regInitDelegate(() => { _showCardInfo(_cardInfo); });
        }
        else
        {
            _showCardInfo(_cardInfo);
        }
    }

    private void _showCardInfo(WCGCardInfo _cardInfo)
    {
        // Both windows are shown first, then each is refreshed with the same card.
        WCGGGUIWndCardInfo.instance.showWnd();
        WCGGGUIWndCardInfoSkill.instance.showWnd();
        WCGGGUIWndCardInfoSkill.instance.refreshCard(_cardInfo);
        WCGGGUIWndCardInfo.instance.refreshCard(_cardInfo);
    }

    public void showCardSkillDetail(long _cardId, int _cardLevel, LANRARIASkillRefObj _skillRef, Vector2 _showPos)
    {
        // The skill detail window is one of the three counted loads, so unlike the property and SP
        // windows it is shown without an isLoaded check.
        WCGGGUIWndCardSkillDetail.instance.showWnd(_cardId, _cardLevel, _skillRef, _showPos);
    }

    public void hideCardSkillDetail()
    {
        WCGGGUIWndCardSkillDetail.instance.hideWnd();
    }

    public void showCardPropertyDetail(WCGActorRefObj _actorRef, ActorPanelProperty _panelProperty)
    {
        // The window loads on first use, and the closure keeps this call's actor and panel
        // arguments for the deferred show.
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

    public void hideCardPropertyDetail()
    {
        WCGGGUIWndCardPropertyDetail.instance.hideWnd();
    }

    public void showCardSPDetail(WCGActorRefObj _actorRef, ActorPanelProperty _panelProperty)
    {
        // Same on-demand pattern as the property detail window, applied to the SP detail window.
        if (WCGGGUIWndCardSPDetail.instance.isLoaded)
        {
            WCGGGUIWndCardSPDetail.instance.showWnd(_actorRef, _panelProperty);
        }
        else
        {
            WCGGGUIWndCardSPDetail.instance.load(() =>
            {
                WCGGGUIWndCardSPDetail.instance.showWnd(_actorRef, _panelProperty);
            });
        }
    }

    public void hideCardSPDetail()
    {
        WCGGGUIWndCardSPDetail.instance.hideWnd();
    }
}
