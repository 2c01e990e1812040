/*
 * A card tile for one actor, which keeps the current card info and skin and forwards click,
 * long-press, detail and drag input to delegates assigned by the owner. _onWndInitDone builds
 * wrappers for the arms texture, the home-level sprite, the quality sprite and one resource-cost
 * item per cost slot, and binds the input handlers. setCardInfo skips the refresh when the card id
 * and level are unchanged, while updateCardInfo always refreshes. Both go through _setActorRef,
 * which draws the texture, quality, level text, costs, population and card or chip state, the last
 * of these read from WCGCardInfoMgr. _onReset releases textures, and _onDiscard releases the
 * wrappers and delegates.
 */
using System;
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

public class WCGGGUIWndCommonActorSubWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonActorItem>
{

	#region Var
	//card
	private WCGCardInfo _m_dCardInfo = null;
	/// <summary>
	/// Hidden when created and shown by refreshTexture once a card is set.
	/// </summary>
	private WCGGuiWndTexture _m_wtTexArmsWnd = null;
	//skill
    protected WCGGuiWndSprite _m_wtIconQuality = null;
    private WCGGuiWndSprite _m_wtHomeLv = null;

    /// <summary>
    /// Skin given with the last card; skinID reports 0 when it is null.
    /// </summary>
    private WCGSkinRefObj _skinRef = null;

    /// <summary>
    /// One wrapper for each non-null entry of wnd.costResList, in order, so wrapper i matches the
    /// i-th cost in _refreshResCost.
    /// </summary>
    private List<WCGGGUIWndCommonBattleResItem> resCostUIItemList;
    /// <summary>
    /// Scratch reference reused by the init loop and _refreshResCost; it holds no state between
    /// calls.
    /// </summary>
    private WCGGGUIWndCommonBattleResItem tempResUIItem;
	//Event
	//Click
	private Action<WCGGGUIWndCommonActorSubWnd> _m_dClickDelegate = null;
	//LongPress
	private Action<WCGGGUIWndCommonActorSubWnd> _m_dLongPressDelegate = null;
	//Drag
	//Drag Begin
	private Action<WCGGGUIWndCommonActorSubWnd, GameObject, Vector2> _m_aDragBeginDelegate = null;
	//Draging
	private Action<WCGGGUIWndCommonActorSubWnd, GameObject, Vector2> _m_aDragingDelegate = null;
	//Drag End
	private Action<WCGGGUIWndCommonActorSubWnd, GameObject, Vector2> _m_aDragEndDelegate = null;
	#endregion
	#region MonoBehaviour
	#endregion
	#region _AWCCGGGUIBasicSubWnd Impletation 
	//构造函数
    public WCGGGUIWndCommonActorSubWnd(WCGGGUIMonoCommonActorItem _wnd) : base(_wnd)
	{
		//clear var
		_m_dClickDelegate = null;
		_m_dLongPressDelegate = null;
		_m_aDragBeginDelegate =null;
		_m_aDragingDelegate = null;
		_m_aDragEndDelegate = null;
	}
    /// <summary>
    /// Gives 0 when no skin is set, so callers can test for no skin without a null check.
    /// </summary>
    public long skinID
	{
		get
		{
			//only get
			return (_skinRef == null) ? 0 : _skinRef.id;
		}
	}

	public WCGCardInfo CardInfo
	{
		get
		{
			//only get
			return _m_dCardInfo;
		}
	}

