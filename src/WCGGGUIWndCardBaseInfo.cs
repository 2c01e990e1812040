/*
 * Shows a card's base details: an actor portrait in either a normal or a hero frame, several text
 * labels and a property grid. When the window finishes initialising, it wraps whichever child
 * monos exist and subscribes to skin state changes; discard unsubscribes and drops the children.
 * setCardBaseInfo stores the card, chooses the visible frame and fills everything in. The skin
 * handler later reuses that stored card to refresh the portrait. Show, reset and discard are
 * forwarded to each child that was created.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCardBaseInfo : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCardBaseInfo>
{
    /// <summary>
    /// Portrait for non-hero cards; stays null when the mono has no matching child.
    /// </summary>
    private WCGGGUIWndCommonActorGridItem _m_wCommonActor;
    private WCGGGUIWndCommonActorGridItem _m_wCommonHero;

    private WCGGGUIWndCardPropertyGrid _m_wPropertySubWnd;
    private WCGSkinRefObj _m_skinRef;

    /// <summary>
    /// Card last passed to setCardBaseInfo; read again by the skin change handler.
    /// </summary>
    private WCGCardInfo _m_ciCardInfo;

    public WCGGGUIWndCardBaseInfo(WCGGGUIMonoCardBaseInfo _wnd)
        : base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
        if (_m_wCommonActor != null)
        {
            _m_wCommonActor.showWnd();
        }

        if (_m_wCommonHero != null)
        {
            _m_wCommonHero.showWnd();
        }

        if (_m_wPropertySubWnd != null)
        {
            _m_wPropertySubWnd.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        if (_m_wCommonActor != null)
        {
            _m_wCommonActor.resetWnd();
        }
        
        if (_m_wCommonHero != null)
        {
            _m_wCommonHero.resetWnd();
        }
        
        if (_m_wPropertySubWnd != null)
        {
            _m_wPropertySubWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wCommonActor != null)
        {
            _m_wCommonActor.discard();
        }

        _m_wCommonActor = null;

        if (_m_wCommonHero != null)
        {
            _m_wCommonHero.discard();
        }
        
        _m_wCommonHero = null;

        if (_m_wPropertySubWnd != null)
        {
            _m_wPropertySubWnd.discard();
        }
        _m_wPropertySubWnd = null;

        // Pairs with the subscription in _onWndInitDone, so the skin manager stops calling back
        // into this window once it is discarded.
        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg -= _skinStateChg;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd) return;

        if (null != wnd.monoCommonActor)
        {
            _m_wCommonActor = new WCGGGUIWndCommonActorGridItem(wnd.monoCommonActor);
        }

        if (null != wnd.monoCommonHero)
        {
            _m_wCommonHero = new WCGGGUIWndCommonActorGridItem(wnd.monoCommonHero);
        }

        if (null != wnd.monoPropertyGrid)
        {
            _m_wPropertySubWnd = new WCGGGUIWndCardPropertyGrid(wnd.monoPropertyGrid);
        }

        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg += _skinStateChg;
    }

    private void _skinStateChg(WCGCardSkinInfo _cardSkinInfo)
    {
        // Does nothing until a card with an actor reference has been set.
        if (null == _m_ciCardInfo || null == _m_ciCardInfo.actorRef) return;
        // The frame to refresh is chosen from the actor type, not from the _useHeroFrame flag
        // given to setCardBaseInfo; types other than HERO and NORMAL refresh nothing.
        if (_m_ciCardInfo.actorRef.actor_type == EWCGActorType.HERO)
        {
            if (null != _m_wCommonHero)
            {
                // The skin is looked up again by card id, so the portrait picks up the newly
                // applied skin.
                _m_wCommonHero.setActorRef(_m_ciCardInfo, WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_m_ciCardInfo.cardId), false);
            }
        }
        else if (_m_ciCardInfo.actorRef.actor_type == EWCGActorType.NORMAL)
        {
            if (null != _m_wCommonActor)
            {
                _m_wCommonActor.setActorRef(_m_ciCardInfo, WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_m_ciCardInfo.cardId), false);
            }
        }
    }

    public void setCardBaseInfo(WCGCardInfo _cardInfo, bool _useHeroFrame, List<EWCGPropertyType> _needShowProList = null)
    {
        _m_ciCardInfo = _cardInfo;
        // The card is stored before the null check, so a null card clears the stored one and turns
        // the skin handler into a no-op.
        if (null == _m_ciCardInfo) return;
        // Both frames stay in the hierarchy; the unused one is hidden by scaling it to 0, and the
        // used one is restored to scale 1.
        if (_useHeroFrame)
        {
            if (null != _m_wCommonHero)
            {
                ALUGUICommon.setUIObjScale(_m_wCommonHero.rectTransform, 1);
                _m_wCommonHero.setActorRef(_cardInfo, WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_cardInfo.cardId), false);
            }

            if (null != _m_wCommonActor)
            {
                ALUGUICommon.setUIObjScale(_m_wCommonActor.rectTransform, 0);
            }
        }
        else
        {
            if (null != _m_wCommonActor)
            {
                ALUGUICommon.setUIObjScale(_m_wCommonActor.rectTransform, 1);
                _m_wCommonActor.setActorRef(_cardInfo, WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_cardInfo.cardId), false);
            }

            if (null != _m_wCommonHero)
            {
                ALUGUICommon.setUIObjScale(_m_wCommonHero.rectTransform, 0);
            }
        }

        ALUGUICommon.setLabelTxt(wnd.txtType, _m_ciCardInfo.actorRef.getActorTypeName());
        ALUGUICommon.setLabelTxt(wnd.txtQuality, _m_ciCardInfo.actorRef.getActorQuality());
        ALUGUICommon.setLabelTxt(wnd.txtCardInfoLocation, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_ciCardInfo.actorRef.card_info_location));
        ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_ciCardInfo.actorRef.introduce));
        // Shows the card's display level as is, while the upgrade popup shows one more.
        ALUGUICommon.setLabelTxt(wnd.txtLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _m_ciCardInfo.cardLevelUIShow));
        // A card without a race reference gets an empty race label.
        ALUGUICommon.setLabelTxt(wnd.txtRace, null == _m_ciCardInfo.raceRef ? string.Empty : WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_ciCardInfo.raceRef.race_name));
        
        // The max-level marker is visible only when the card state is FULL_LEVEL.
        ALUGUICommon.setGameObjEnable(wnd.goLevelMax, _m_ciCardInfo.CardState == EWCGCradItemState.FULL_LEVEL);

        if (null != _m_wPropertySubWnd)
        {
            // A supplied list limits the grid to those property types; without one, the full list
            // is shown with compare state BOTH.
            if (null != _needShowProList)
            {
                _m_wPropertySubWnd.setPropertyListForSimple(_m_ciCardInfo, _needShowProList);
            }
            else
            {
                _m_wPropertySubWnd.setPropertyList(_m_ciCardInfo, (int)EWCGCardCompareState.BOTH);
            }
        }
    }

    public void openRestrainAttack(EWCGActorPanelPropertyType _actorPanelProType)
    {
        // No-op when the mono had no property grid child.
        if (null == _m_wPropertySubWnd) return;
        _m_wPropertySubWnd.openRestrainAttack(_actorPanelProType);
    }
}
