/*
 * Card grid for one actor type in the card atlas: either heroes, or non-hero units that also match
 * a recommend condition. setItemsList filters the selected race's cards, sorts them and loads
 * their textures. It then binds them to item windows by index, reusing earlier windows, adding new
 * ones when there are too few and hiding the rest, and scrolls to the top on the next frame. The
 * actor info list, the item list and the skin-change subscription exist only between init and
 * discard. Outside card updates find items by actor id, and a tap goes either to
 * clickActorDelegate or to a card info node.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;


public class WCGGGUIWndCardAtlasGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCardAtlasItem, WCGGGUIMonoCardAtlasGrid, WCGGGUIWndCardAtlasItem>
{
    private List<WCGGGUIWndCommonActorGridItemActorInfo> _m_lActorInfoList;
    private ALResObjListContainer                        _m_rcResContainer;
    private List<WCGGGUIWndCardAtlasItem>                _m_lItemList;
    private long                                         _m_lSelectRaceId;

    private int             _m_iRecommendCondition;
    private EWCGActorType   _m_eActorType;
    private bool            _m_bIsHero;

    /// <summary>
    /// Hero mode is fixed here from the actor type; the recommend condition matters only outside
    /// hero mode.
    /// </summary>
    public WCGGGUIWndCardAtlasGrid(WCGGGUIMonoCardAtlasGrid _containerMono, EWCGActorType _actorType, int _recommendCondition) : base(_containerMono)
    {
        _m_rcResContainer = new ALResObjListContainer();
        _m_eActorType = _actorType;
        _m_bIsHero = (EWCGActorType.HERO == _actorType);
        _m_iRecommendCondition = _recommendCondition;
    }

    public int RecommendCondition
    {
        get
        {
            return _m_iRecommendCondition;
        }
    }

    public EWCGActorType ActorType
    {
        get
        {
            return _m_eActorType;
        }
    }

    public bool isHero
    {
        get
        {
            return _m_bIsHero;
        }
    }

    protected override WCGGGUIWndCardAtlasItem _createItemWnd(WCGGGUIMonoCardAtlasItem _itemMono)
    {
        return new WCGGGUIWndCardAtlasItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
        
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        // Setting the selected race back to 0 makes the next setItemsList call rebuild, even for
        // the same race.
        _clearAllActor();
        _m_lSelectRaceId = 0;
        // Item windows are only dropped from tracking here, so the next setItemsList adds fresh
        // ones through addItemWnd.
        _m_lItemList.Clear();
    }

    protected override void _onDiscard()
    {
        // Unsubscribes the handler added in _onWndInitDone before the lists it reads are cleared.
        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg -= _skinStateChg;
        _clearAllActor();
        _m_lSelectRaceId = 0;
        _m_lActorInfoList = null;
        _m_lItemList.Clear();
        _m_lItemList = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        _m_lActorInfoList = new List<WCGGGUIWndCommonActorGridItemActorInfo>();
        _m_lItemList = new List<WCGGGUIWndCardAtlasItem>();

        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg += _skinStateChg;

    }

    /// <summary>
    /// Passes a skin change to every tracked item showing that skin's actor; several items may
    /// match.
    /// </summary>
    private void _skinStateChg(WCGCardSkinInfo _cardSkinInfo)
    {
        if (null == _m_lItemList)
        {
            return;
        }

        WCGGGUIWndCardAtlasItem tmpTempItem = null;
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            tmpTempItem = _m_lItemList[i];
            if (null == tmpTempItem || tmpTempItem.actorID != _cardSkinInfo.actorID)
            {
                continue;
            }
            tmpTempItem.skinStateChg(_cardSkinInfo);
        }
            
    }

    /// <summary>
    /// Updates the first item whose actor id equals the ref's id; cards not in the grid are
    /// ignored.
    /// </summary>
    public void onCardUpdate(WCGActorRefObj _refObj, WCGActorLevel _level, bool _hasNewTag)
    {
        WCGGGUIWndCardAtlasItem tmpItemRef = _m_lItemList.Find((WCGGGUIWndCardAtlasItem cardItem) =>
        {
            return cardItem.actorID == _refObj.id;
        });

        if (null != tmpItemRef)
        {
            tmpItemRef.setActorRef(_refObj, _level, _hasNewTag);
        }
    }

    /// <summary>
    /// Re-reads the card from the card info manager, so the tag follows the card's current
    /// new-unlock flag rather than a passed-in value.
    /// </summary>
    public void onCardNewUnlockTagChange(long _cardId)
    {
        WCGGGUIWndCardAtlasItem tmpItemRef = _m_lItemList.Find((WCGGGUIWndCardAtlasItem cardItem) =>
        {
            return cardItem.actorID == _cardId;
        });

        if (null == tmpItemRef)
        {
            return;
        }

        WCGCardInfo tmpCIRef = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_cardId);
        if (null == tmpCIRef)
        {
            return;
        }

        tmpItemRef.refreshCardNewTag(tmpCIRef, tmpCIRef.isNewCardUnlock);
    }

    private WCGGGUIWndCardAtlasItem _getWCGGGUIWndCommonActorGridItem(long _cardId)
    {
        WCGGGUIWndCardAtlasItem tmpRes = null;
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            tmpRes = _m_lItemList[i];
            if (null == tmpRes || !tmpRes.isShow)
            {
                continue;
            }

            if (tmpRes.cardId == _cardId)
            {
                return tmpRes;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns true to exclude: a card stays only if it belongs to the selected race and is a hero.
    /// Null cards or refs are excluded.
    /// </summary>
    private bool _heroPredicate(WCGCardInfo _cardInfo)
    {
        if (null == _cardInfo || null == _cardInfo.actorRef)
        {
            return true;
        }

        return !(_cardInfo.actorRef.raceId == _m_lSelectRaceId && _cardInfo.actorRef.actor_type == EWCGActorType.HERO);
    }

    /// <summary>
    /// Uses the same exclusion sense as _heroPredicate: kept cards belong to the selected race, are
    /// not heroes, and have this grid's recommend condition. With condition 2, for example, a
    /// race-matching unit with condition 1 is dropped.
    /// </summary>
    private bool _armsPredicate(WCGCardInfo _cardInfo)
    {
        if (null == _cardInfo || null == _cardInfo.actorRef)
        {
            return true;
        }

        return !(_cardInfo.actorRef.raceId == _m_lSelectRaceId && _cardInfo.actorRef.actor_type != EWCGActorType.HERO
            && _cardInfo.actorRef.recommend_condition == _m_iRecommendCondition);
    }

    /// <summary>
    /// Scratch references for setItemsList's loop; after the loop they still point at its last
    /// entry.
    /// </summary>
    private WCGGGUIWndCommonActorGridItemActorInfo tempActorInfo;
    private WCGGGUIWndCardAtlasItem                tmpCardItem;

    public void setItemsList(long _raceId)
    {
        // A repeated race id returns at once without rebuilding; since the field starts at 0, a
        // race id of 0 is skipped while no other race has been selected.
        if (_m_lSelectRaceId == _raceId)
        {
            return;
        }
        _m_lSelectRaceId = _raceId;

        // Old actor infos and their loaded resources are released before the new race's list is
        // built.
        _clearAllActor();

        WCGRaceCardInfo tmpRCIRef = WCGSingleton<WCGCardInfoMgr>.instance.getRaceCard(_raceId);
        if (null == tmpRCIRef)
            return;
        WCGCardInfo tmpCIRef = null;

        if (_m_bIsHero)
        {
            for (int i = 0; i < tmpRCIRef.cardListCount; i++)
            {
                tmpCIRef = tmpRCIRef.getCardInfoByIdx(i);
                if (null == tmpCIRef || _heroPredicate(tmpCIRef))
                {
                    continue;
                }
                _m_lActorInfoList.Add(new WCGGGUIWndCommonActorGridItemActorInfo(tmpCIRef, _m_rcResContainer));
            }
        }
        else
        {
            for (int i = 0; i < tmpRCIRef.cardListCount; i++)
            {
                tmpCIRef = tmpRCIRef.getCardInfoByIdx(i);
                if (null == tmpCIRef || _armsPredicate(tmpCIRef))
                {
                    continue;
                }
                _m_lActorInfoList.Add(new WCGGGUIWndCommonActorGridItemActorInfo(tmpCIRef, _m_rcResContainer));
            }
        }

        // Sorting uses the actor info type's own default comparison, which sets the display order.
        _m_lActorInfoList.Sort();
        int wndIdx = 0;
        
        for (int i = 0; i < _m_lActorInfoList.Count; i++)
        {
            tempActorInfo = _m_lActorInfoList[i];
            tempActorInfo.loadTexture();

            // Item i is reused when it exists; otherwise a new window is added and wired to
            // _onClickActor. The click handler is attached only at creation, so reused windows are
            // never subscribed twice.
            if (i >= _m_lItemList.Count)
            {
                tmpCardItem = addItemWnd();
                if (null == tmpCardItem)
                {
                    continue;
                }
                tmpCardItem.clickDelegate += _onClickActor;
                _m_lItemList.Add(tmpCardItem);
            }
            else
            {
                tmpCardItem = _m_lItemList[i];
            }

            tmpCardItem.showWnd();
            tmpCardItem.setActorRef(tempActorInfo.actorRef, tempActorInfo.actorLvl, tempActorInfo.CardInfo.isNewCardUnlock);
            wndIdx++;
        }

        // Windows left over from a larger earlier race are hidden, not removed; for example, 12
        // windows and 8 cards hide windows 8 to 11.
        for (int i = _m_lActorInfoList.Count; i < _m_lItemList.Count; i++)
        {
            _m_lItemList[i].hideWnd();
        }

        scrollMoveToTop();
    }

    public void scrollMoveToTop()
    {
        // The move to top runs as a next-frame task rather than at once.
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() =>
        {
            moveToTop();
        }));
    }

    protected void _clearAllActor()
    {
        if (null == _m_lActorInfoList)
        {
            return;
        }
        // The shared resource container is discarded first, then each actor info, and then the
        // list is cleared. A null list, before init or after discard, skips all of this.
        _m_rcResContainer.discard();

        WCGGGUIWndCommonActorGridItemActorInfo tmpAIRef = null;
        for (int i = 0; i < _m_lActorInfoList.Count; i++)
        {
            tmpAIRef = _m_lActorInfoList[i];
            if (null == tmpAIRef)
            {
                continue;
            }
            tmpAIRef.discard();
        }
        _m_lActorInfoList.Clear();
    }

    /// <summary>
    /// The screen rect of the shown card of the actor, for tutorial notices pointing at it.
    /// </summary>
    public bool getUIRectWithActorID(long _cardId, out Rect _rect)
    {
        // Only shown items count, and the first match gives the rect.
        for (int i = 0; null != _m_lItemList && i < _m_lItemList.Count; i++)
        {
            WCGGGUIWndCardAtlasItem item = _m_lItemList[i];
            if (null != item && item.isShow && item.actorID == _cardId)
            {
                return _structureRect(item, out _rect);
            }
        }
        _rect = new Rect();
        return false;
    }

    /// <summary>
    /// Set by a window that picks a card: a tap on a card goes to it instead of opening the card.
    /// </summary>
    public System.Action<WCGCardInfo> clickActorDelegate;

    /// <summary>
    /// A null card, as sent by an item that never got card info, is ignored; a set
    /// clickActorDelegate takes the tap, and then no card info node is opened.
    /// </summary>
    protected void _onClickActor(WCGCardInfo _cardInfo)
    {
        if (null == _cardInfo)
        {
            return;
        }
        if (null != clickActorDelegate)
        {
            clickActorDelegate(_cardInfo);
            return;
        }

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCardInfoNode(_cardInfo));
    }
}