	/// <summary>
	/// Null until a card is set; ActorLvlRef below follows the same rule.
	/// </summary>
	public WCGActorRefObj ActorRef
	{
		get
		{
			//only get
			return (_m_dCardInfo == null) ? null : _m_dCardInfo.actorRef;
		}
	}
	public WCGActorLevel ActorLvlRef
	{
		get
		{
			//only get
			return (_m_dCardInfo == null) ? null : _m_dCardInfo.actorLevel;
		}
	}
	//点击事件
	public Action<WCGGGUIWndCommonActorSubWnd> ClickDelegate
	{
		get
		{
			return _m_dClickDelegate;
		}
		set
		{
			_m_dClickDelegate = value;
		}
	}
	//LongPress
	public Action<WCGGGUIWndCommonActorSubWnd> LongPressDelegate
	{
		get
		{
			return _m_dLongPressDelegate;
		}
		set
		{
			_m_dLongPressDelegate = value;
		}
	}
	//Drag事件
	public Action<WCGGGUIWndCommonActorSubWnd, GameObject, Vector2> DragBeginDelegate
	{
		get
		{
			return _m_aDragBeginDelegate;
		}
		set
		{
			_m_aDragBeginDelegate = value;
		}
	}

	public Action<WCGGGUIWndCommonActorSubWnd, GameObject, Vector2> DragingDelegate
	{
		get
		{
			return _m_aDragingDelegate;
		}
		set
		{
			_m_aDragingDelegate = value;
		}
	}

	public Action<WCGGGUIWndCommonActorSubWnd, GameObject, Vector2> DragEndDelegate
	{
		get
		{
			return _m_aDragEndDelegate;
		}
		set
		{
			_m_aDragEndDelegate = value;
		}
	}

	//显示子窗口
	protected override void _onShowWnd()
	{
	}
	//隐藏子窗口
	protected override void _onHideWnd()
	{
	}
	//---------------------------------------------------------
	//重置
	protected override void _onReset()
	{
		// Releases only textures and keeps the wrappers alive for reuse.
		if(_m_wtTexArmsWnd != null)
		{
			_m_wtTexArmsWnd.discardTexture();
		}
        if (_m_wtHomeLv != null)
        {
            _m_wtHomeLv.discardTexture();
        }
        if (_m_wtIconQuality != null)
        {
            _m_wtIconQuality.discardTexture();
        }
    }
	//---------------------------------------------------------
	//销毁
	protected override void _onDiscard()
	{
		//内部子窗口
        if (_m_wtTexArmsWnd != null)
        {
            _m_wtTexArmsWnd.discard();
        }
        _m_wtTexArmsWnd = null;
        if (_m_wtHomeLv != null)
        {
            _m_wtHomeLv.discard();
        }
        _m_wtHomeLv = null;
        if (_m_wtIconQuality != null)
        {
            _m_wtIconQuality.discard();
        }
        _m_wtIconQuality = null;
		//release delegate
		_m_dClickDelegate = null;
		_m_dLongPressDelegate = null;
		_m_aDragBeginDelegate =null;
		_m_aDragingDelegate = null;
		_m_aDragEndDelegate = null;
	}
	//---------------------------------------------------------
	//当初始化完毕
	protected override void _onWndInitDone()
	{
        if (null == wnd)
        {
            return;
        }
        //child window
        //texture actor
        if (null != wnd.imgArms)
        {
            _m_wtTexArmsWnd = new WCGGuiWndTexture(wnd.imgArms);
            // Kept hidden so no stale image shows before refreshTexture runs.
            _m_wtTexArmsWnd.hideWnd();
        }
        //lv
        if (null != wnd.imgHomeLv)
        {
            _m_wtHomeLv = new WCGGuiWndSprite(wnd.imgHomeLv);
        }
        //quality
        if (null != wnd.imgQuality)
        {
            _m_wtIconQuality = new WCGGuiWndSprite(wnd.imgQuality);
        }
		//register event
		//Click
		ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
		//LongPress
		ALUGUICommon.combineBtnLongPress(wnd.btnSelect, _onLongPressSelectButton);
        // The detail button raises the same delegate as a long press on btnSelect.
        ALUGUICommon.combineBtnClick(wnd.btnDetail, _onClickDetailButton);
		//Drag
		//Drag Begin
		ALUGUICommon.combineBeginDrag(wnd.btnDrag, _onBeginDrag);
		//Draging
		ALUGUICommon.combineDrag(wnd.btnDrag, _onDraging);
		//Drag End
		ALUGUICommon.combineEndDrag(wnd.btnDrag, _onEndDrag);

        // The list is created even when costResList is null, so _refreshResCost then works on an
        // empty list.
        resCostUIItemList = new List<WCGGGUIWndCommonBattleResItem>();
        if (wnd.costResList != null)
        {
            WCGGGUIMonoCommonBattleResItem tempResWnd = null;
            for (int i = 0; i < wnd.costResList.Count; i++)
            {
                tempResWnd = wnd.costResList[i];
                if (tempResWnd == null)
                {
                    continue;
                }
                tempResUIItem = new WCGGGUIWndCommonBattleResItem(tempResWnd);
                resCostUIItemList.Add(tempResUIItem);
            }
        }
	}

