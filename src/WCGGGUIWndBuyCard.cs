/// <summary>
/// Runs a pop-up for buying card chips. After init it wraps the sub-views and wires the close and
/// buy buttons. While shown, it listens for quantity-change messages and recomputes the buy limit,
/// the holdings text and the gem and card-coin costs. The buy buttons check a cached cost against
/// the player's resources, send a purchase request and close the scene. A nested per-frame task
/// counts down a time and feeds the time label, and an operation serial bumped on reset and discard
/// lets older tasks end themselves.
/// </summary>
public class WCGGGUIWndBuyCard : _AWCGGGUIBasicWnd<WCGGGUIMonoBuyCard> {
	protected class WCGMonoTaskSecTimeCountDown : GarvaFen._IALBaseMonoTask{
		/// <summary>
		/// Copy of the window's opSerialize taken at construction; once the window's counter moves
		/// on through reset or discard, deal() stops re-queuing itself.
		/// </summary>
		private int _m_iOpSerialize;
		/// <summary>
		/// Seconds left, reduced by unscaled frame time, so a timeScale of zero does not freeze the
		/// countdown.
		/// </summary>
		private float _m_fStartTime;
		private WCGGGUIWndBuyCard _m_wnd;
		
		public WCGMonoTaskSecTimeCountDown(WCGGGUIWndBuyCard _wnd,float _time)
		{
			_m_iOpSerialize = _wnd.opSerialize;
			_m_wnd = _wnd;
			_m_fStartTime = _time;
		}
		/// <summary>
		/// Runs once per frame. It subtracts unscaledDeltaTime and stops once the value is below
		/// zero; otherwise it shows the remaining seconds and re-queues itself. Example: a start of
		/// 10.0 with 0.016 per frame gives 9.984, then 9.968, and so on.
		/// </summary>
		public void deal()
		{
			if(null == _m_wnd)
			{
				return ;
			}
			if(_m_iOpSerialize != _m_wnd.opSerialize)
			{
				return ;
			}
			_m_fStartTime-= UnityEngine.Time.unscaledDeltaTime;
			// Exactly 0 still reaches remainingTimeChg, which clears the label; a negative value
			// ends the task with no further update.
			if(_m_fStartTime < 0)
			{
				return ;
			}
			WCGGGUIWndBuyCard.instance.remainingTimeChg(_m_fStartTime);
			GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
		}
	}
	
	/// <summary>
	/// Created eagerly; the instance getter recreates it only if this field has become null.
	/// </summary>
	private static WCGGGUIWndBuyCard _g_instance = new WCGGGUIWndBuyCard();
	private WCGGGUIWndCardAtlasItem _m_wCardChipWnd;
	private WCGGGUIWndCommonSelectNum _m_wSelectNumWnd;
	private System.Collections.Generic.List<WCGGGUIWndCommonPlayerResItem> _m_wResItemList;
	private WCGActorRefObj _m_arActorRef;
	private int buyMax;
	/// <summary>
	/// Quantity currently chosen; set to 1 on each show and replaced by each ON_SELECT_NUM_CHANGE
	/// message.
	/// </summary>
	private int curbuy;
	/// <summary>
	/// Costs from the last _showBuyInfo; the buy buttons check affordability against these cached
	/// values, not a fresh calculation.
	/// </summary>
	private long gemCost;
	private long cardCoinCost;
	/// <summary>
	/// Scratch reference reused by the loops in reset, discard and _showBuyInfo.
	/// </summary>
	private WCGGGUIWndCommonPlayerResItem tempResWnd;
	/// <summary>
	/// Label color captured at init so that times over an hour can return from red to it.
	/// </summary>
	private UnityEngine.Color origTimeTextColor;
	/// <summary>
	/// Bumped by every reset and discard; countdown tasks compare against it to detect that they
	/// belong to an earlier showing.
	/// </summary>
	private int 		_m_iOpSerialize = 1;
	
	/// <summary>
	/// Whole seconds last written to the time label; -1 before any update.
	/// </summary>
	private int 		_m_iShowTimes = -1;
	protected WCGGGUIWndBuyCard() : base(GarvaFen.EALUIWndLayer.ADDITION)
	{
		_m_arActorRef = null;
	}
	
	public static WCGGGUIWndBuyCard instance
	{
		get
		{
			if(null == _g_instance)
			{
				_g_instance = new WCGGGUIWndBuyCard();
			}
			return _g_instance;
		}
	}
	public int opSerialize
	{
		get{return _m_iOpSerialize;}
	}
	public WCGActorRefObj actorRef
	{
		get{return _m_arActorRef;}
	}
	protected override string _monoAssetPath 
	{
		get {  return WCGGGUIMonoBuyCard.assetPath;}
	}
	protected override string _monoObjName 
	{
		get{ return WCGGGUIMonoBuyCard.objName;}
	}
	
