/*
 * Keeps a grid of actor windows for the team editor, one per picked card, ordered by
 * recommend_condition tier and then by actor id. addActor and removeActor keep three tier counters
 * for NORMAL and BUILDING actors in step with the windows. Those counters drive masks: tier 2
 * items are disabled while no tier 1 unit is picked, and tier 3 items while tier 1 or tier 2 is
 * missing. Clicks and accepted drops hand the card back through onResumeActorSelect, a long press
 * queues a card info view, and a card state broadcast refreshes the matching window. Both public
 * callbacks are cleared in _onWndInitDone, so they must be assigned after it runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndTeamUnitGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonActorItem, WCGGGUIMonoTeamUnitGrid, WCGGGUIWndCommonActorSubWnd>
{
    public WCGGGUIWndTeamUnitGrid(WCGGGUIMonoTeamUnitGrid _containerMono, EWCGActorType _actorType, int _max) : base(_containerMono)
    {
        _m_eActorType = _actorType;
        _m_lItemList = new List<WCGGGUIWndCommonActorSubWnd>();
        //取角色类型tip的文本
        string desc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.TeamConfigRef.desc);

        //显示不能添加的提示
        if (wnd.canNotAddTextList != null)
        {
            WCGGGUIMonoTeamUnitGridItemCanNotAddShow itemCanNotAddShow;

            for (int i = 0; i < wnd.canNotAddTextList.Count; i++)
            {
                itemCanNotAddShow = wnd.canNotAddTextList[i];

                if (itemCanNotAddShow == null)
                {
                    continue;
                }

                // Slots from index _max upward show the can-not-add tip. For example, with _max 3,
                // slots 0 to 2 hide it and slots 3 onward show it with the translated team config
                // text; null slots are skipped.
                GarvaFen.ALUGUICommon.setGameObjEnable(itemCanNotAddShow.canNotAddShowList, i > _max - 1);

                if (i > _max - 1)
                {
                    GarvaFen.ALUGUICommon.setLabelTxt(itemCanNotAddShow.canNotAddTip, desc);
                }
            }
        }
    }

    //===========================================================================
    #region 属性
    public EWCGActorType actorType
    {
        get
        {
            return _m_eActorType;
        }
    }

    public List<WCGGGUIWndCommonActorSubWnd> actorList
    {
        get
        {
            return _m_lItemList;
        }
    }
    #endregion

    //===========================================================================
    #region _AWCGGGUIBasicSubWndContainer
    protected override WCGGGUIWndCommonActorSubWnd _createItemWnd(WCGGGUIMonoCommonActorItem _itemMono)
    {
        return new WCGGGUIWndCommonActorSubWnd(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        // Only the window list is emptied here; the tier counters keep their values until
        // resetArmsLev is called.
        if (_m_lItemList != null)
        {
            _m_lItemList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_lItemList != null)
        {
            _m_lItemList.Clear();
        }

        // After discard the list is null. The mask refresh and the card state handler check for
        // that and return, but the public query and edit methods loop over it directly, so they
        // must not be called afterwards.
        _m_lItemList = null;

        actorSubWndFunc = null;
        onResumeActorSelect = null;

        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, new BroadcastCallBack(_onCardStateChg));
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Callbacks set before init finishes are wiped here, so owners must assign
        // onResumeActorSelect and actorSubWndFunc afterwards.
        onResumeActorSelect = null;
        actorSubWndFunc = null;

        // This registration is paired with the UnregisterMsg in _onDiscard.
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, new BroadcastCallBack(_onCardStateChg));
    }
    #endregion

    //===========================================================================
    #region 公共方法
    public bool isActorSelected(long _actorId)
    {
        WCGGGUIWndCommonActorSubWnd item;

        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            item = _m_lItemList[i];

            if (item == null)
            {
                continue;
            }

            // Matches by actor id, not by card object, so any window holding that actor counts as
            // selected.
            if (item.ActorRef != null && item.ActorRef.id == _actorId)
            {
                return true;
            }
        }

        return false;
    }

    public void refreshSkinInfo(WCGCardSkinInfo _cardSkinInfo)
    {
        if (_cardSkinInfo == null || _m_lItemList == null)
        {
            return;
        }

        WCGGGUIWndCommonActorSubWnd actor;
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            actor = _m_lItemList[i];

            // Only windows whose actor id equals the skin's actorID are retextured, with the skin
            // looked up by that same id.
            if (actor == null || actor.ActorRef.id != _cardSkinInfo.actorID)
            {
                continue;
            }

            actor.refreshTexture(WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_cardSkinInfo.actorID));
        }
    }

    public void addActor(WCGCardInfo _cardInfo)
    {
        if (_cardInfo == null || _cardInfo.actorRef == null)
        {
            return;  
        }

        // Only NORMAL and BUILDING actors with condition 1, 2 or 3 are counted. Other types or
        // conditions still get a window, but they never change the masks.
        if (_cardInfo.actorRef.actor_type == EWCGActorType.NORMAL || _cardInfo.actorRef.actor_type == EWCGActorType.BUILDING)
        {
            if (_cardInfo.actorRef.recommend_condition == 1)
            {
                ++_m_haveArmsLev1Num;
            }
            else if (_cardInfo.actorRef.recommend_condition == 2)
            {
                ++_m_haveArmsLev2Num;
            }
			else if (_cardInfo.actorRef.recommend_condition == 3)
			{
				++_m_haveArmsLev3Num;
			}
        }

        _InitNewItem(_cardInfo);

        // The new window, or every window rebuilt for it, takes the masks of the tiers picked now.
        _refreshTeamUnitMaskTip();
    }

    public int getSelectCount()
    {
        int count = 0;

        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            WCGGGUIWndCommonActorSubWnd itemTemp = _m_lItemList[i];

            // Windows without an ActorRef are not counted as selections.
            if (itemTemp == null || itemTemp.ActorRef == null)
            {
                continue;
            }

            count++;
        }

        return count;
    }

    public void resetArmsLev()
    {
        _m_haveArmsLev1Num = 0;
        _m_haveArmsLev2Num = 0;
        _m_haveArmsLev3Num = 0;
    }

    public int getSelectArmsCount(int _armsLev)
    {
        switch (_armsLev)
        {
            case 1:
                return _m_haveArmsLev1Num;
            case 2:
                return _m_haveArmsLev2Num;
            case 3:
                return _m_haveArmsLev3Num;
        }

        // Any other level falls back to the tier 1 count, so asking for 0 or 4 returns the same as
        // asking for 1.
        return _m_haveArmsLev1Num;
    }

    /// <summary>
    /// Removes every grid item holding this card, compared by actorRef, as the CardInfo object can
    /// be replaced after card data refreshes. The tier counter is lowered once no matter how many
    /// items matched, and only if something was removed.
    /// </summary>
    public bool removeActor(WCGCardInfo _cardInfo)
    {
        var res = false;

        if (_cardInfo == null || _cardInfo.actorRef == null)
        {
            return res;
        }

        WCGGGUIWndCommonActorSubWnd item = null;

        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            item = _m_lItemList[i];

            if (item == null)
            {
                continue;
            }

            if (_cardInfo.actorRef == item.ActorRef)
            {
                _m_lItemList.RemoveAt(i);
                removeItemWnd(item);
                res = true;
            }
        }

        //角色职业计数变更
        if (res)
        {
            if (_cardInfo.actorRef.actor_type == EWCGActorType.NORMAL || _cardInfo.actorRef.actor_type == EWCGActorType.BUILDING)
            {
                if (_cardInfo.actorRef.recommend_condition == 1)
                {
                    _m_haveArmsLev1Num--;
                }
                else if (_cardInfo.actorRef.recommend_condition == 2)
                {
                    _m_haveArmsLev2Num--;
                }
                else if (_cardInfo.actorRef.recommend_condition == 3)
                {
                    _m_haveArmsLev3Num--;
                }
            }
        }

        // Masks switch on only when a count is zero, and counts only fall here. If both are still
        // nonzero, no mask can have changed. For example, lev1 going from 1 to 0 triggers a
        // refresh that disables tier 2 and tier 3 items.
        if (_m_haveArmsLev1Num == 0 || _m_haveArmsLev2Num == 0)
        {
            _refreshTeamUnitMaskTip();
        }

        return res;
    }

    public void resumeAllSelect()
    {
        // Every window is handed back to the container before the list and counters are zeroed, so
        // grid, list and counts start over together.
        for (int i = _m_lItemList.Count - 1; 0 <= i; i--)
        {
            removeItemWnd(_m_lItemList[i]);
        }

        _m_lItemList.Clear();

        resetArmsLev();
    }
    #endregion

    //===========================================================================
    #region 逻辑处理接口
    protected void _InitNewItem( WCGCardInfo _cardInfo )
    {
        if( _cardInfo == null )
            return;

        // isEmpty turns true once a slot before the end is found for the new card; list then
        // collects every card in the new order.
        bool isEmpty = false;
        List<WCGCardInfo> list = new List<WCGCardInfo>();
        if( _m_lItemList.Count > 0 )
        {
            // Trace: items [tier 1 id 5, tier 2 id 3] and a new tier 1 id 7. Item one has the same
            // tier but 7 is not below 5; item two has a higher tier, so the new card lands between
            // them, giving [5, 7, 3].
            int currrecommend = _cardInfo.actorRef.recommend_condition;
            long currActorId = _cardInfo.actorRef.id;
            WCGGGUIWndCommonActorSubWnd subWndItem = null;

            for( int i = 0 ; i < _m_lItemList.Count ; i++ )
            {
                subWndItem = _m_lItemList[i];
                if (subWndItem == null)
                {
                    continue;
                }

                if( isEmpty == false )
                {
                    if( currrecommend == subWndItem.ActorRef.recommend_condition )
                    {
                        if( currActorId < subWndItem.ActorRef.id )
                        {
                            isEmpty = true;
                            // Adding before the current item's own Add below places the new card
                            // just ahead of the first same-tier item with a larger id.
                            list.Add( _cardInfo );
                        }
                    }
                    else if( currrecommend < subWndItem.ActorRef.recommend_condition )
                    {
                        isEmpty = true;
                        // Insert at i works the same way: the current item is appended right
                        // after, so the new card sits in front of the first higher-tier item.
                        list.Insert( i, _cardInfo );
                    }
                }
                list.Add( _m_lItemList[i].CardInfo );
            }
        }
        
        WCGGGUIWndCommonActorSubWnd new_subWndItem = null;
        if( isEmpty == true )
        {
            // Every window is destroyed and rebuilt from the collected CardInfos with fresh skins
            // and delegates. Any per-window state such as masks is lost, which is why addActor
            // refreshes masks afterwards.
            _m_lItemList.Clear();

            clearAll();

            for( int i = 0 ; i < list.Count ; ++i )
            {
                new_subWndItem = addItemWnd();
                new_subWndItem.setCardInfo( list[i], WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor( list[i].cardId ) ,  _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.IsLevelDependWithQuality);
                new_subWndItem.ClickDelegate += _onClickActor;
                new_subWndItem.LongPressDelegate += _onLongPressActor;
                new_subWndItem.DragBeginDelegate += _onBeginDrag;
                new_subWndItem.DragingDelegate += _onDraging;
                new_subWndItem.DragEndDelegate += _onEndDrag;

                _m_lItemList.Add( new_subWndItem );
            }
        }
        else
        {       
            // The new card sorts last, so one window is appended without rebuilding the rest.
            new_subWndItem = addItemWnd();
            new_subWndItem.setCardInfo( _cardInfo, WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor( _cardInfo.cardId ) ,  _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.IsLevelDependWithQuality);
            new_subWndItem.ClickDelegate += _onClickActor;
            new_subWndItem.LongPressDelegate += _onLongPressActor;
            new_subWndItem.DragBeginDelegate += _onBeginDrag;
            new_subWndItem.DragingDelegate += _onDraging;
            new_subWndItem.DragEndDelegate += _onEndDrag;
            _m_lItemList.Add( new_subWndItem );
        }
    }
    #endregion

    //===========================================================================
    #region 事件接口
    /// <summary>
    /// 点击左边列表的某个角色
    /// </summary>
    protected void _onClickActor(WCGGGUIWndCommonActorSubWnd _actorWnd)
    {
        if (_actorWnd == null || _actorWnd.CardInfo == null)
        {
            return;
        }

        // Both a click and an accepted drop end here, passing the window's card to whoever owns
        // onResumeActorSelect.
        onResumeActorSelect(_actorWnd.CardInfo);
    }

    /// <summary>
    /// 长按的时候调到角色卡片信息界面
    /// </summary>
    protected void _onLongPressActor(WCGGGUIWndCommonActorSubWnd _actorWnd)
    {
        if (_actorWnd == null || _actorWnd.CardInfo == null)
        {
            return;
        }
        
        // Long press queues a card info view for this window's card rather than opening it
        // directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueCardInfoByWndTeamNode(_actorWnd.CardInfo));
    }

    private void _onBeginDrag(WCGGGUIWndCommonActorSubWnd _item, GameObject _dragGo, Vector2 _position)
    {
    }

    private void _onDraging(WCGGGUIWndCommonActorSubWnd _item, GameObject _dragGo, Vector2 _position)
    {
        Vector3 worldPos;
        // Projects the screen point onto the plane of the dragged object's RectTransform, seen
        // through the full canvas camera, so the object follows the pointer in world space.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(_dragGo.GetComponent<RectTransform>(), _position, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out worldPos);
        _dragGo.transform.position = worldPos;
    }

    private void _onEndDrag(WCGGGUIWndCommonActorSubWnd _item, GameObject _dragGo, Vector2 _position)
    {
        if (_item == null || null == _dragGo)
        {
            return;
        }

        // actorSubWndFunc decides whether a drop at this screen position counts. An accepted drop
        // is handled as a click; a null func or a false result snaps the object back.
        if (actorSubWndFunc != null && actorSubWndFunc(_item, _position))
        {
            _onClickActor(_item);
            return;
        }

        _item.resetDragGoPos();
    }

    private void _refreshTeamUnitMaskTip()
    {
        if (_m_lItemList == null)
        {
            return;
        }

        // For example, lev1 = 1 and lev2 = 0 leaves tier 2 items enabled but disables tier 3
        // items.
        bool armsLev2IsDisable = _m_haveArmsLev1Num == 0 ? true : false;
        bool armsLev3IsDisable = _m_haveArmsLev2Num == 0 ? true : false;

        WCGGGUIWndCommonActorSubWnd wndInfo = null;
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            wndInfo = _m_lItemList[i];
            if (wndInfo == null)
            {
                continue;
            }

            if (wndInfo.ActorRef != null)
            {
				if (wndInfo.ActorRef.actor_type == EWCGActorType.NORMAL || wndInfo.ActorRef.actor_type == EWCGActorType.BUILDING)
				{
					// Tier 1 items and other actor types are never touched, so they stay enabled.
					if (wndInfo.ActorRef.recommend_condition == 2)
					{
						wndInfo.setDisable(armsLev2IsDisable);
					}
					else if (wndInfo.ActorRef.recommend_condition == 3)
					{
						wndInfo.setDisable(armsLev2IsDisable || armsLev3IsDisable);
					}
				}
            }
        }
    }

    private void _onCardStateChg(params System.Object[] objs)
    {
        if (_m_lItemList == null)
        {
            return;
        }

        // The broadcast's first argument is expected to be a WCGCardInfo; any other type makes
        // this cast throw.
        WCGCardInfo newCardInfo = (WCGCardInfo)objs[0];
        if (newCardInfo == null)
        {
            return;
        }

        WCGGGUIWndCommonActorSubWnd wndInfo = null;
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            wndInfo = _m_lItemList[i];
            if (wndInfo == null)
            {
                continue;
            }

            // Compared by reference, and only the first matching window is updated before
            // returning.
            if (wndInfo.CardInfo == newCardInfo)
            {
                wndInfo.updateCardInfo(newCardInfo, WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(newCardInfo.cardId), _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.IsLevelDependWithQuality);
                return;
            }
        }
    }
    #endregion

    //===========================================================================
    #region 数据定义
    private List<WCGGGUIWndCommonActorSubWnd> _m_lItemList;
    private EWCGActorType _m_eActorType;
    /// <summary>
    /// Counts of picked NORMAL or BUILDING actors per recommend_condition tier, raised in addActor,
    /// lowered in removeActor and zeroed by resetArmsLev.
    /// </summary>
    private int _m_haveArmsLev1Num;
    private int _m_haveArmsLev2Num;
    private int _m_haveArmsLev3Num;
    public System.Action<WCGCardInfo> onResumeActorSelect;
    public System.Func<WCGGGUIWndCommonActorSubWnd, Vector2, bool> actorSubWndFunc;
    #endregion
}