    /// <summary>
    /// 刷新头像(公平竞技场)
    /// </summary>
    /// <param name="_skinRefObj"></param>
    public void refreshTexture(WCGSkinRefObj _skinRefObj)
    {
        // Does nothing before a card is set; uses the skin icon when a skin is given, otherwise
        // the actor's own icon, and then shows the wrapper.
        if(_m_dCardInfo == null)
        {
            return;
        }
        if (_m_wtTexArmsWnd != null)
        {
            if (_skinRefObj != null)
            {
                _m_wtTexArmsWnd.setTexture(_skinRefObj.texIcon);
            }
            else
            {
                _m_wtTexArmsWnd.setTexture(_m_dCardInfo.actorRef.icon);
            }
            _m_wtTexArmsWnd.showWnd();
        }
    }

    /// <summary>
    /// 设置卡片信息
    /// </summary>
    /// <param name="_cardInfo"></param>
	public void setCardInfo(WCGCardInfo _cardInfo, WCGSkinRefObj _skinRefObj,bool _isEqutableArena = false)
	{
        // Returns early for the same card id and level, e.g. stored id 5 at level 3 against new id
        // 5 at level 3, so a changed skin is not applied here; updateCardInfo always refreshes.
        if (_m_dCardInfo != null && _cardInfo != null && _cardInfo.cardId ==_m_dCardInfo.cardId && _cardInfo.cardLevel == _m_dCardInfo.cardLevel)
        {
            return;
        }

		_setActorRef (_cardInfo, _skinRefObj, _isEqutableArena);
	}

    /// <summary>
    /// 定向更新皮肤
    /// </summary>
    /// <param name="_cardInfo"></param>
    /// <param name="_skinRefObj"></param>
    /// <param name="_isEqutableArena"></param>
    public void updateCardInfo(WCGCardInfo _cardInfo, WCGSkinRefObj _skinRefObj, bool _isEqutableArena = false)
    {
        _setActorRef(_cardInfo, _skinRefObj, _isEqutableArena);
    }

	//设置
	protected void _setActorRef(WCGCardInfo _cardInfo, WCGSkinRefObj _skinRefObj, bool _isEqutableArena = false)
	{
		// A null card is ignored and the previous card stays shown.
		if (_cardInfo == null) 
		{
			return;
		}
		_m_dCardInfo = _cardInfo;
        _skinRef = _skinRefObj;

		//check info
		if (_m_dCardInfo.actorRef == null||_m_dCardInfo.actorLevel == null)
        {
			resetWnd ();
			return;
		}

        //refresh texture
        refreshTexture(_skinRefObj);

		//quality
        WCGActorQualityRefObj qualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_m_dCardInfo.actorRef.quality);
        if (qualityRef != null && _m_wtIconQuality != null)
        {
            if (_m_dCardInfo.actorRef.actor_type == EWCGActorType.HERO)
            {
                _m_wtIconQuality.setTexture(qualityRef.icon_hero);
            }
            else
            {
                _m_wtIconQuality.setTexture(qualityRef.icon);
            }
		}
        if (null != wnd.txtID)
        {
            ALUGUICommon.setLabelTxt(wnd.txtID, _m_dCardInfo.actorRef.id);
        }
		//level
        _refreshResCost(_m_dCardInfo.actorLevel.produce_cost);