	protected override GarvaFen.ALResourceCore _resourceCore{
		get{return WCGGameResCore.instance;}
	}
	
	protected override void _onShowWnd ()
	{
		// Registered here and unregistered in _onHideWnd, so the handler runs only while the
		// window is shown.
		WinMsg.RegisterMsg( WinMsgType.ON_SELECT_NUM_CHANGE, _onSelectNumChg );
		curbuy = 1;
	}
	
	protected override void _onHideWnd ()
	{
		WinMsg.UnregisterMsg( WinMsgType.ON_SELECT_NUM_CHANGE, _onSelectNumChg );
	}
	
	protected override void _onReset ()
	{
		if(null != _m_wCardChipWnd)
		{
			_m_wCardChipWnd.resetWnd();
		}
		if(null != _m_wSelectNumWnd)
		{
			_m_wSelectNumWnd.resetWnd();
		}
		if(null != _m_wResItemList)
		{
			for(int i =0;i<_m_wResItemList.Count;++i)
			{
				tempResWnd = _m_wResItemList[i];
				if(null == tempResWnd)
				{
					continue;
				}
				tempResWnd.resetWnd();
			}
		}
		
		// Makes every countdown task created before this reset stop on its next frame.
		_m_iOpSerialize++;
	}
	
	protected override void _onDiscard ()
	{
		if(null != _m_wCardChipWnd)
		{
			_m_wCardChipWnd.discard();
		}
		_m_wCardChipWnd = null;
		
		if(null != _m_wSelectNumWnd)
		{
			_m_wSelectNumWnd.discard();
		}
		_m_wSelectNumWnd = null;
		if(null != _m_wResItemList)
		{
			for(int i = 0;i<_m_wResItemList.Count;++i)
			{
				tempResWnd = _m_wResItemList[i];
				if(null == tempResWnd)
				{
					continue;
				}
				tempResWnd.discard();
			}
			_m_wResItemList.Clear();
		}
		_m_iOpSerialize++;
	}
	
