/*
 * Plays the opening of a summon box: the server's item list is shuffled, the book prefab and one
 * card prefab per item are loaded, and the window appears only when every load has reported done.
 * After the book animation, or a skip click, the cards fly out one at a time. The player then
 * turns them by clicking, or by dragging across them and releasing, and the close button appears
 * once every card is turned. A serialize id taken at each opening lets delayed tasks ignore an
 * older opening.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GarvaFen;

public class WCGGGUIWndSummonOpen : _ATALBasicUIWnd<WCGGGUIMonoSummonOpen> {
	#region singleton
	/// <summary>
	/// Created eagerly here; the getter still recreates it if it is ever null.
	/// </summary>
	private static WCGGGUIWndSummonOpen _g_instance = new WCGGGUIWndSummonOpen();
	public static WCGGGUIWndSummonOpen instance {
		get {
			if(null == _g_instance)
				_g_instance = new WCGGGUIWndSummonOpen();
			return _g_instance;
		}
	}
	#endregion
	
	#region override
	protected override string _monoAssetPath { get { return WCGGGUIMonoSummonOpen.assetPath; } }
	protected override string _monoObjName { get { return WCGGGUIMonoSummonOpen.objName; } }
	protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
	protected override Texture _defaultReplaceTexture { get { return WCGGameCommonInfo.instance.obj.defaultTexture; } }
	protected override _AALUITextureCacheMgr _textureCacheMgr { get { return WCGGGUITextureCacheMgr.instance; } }
	
	public WCGGGUIWndSummonOpen() : base (EALUIWndLayer.ADDITION) { }
	
	/// <summary>
	/// Discards owned sub-objects and resets the turning counters and flags so a later opening
	/// starts from the first card; _m_bCanTurnCard is reset in _onWndInitDone instead.
	/// </summary>
	protected override void _onDiscard(){
		if(_m_wShare != null){
			_m_wShare.discard();
		}
		_m_wShare = null;

		if(null != _m_wBook){
			_m_wBook.discard();
		}
		_m_wBook = null;
		if(null != _m_wCards){
			for(int i = 0; i < _m_wCards.Count; ++i){
				if(null == _m_wCards[i])
					continue;
				_m_wCards[i].discard();
			}
			_m_wCards = null;
			_m_wWaitTurnCards = null;
		}
		_m_iCurFlyCardIndex = 0;
		_m_iTurnedCardCount = 0;
		_m_bIsOpenBookOver = false;
		_m_bIsPressing = false;
	}
	protected override void _onReset(){
		if(_m_wShare != null){
			_m_wShare.resetWnd();
		}
	}
	protected override void _onHideWnd(){
	}
	protected override void _onShowWnd(){
		if(_m_wShare != null){
			_m_wShare.showWnd();
		}
	}
	/// <summary>
	/// Runs once the prefab is bound; the share panel is wrapped only if the prefab has one, which
	/// is why every share call checks for null.
	/// </summary>
	protected override void _onWndInitDone(){
		if(null == wnd)
			return;
		ALUGUICommon.combineBtnClick(wnd.btnSkipOpenBook, _onClickSkipOpenBook);
		ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);

		// property
		_m_bIsOpenBookOver = false;
		_m_bIsPressing = false;
		_m_bCanTurnCard = true;

        if (null != wnd.share)
        {
		    _m_wShare = new WCGGGUIWndCommonShare(wnd.share);
        }
	}
	#endregion

	#region member
	private WCGGGUIWndSummonOpenBook _m_wBook = null;
	private List<WCGGGUIWndSummonOpenCard> _m_wCards = null;
	private ALStepCounter _m_scLoader = null;
	/// <summary>
	/// Id of the current opening, compared by PlayFlyCards so a delayed task from an earlier
	/// opening does nothing.
	/// </summary>
	private int _m_iSerializeId = 0;
	private List<ItemData> _m_itemInfos = null;
	/// <summary>
	/// Index of the next card to fly; _playFlyNextCard stops once it reaches the card count.
	/// </summary>
	private int _m_iCurFlyCardIndex = 0;
	private List<WCGGGUIWndSummonOpenCard> _m_wWaitTurnCards = null;
	private int _m_iTurnedCardCount = 0;
	/// <summary>
	/// Cleared while a first-unlock popup is open, which makes the drag-tail task drop the current
	/// press.
	/// </summary>
	private bool _m_bCanTurnCard = true;
	/// <summary>
	/// Set once flying starts, so the skip click and the delayed fly task cannot both start it.
	/// </summary>
	private bool _m_bIsOpenBookOver = false;
	private bool _m_bIsPressing = false;
	private WCGGGUIWndCommonShare _m_wShare = null;
	public void setShareMsg(string _localImagePath, string _title = "", string _content = "", string _shareUrl = "") {
		if(_m_wShare != null){
			// Argument order differs from this method's own: title, content and link come first,
			// the image path fourth.
			_m_wShare.setShareMsg(_title, _content, _shareUrl, _localImagePath, null);
		}
	}
	public bool IsPressing {
		get { return _m_bIsPressing; }
		set { _m_bIsPressing = value; }
	}
	public bool canTurnCard{
		get{ return _m_bCanTurnCard; }
		set{ _m_bCanTurnCard = value; }
	}
	#endregion
	
	#region interface
	public void showWnd(ZALSALIO.p003_NormalOp.ZALSALIO_003_053_OnGainBoxItemList _msg) {
		if(null == _msg)
			return;
		// A new serialize id is taken before anything else so tasks from a previous opening can be
		// told apart.
		_m_iSerializeId = WCGSingleton<SummonOpenMgr>.instance.GetSerializeId();
		List<Common.ZALSALIO_UniformItemChg> items = _msg.getItemList();
		Common.ZALSALIO_UniformItemChg item = null;
		ItemData itemInfo = null;
		_m_itemInfos = new List<ItemData>();
		for(int i = 0; i < items.Count; ++i){
			item = items[i];
			itemInfo = new ItemData(item.getUniformId(), item.getCount(), item.getSrcCount());
			_m_itemInfos.Add(itemInfo);
		}
		// 随机打乱顺序
		for(int i = 0; i < _m_itemInfos.Count; ++i) {
			// Each position is swapped with an index drawn from the whole list, so cards are dealt
			// in a random order rather than the message's order.
			int ran = UnityEngine.Random.Range(0, _m_itemInfos.Count);
			itemInfo = _m_itemInfos[i];
			_m_itemInfos[i] = _m_itemInfos[ran];
			_m_itemInfos[ran] = itemInfo;
		}
		showWnd(_msg.getBoxId());
	}
	private void showWnd(long _summonId) {
		if(null == _m_itemInfos || null == wnd || null == wnd.parentBook || null == wnd.parentCard)
			return;
		// Card slots come from a table keyed by card count; with no entry for that count, or a
		// target list of a different length, the opening is dropped without showing anything.
		WCGGGUISummonCardNumToPosInfo posInfo = wnd.GetPosInfoByCardNum(_m_itemInfos.Count);
		if(null == posInfo || null == posInfo.posInit || null == posInfo.posTargetList)
			return;
		if(posInfo.posTargetList.Count != _m_itemInfos.Count)
			return;

		if(null == _m_scLoader)
			_m_scLoader = new ALStepCounter();
		_m_scLoader.resetAll();

		if(null == _m_wCards)
			_m_wCards = new List<WCGGGUIWndSummonOpenCard>();
		_m_wCards.Clear();
		if(null == _m_wWaitTurnCards)
			_m_wWaitTurnCards = new List<WCGGGUIWndSummonOpenCard>();
		_m_wWaitTurnCards.Clear();

		// One step for the book plus one per item: with 5 items the counter needs 6
		// addDoneStepCount calls before _playOpenBookAnim runs.
		_m_scLoader.regAllDoneDelegate(_playOpenBookAnim);
		_m_scLoader.chgTotalStepCount(1 + _m_itemInfos.Count);
		_m_wBook = new WCGGGUIWndSummonOpenBook(wnd.parentBook, _summonId);
		_m_wBook.load(_m_scLoader.addDoneStepCount);
		for(int i = 0; i < _m_itemInfos.Count; ++i){
			// A null item still counts its step, otherwise the total could never be reached and
			// the window would never open.
			if(null == _m_itemInfos[i]) {
				_m_scLoader.addDoneStepCount();
				continue;
			}
			
			WCGGGUIWndSummonOpenCard card = new WCGGGUIWndSummonOpenCard(wnd.parentCard, posInfo.posInit, posInfo.posTargetList[i], _m_itemInfos[i]);
			card.load(_m_scLoader.addDoneStepCount);
			_m_wCards.Add(card);
		}
	}
	private void _playOpenBookAnim() {
		if(null == _m_wBook)
			return;
		base.showWnd();
		_m_wBook.show();
		ShowAndLocateDragTail(false, Vector2.zero);
		_showBtn(ESummonOpenBtnType.Skip_open_book);
		// Fly start is delayed by the book animation length; the id lets PlayFlyCards reject this
		// task if another opening has begun meanwhile.
		GarvaFen.ALMonoTaskMgr.instance.addMonoTask(new WCGGGUISummonOpenCheckFlyMonoTask(_m_iSerializeId), _m_wBook.OpenAnimDuration);
	}
	/// <summary>
	/// Reached from the delayed check task or the skip button.
	/// </summary>
	public void PlayFlyCards(int _serializeId){
		if(null == wnd)
			return;
		if(_m_bIsOpenBookOver)
			return;
		if(_m_iSerializeId != _serializeId)
			return;
		// init
		_m_iCurFlyCardIndex = 0;
		_m_iTurnedCardCount = 0;
		_m_bIsOpenBookOver = true;
		_showBtn(ESummonOpenBtnType.None);
        // Starts the per-frame drag tracker, which keeps rescheduling itself until the window is
        // hidden.
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(new WCGGGUILocateOpenCardDragTailMonoTask());
		_playFlyNextCard();
	}
	private void _playFlyNextCard() {
		if(null == _m_wCards || _m_iCurFlyCardIndex >= _m_wCards.Count)
			return;

		_m_wCards[_m_iCurFlyCardIndex].show();
		// A speed rate of 0 falls back to 5, so a card covers its path in about 1/5 s; only the
		// last card gets a done callback, which shows the turn tip.
		if(_m_iCurFlyCardIndex == _m_wCards.Count - 1)
			_m_wCards[_m_iCurFlyCardIndex++].Fly(wnd.speed_rate_fly_card == 0 ? 5 : wnd.speed_rate_fly_card, _lastCardFlyDone); //最后一张牌发完时，显示翻牌提示。
		else
			_m_wCards[_m_iCurFlyCardIndex++].Fly(wnd.speed_rate_fly_card == 0 ? 5 : wnd.speed_rate_fly_card, null);
		// Reschedules itself every interval (0 falls back to 0.1 s) until the index passes the
		// last card, so cards leave one after another without waiting for the previous one to
		// land.
		ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_playFlyNextCard), wnd.interval_time_fly_card == 0 ? .1f : wnd.interval_time_fly_card);
	}
	private void _lastCardFlyDone() {
		_showBtn(ESummonOpenBtnType.Open_card_tip);
	}
	public void turnAllCard() {
		if(null == wnd || null == _m_wCards)
			return;
		// Queues a copy of the card list, so turnAllWaitCard leaves _m_wCards intact as it
		// removes cards.
		_m_wWaitTurnCards = new List<WCGGGUIWndSummonOpenCard>(_m_wCards);
		turnAllWaitCard();
	}
	#region turn card
	public void CheckTurnLastCard() {
		// Called once for each card face shown; the close button appears when the count reaches
		// the number of cards.
		_m_iTurnedCardCount++;
		if(null == _m_wCards)
			return;

		if(_m_iTurnedCardCount >= _m_wCards.Count)
			_showBtn(ESummonOpenBtnType.Close);
	}
	public void AddWaitTurnCard(WCGGGUIWndSummonOpenCard _card) {
		if(null == _card || null == _m_wWaitTurnCards || null == _m_wCards)
			return;
		// Moving back and forth over a card fires enter and exit repeatedly; this keeps one entry
		// per card.
		if(_m_wWaitTurnCards.Contains(_card))
			return;
		_m_wWaitTurnCards.Add(_card);
	}
	public void turnAllWaitCard() {
		if(null == wnd || null == _m_wWaitTurnCards)
			return;
		// Turns one card and passes itself as the turn-done callback, so the queue empties one
		// card at a time; a null at the head ends the chain.
		if(_m_wWaitTurnCards.Count > 0 && null != _m_wWaitTurnCards[0]){
			WCGGGUIWndSummonOpenCard card = _m_wWaitTurnCards[0];
			_m_wWaitTurnCards.RemoveAt(0);
			card.TurnCard(turnAllWaitCard);
		}
	}
	#endregion

	/// <summary>
	/// Each state shows at most one of the skip button, the tip and the close button; sharing is
	/// enabled only in the Close state.
	/// </summary>
	private void _showBtn(ESummonOpenBtnType _type) {
		switch(_type) {
		case ESummonOpenBtnType.Skip_open_book:
		    if(_m_wShare != null){
                _m_wShare.setEnableShare(false);
            }
			ALUGUICommon.setGameObjEnable(wnd.goOpenTip, false);
			ALUGUICommon.setGameObjEnable(wnd.btnClose, false);
			ALUGUICommon.setGameObjEnable(wnd.btnSkipOpenBook, true);
			break;
		case ESummonOpenBtnType.Open_card_tip:
            if(_m_wShare != null){
                _m_wShare.setEnableShare(false);
            }
            ALUGUICommon.setGameObjEnable(wnd.btnSkipOpenBook, false);
			ALUGUICommon.setGameObjEnable(wnd.btnClose, false);
			ALUGUICommon.setGameObjEnable(wnd.goOpenTip, true);
			break;
		case ESummonOpenBtnType.Close:
			if(_m_wShare != null){
                _m_wShare.setEnableShare(true);
            }
			ALUGUICommon.setGameObjEnable(wnd.btnSkipOpenBook, false);
			ALUGUICommon.setGameObjEnable(wnd.goOpenTip, false);
			ALUGUICommon.setGameObjEnable(wnd.btnClose, true);
			break;
		default:
			if(_m_wShare != null){
                _m_wShare.setEnableShare(false);
            }
			ALUGUICommon.setGameObjEnable(wnd.btnSkipOpenBook, false);
			ALUGUICommon.setGameObjEnable(wnd.goOpenTip, false);
			ALUGUICommon.setGameObjEnable(wnd.btnClose, false);
			break;
		}
	}
	#endregion
	
	#region 事件处理
	private void _onClickSkipOpenBook(GameObject _go) {
		// Starts flying at once; the delayed check task later finds the opening already over and
		// does nothing.
		PlayFlyCards(_m_iSerializeId);
		_m_wBook.PlaySpeed();
	}
	private void _onClickTurnAll(GameObject _go) {
		turnAllCard();
	}
	private void _onClickClose(GameObject _go) {
		WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, new object[]{EWCGTutorialTriggerType.CLOSE_SUMMON_BOOK});
		WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseNodeByType(typeof(WCGGUIAddQueueSummonOpenNode));
	}

	public void ShowAndLocateDragTail(bool _value, Vector2 _pos) {
		if(null == wnd)
			return;
		ALUGUICommon.setGameObjEnable(wnd.goDragTail, _value);

		if(null == wnd.posDragTail)
			return;
		wnd.posDragTail.anchoredPosition = _pos;
	}
	#endregion
}

public class WCGGGUILocateOpenCardDragTailMonoTask : _IALBaseMonoTask
{
    public WCGGGUILocateOpenCardDragTailMonoTask()
    {
    }
    public void deal()
    {
	    // Returning without rescheduling ends this per-frame loop once the window is hidden.
	    if (!WCGGGUIWndSummonOpen.instance.isShow)
        {
            return;
        }
        // While a first-unlock popup blocks turning, the press is dropped so a later release does
        // not turn queued cards.
        if(!WCGGGUIWndSummonOpen.instance.canTurnCard)
        {
            WCGGGUIWndSummonOpen.instance.IsPressing = false;
            WCGGGUIWndSummonOpen.instance.ShowAndLocateDragTail(false, Vector2.zero);
        }
        else if (GarvaFen.ALInputControl.instance.isBtnPress(EALGUIOpButtonType.OP_BTN))
        {
            if(!WCGGGUIWndSummonOpen.instance.IsPressing)
            {
                WCGGGUIWndSummonOpen.instance.IsPressing = true;
            }
            // Converts the press point to a centre origin with y flipped: on a 1280x720 screen
            // whose resolution width is 1920, (1280, 0) becomes (640, 360), then both axes scale
            // by the width ratio 1.5 to (960, 540).
            Vector2 tmp = ALInputControl.instance.getBtnPreScreenPos(EALGUIOpButtonType.OP_BTN);
            tmp.x -= Screen.width / 2;
            tmp.y = -tmp.y;
            tmp.y += Screen.height / 2;
            tmp.x *= (float)Screen.currentResolution.width / (float)Screen.width;
            tmp.y *= (float)Screen.currentResolution.width / (float)Screen.width;
            WCGGGUIWndSummonOpen.instance.ShowAndLocateDragTail(true, tmp);
        }
        else if(WCGGGUIWndSummonOpen.instance.IsPressing)
        {
            WCGGGUIWndSummonOpen.instance.IsPressing = false;
            // Releasing after a drag turns every card swept during it.
            WCGGGUIWndSummonOpen.instance.turnAllWaitCard();
            WCGGGUIWndSummonOpen.instance.ShowAndLocateDragTail(false, Vector2.zero);
        }
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}

public class WCGGGUISummonOpenCheckFlyMonoTask : _IALBaseMonoTask {
	private int _m_iSerializeId;
	public WCGGGUISummonOpenCheckFlyMonoTask(int _serializeId) {
		_m_iSerializeId = _serializeId;
	}
	public void deal() {
		// Ignored by PlayFlyCards if the skip button already started flying or the id belongs to
		// an older opening.
		WCGGGUIWndSummonOpen.instance.PlayFlyCards(_m_iSerializeId);
	}
}