        // In the equitable arena the level comes from the quality config when one is found,
        // otherwise from the card; e.g. card level 5 with quality_lv_add 2 shows as 7, and a
        // missing quality adds 0.
        int cardLevel = (_isEqutableArena && qualityRef != null) ? qualityRef.equitable_arena_lv : _cardInfo.cardLevel;

		
		ALUGUICommon.setLabelTxt (wnd.cardLevelText, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level",cardLevel +(qualityRef == null ? 0: qualityRef.quality_lv_add)));
		//home lv
		_refreshHomeLv ();
        //human cost
        if (_m_dCardInfo.actorLevel.cost_population > 0)
        {
            // The population block is shown only for a cost above zero; at zero it is hidden.
            ALUGUICommon.setGameObjEnable(wnd.humancost, true);

            ALUGUICommon.setLabelTxt(wnd.txtHumancost, _m_dCardInfo.actorLevel.cost_population);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.humancost, false);
        }
        if (null != wnd.txtID)
        {
            ALUGUICommon.setLabelTxt(wnd.txtID, _m_dCardInfo.cardId);
        }
        // Actors that cannot be obtained are shown as full cards with the no-use mark scaled away,
        // and the method returns before the manager lookup.
        if (!_m_dCardInfo.actorRef.can_get)
        {
            //can't get,评测用,已获得显示
            _showCardCanvansGroup(true);
            _showChipCanvansGroup(false);
            ALUGUICommon.setUIObjScale(wnd.rectNoUseTimeCardMark, 0.0f);
            return;
        }
        // Ownership state comes from the manager's record for this card id, not from the passed
        // info; with no record the method returns and leaves the previous card and chip state.
        WCGCardInfo tempCardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_m_dCardInfo.cardId);
        if (tempCardInfo == null)
        {
            return;
        }

        // Unlocked cards show the card group and locked ones show the chip group, always the
        // opposite of each other.
        if (tempCardInfo.isUnlocked)
        {
            _showCardCanvansGroup(true);
            _showChipCanvansGroup(false);
        }
        else
        {
            _showCardCanvansGroup(false);
            _showChipCanvansGroup(true);
        }
        ALUGUICommon.setLabelTxt(wnd.txtLeftUseTimes, tempCardInfo.canUseNum);
        // The no-use mark is scaled to 1 only when the card cannot be used.
        ALUGUICommon.setUIObjScale(wnd.rectNoUseTimeCardMark, tempCardInfo.isCanUse ? 0.0f : 1.0f);
	}
    /// <summary>
    /// An actor with recommend_condition 0 has its home-level object scaled to 0; otherwise the
    /// object is shown with blood_icon as its texture.
    /// </summary>
    public void _refreshHomeLv()
    {
        if (_m_wtHomeLv != null && _m_dCardInfo != null && _m_dCardInfo.actorRef != null)
        {
            if (_m_dCardInfo.actorRef.recommend_condition == 0)
            {
                ALUGUICommon.setUIObjScale(wnd.homeLvGo, 0.0f);
            }
            else
            {
                ALUGUICommon.setUIObjScale(wnd.homeLvGo, 1.0f);
                _m_wtHomeLv.setTexture(_m_dCardInfo.actorRef.blood_icon);
            }
        }
    }
    /// <summary>
    /// Expects a non-null list. The first loop shows one wrapper per cost, with the value divided
    /// by 100, and stops at the wrapper count; the second loop hides the rest from tempIndex on.
    /// Example: 2 costs and 4 wrappers show wrappers 0 and 1 and hide 2 and 3, and a cost of 1500
    /// displays as 15.
    /// </summary>
    private void _refreshResCost(List<WCGActorCost> _actorCostList)
    {
        WCGActorCost tempActorCost = null;
        int tempIndex = 0;
        for (int i = 0; i < _actorCostList.Count; i++)
        {
            if (i >= resCostUIItemList.Count)
            {
                break;
            }
            tempActorCost = _actorCostList[i];
            if(tempActorCost == null)
            {
                continue;
            }
            tempResUIItem = resCostUIItemList[i];
            tempResUIItem.showWnd();
            tempResUIItem.setBattleResItem(tempActorCost.cost_resource_type, tempActorCost.produce_cost /100);
            tempIndex++;
        }
        for (int i = tempIndex; i < resCostUIItemList.Count; i++)
        {
            tempResUIItem = resCostUIItemList[i];
            if (tempResUIItem == null)
            {
                continue;
            }
            tempResUIItem.hideWnd();
        }
    }
    /// <summary>
    /// 显示卡片状态
    /// </summary>
    /// <param name="_show"></param>
    private void _showCardCanvansGroup(bool _show)
    {
        // Visibility is switched by scaling to 1 or 0, not by activating objects; the chip group
        // below works the same way.
        if (wnd.cardCanvansGroupList != null)
        {
            float tempScale = _show ? 1.0f : 0.0f;
            for (int i = 0; i < wnd.cardCanvansGroupList.Count; i++)
            {
                ALUGUICommon.setUIObjScale(wnd.cardCanvansGroupList[i], tempScale);
            }
        }
    }
    private void _showChipCanvansGroup(bool _show)
    {
        if (wnd.chipCanvansGroupList != null)
        {
            float tempScale = _show ? 1.0f : 0.0f;
            for (int i = 0; i < wnd.chipCanvansGroupList.Count; i++)
            {
                ALUGUICommon.setUIObjScale(wnd.chipCanvansGroupList[i], tempScale);
            }
        }
    }
	#endregion

	#region Event
    private void _onClickSelectButton(GameObject _go)
	{

		if (_m_dClickDelegate != null) 
		{
			_m_dClickDelegate (this);
		}
    }
    private void _onLongPressSelectButton()
	{
		if (_m_dLongPressDelegate != null) 
		{
			_m_dLongPressDelegate (this);
		}
	}
    private void _onClickDetailButton(GameObject _go)
    {
        _onLongPressSelectButton();
    }
    /// <summary>
    /// The drag handlers pass the drag button and pointer position and do nothing while a delegate
    /// or wnd is missing.
    /// </summary>
    private void _onBeginDrag(Vector2 _position)
	{
		if (_m_aDragBeginDelegate != null && null != wnd) 
		{
			_m_aDragBeginDelegate (this,wnd.btnDrag,_position);
		}
	}

    private void _onDraging(Vector2 _position)
	{
		if (_m_aDragingDelegate != null && null != wnd) 
		{
			_m_aDragingDelegate (this, wnd.btnDrag, _position);
		}
	}

    private void _onEndDrag(Vector2 _position)
	{
		if (_m_aDragEndDelegate != null && null != wnd) 
		{
			_m_aDragEndDelegate (this, wnd.btnDrag, _position);
		}
	}

	//重置拖动对象显示
	public void resetDragGoPos()
	{
		// Moves the drag button back to the origin, then copies the tile's own scale onto it so it
		// again matches the tile.
		if (wnd == null || wnd.btnDrag == null)
		{
			return;
		}
		ALUGUICommon.setUIPos (wnd.btnDrag, Vector2.zero);
		//at last set scale
		wnd.btnDrag.transform.localScale = go.transform.localScale;
	}

	public void setDisable(bool _isDisable)
	{
		if(null == wnd)
		{
			return;
		}
		// disableGo is active when _isDisable is true.
		ALUGUICommon.setGameObjEnable(wnd.disableGo,_isDisable);
	}
	#endregion
}