	protected override void _onWndInitDone ()
	{
		if(wnd == null){return;}
		if(null != wnd.monoCardChip)
		{
			_m_wCardChipWnd = new WCGGGUIWndCardAtlasItem(wnd.monoCardChip);
		}
		
		if(null != wnd.monoSelectNun)
		{
			_m_wSelectNumWnd = new WCGGGUIWndCommonSelectNum(wnd.monoSelectNun);
		}
		
		//正文点击
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose,_onClickCloseBtn);
		//背景
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnBkClose,_onClickBkCloseBtn);
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnBuyUseGem,_onClickBuyUseGemBtn);
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnBuyUseCardCoin,_onClickBuyUseCardCoinBtn);
		_m_wResItemList = new System.Collections.Generic.List<WCGGGUIWndCommonPlayerResItem>();
		if(null != wnd.monoResDataList)
		{
			for(int i = 0;i<wnd.monoResDataList.Count;++i)
			{
				_m_wResItemList.Add(new WCGGGUIWndCommonPlayerResItem(wnd.monoResDataList[i]));
			}
		}
		if(wnd.txtLeftResetTime != null)
		{
			origTimeTextColor = wnd.txtLeftResetTime.color;
		}
	}
	
	/// <summary>
	/// Shows the floor of the remaining seconds, so 59.7 shows 59. Above 3600 seconds the text
	/// keeps its original color; at 3600 or below it turns red; at zero or less the text is
	/// cleared.
	/// </summary>
	public void remainingTimeChg(float _lefeTime)
	{
		if(wnd == null)
		{
			return ;
		}
		int intTime = UnityEngine.Mathf.FloorToInt(_lefeTime) ;
		if(_m_iShowTimes == _lefeTime)
		{
			return ;
		}
		_m_iShowTimes = intTime;
		if(_lefeTime > 0)
		{
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtLeftResetTime,WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*left_reset_time_second",intTime));
			if(_lefeTime > 3600f)
			{
				GarvaFen.ALUGUICommon.setUIObjColor(wnd.txtLeftResetTime,origTimeTextColor);
			}else{
				GarvaFen.ALUGUICommon.setUIObjColor(wnd.txtLeftResetTime,UnityEngine.Color.red);
			}
			
		}else{
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtLeftResetTime,string.Empty);
		}		
		
		
	}
	
	/// <summary>
	/// Needs _m_arActorRef set and init done, because the select-number view and wnd are used here
	/// without checks.
	/// </summary>
	private void _showBuyInfo()
	{
		WCGCardInfo info = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo((int)_m_arActorRef.id);
		//可以购买的最大数量
		if(null == info)
		{
			return ;
		}
		// The limit is the number of chips still missing for a combine, floored at zero: combine
		// 50 with 30 held gives 20, and 60 held gives 0.
		buyMax = UnityEngine.Mathf.Max(0,info.chipCombineNum - info.chipNum);
		_m_wSelectNumWnd.setSelectNumWnd(buyMax,curbuy);
		//持有x/总咩
		GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtHasNum,string.Format("{0}/{1}",info.chipNum,info.chipCombineNum));

		// gemCost and cardCoinCost are passed as the out arguments, so the method writes straight
		// into these fields.
		calcCurrencyCost(curbuy,info != null ? info.dailyBroughtNum : 0,out gemCost,out cardCoinCost);
		for(int i = 0;i<_m_wResItemList.Count;++i)
		{
			tempResWnd = _m_wResItemList[i];
			if(null == tempResWnd)
			{
				continue;
			}
			// Only GEM and CARD_COIN items are updated; refreshTextColor receives whether the
			// player holds enough of that currency.
			if(tempResWnd.resType == EWCGCurrency.GEM)
			{
				tempResWnd.setResItemNum(gemCost.ToString());
				tempResWnd.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM,gemCost,false));
			}else if(tempResWnd.resType == EWCGCurrency.CARD_COIN)
			{
				tempResWnd.setResItemNum(cardCoinCost.ToString());
				tempResWnd.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.CARD_COIN,cardCoinCost,false));
			}
		}
	}
	
	/// <summary>
	/// 计算货币消耗
	/// </summary>
	/// <param name="_buyCount">买入数量</param>
	/// <param name="_dailyBroughtNum">今日购买数量</param>
	private void calcCurrencyCost(int _buyCount,int _dailyBroughtNum,out long _gemCost,out long _cardCoinCost)
	{
		// Because the caller passes the fields as these out arguments, this zeroes the fields that
		// the loop then adds into. A missing quality row therefore leaves both costs at 0.
		_gemCost = _cardCoinCost = 0L;
		WCGActorQualityRefObj actorQualRefObj = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_m_arActorRef.quality);
		if(null == actorQualRefObj)
		{
			UnityEngine.Debug.LogError("找不到品质为: "+_m_arActorRef.quality+" 的WCGActorQualityRefObj的数据,");		
			return;
		}
		WCGPriceRefObj priceRefObj = null;
		for(int i = 0 ; i < curbuy ; ++i)
		{
			priceRefObj = WCGSingleton<WCGRefCoreMgr>.instance.priceMap.getRef(i + _dailyBroughtNum);
			// A missing price row adds nothing for that unit.
			if(null == priceRefObj)
			{
				continue;
			}
			// The price is scaled by the quality factor over 10000: a factor of 10000 keeps it,
			// and 15000 turns 200 into 300.
			gemCost += priceRefObj.buy_chip_by_gem * actorQualRefObj.buy_chip_factor/10000;
			cardCoinCost += priceRefObj.buy_chip_by_coin * actorQualRefObj.buy_chip_factor/10000;
		}
	}
	
	private void _onClickCloseBtn(UnityEngine.GameObject _go)
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyCard>.instance.quitScene();
	}
	
	private void _onClickBkCloseBtn(UnityEngine.GameObject _go)
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyCard>.instance.quitScene();
	}
	
	/// <summary>
	/// On a shortage, a one-button message is shown and no request is sent. After a request is
	/// sent, the scene closes without waiting for a reply.
	/// </summary>
	private void _onClickBuyUseGemBtn(UnityEngine.GameObject _go)
	{
		if(null == _m_arActorRef)
		{
			return ;
		}
		if(!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM,gemCost,false))
		{
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*gem_not_enough"),WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),()=>{return;});
			return ;
		}
		// true selects gem payment; the card-coin button passes false.
		WCGSingleton<WCGCardInfoMgr>.instance.reqBuyCardChip((int)_m_arActorRef.id,curbuy,true);
		_onClickCloseBtn(null);
	}
	
	private void _onClickBuyUseCardCoinBtn(UnityEngine.GameObject _go)
	{
		if(null == _m_arActorRef)
		{
			return ;
		}
		if(!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.CARD_COIN,cardCoinCost,false))
		{
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*card_chip_not_enough"),WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),null);
			return ;
		}
		WCGSingleton<WCGCardInfoMgr>.instance.reqBuyCardChip((int)_m_arActorRef.id,curbuy,false);
		_onClickCloseBtn(null);
	}
	private void _onSelectNumChg(params object[] _objs)
	{
		// The first message argument must be the new quantity as a boxed int, or the cast throws.
		curbuy = (int)_objs[0];
		_showBuyInfo();
	}
}
