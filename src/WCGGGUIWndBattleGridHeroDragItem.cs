/*
 * Drives a floating hero card that follows the pointer while a hero item is dragged over the
 * battle grid. initDragState shows the card and calls setItem, which caches the hero info, its
 * first skill and its condition actor, fills the icons and the panel for the select mode, then
 * refreshes the skill, energy and health bars and the resource cost row. initPos records where the
 * drag starts and places the card under the pointer; setWndPos then moves and scales it from that
 * start. Cost rows are redrawn on each resource change of the self team, and that subscription
 * moves to the new team when the self group changes; _onWndInitDone adds both subscriptions and
 * _onDiscard removes them.
 */
using GarvaFen;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class WCGGGUIWndBattleGridHeroDragItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleGridHeroDragItem>, _IBattleGridDragItemMove {
	private WCGGuiWndTexture _m_wtTexHero;
	private WCGGuiWndSprite _m_wHeroIcon;
	private WCGGuiWndTexture _m_wtTexBuild;
	private WCGGuiWndSprite _m_wtIconSKill;

	/// <summary>
	/// One wrapper for each non-null mono slot in wnd.costResList, built once in _onWndInitDone;
	/// its count caps how many cost entries can be shown.
	/// </summary>
	private List<WCGGGUIWndCommonBattleResItem> resCostUIItemList;
	/// <summary>
	/// Shared scratch reference reused by every loop over resCostUIItemList; after a loop it still
	/// holds the last item touched.
	/// </summary>
	private WCGGGUIWndCommonBattleResItem tempResUIItem;

	private WCGBattleTeam _m_btTeam;
	private WCGActorHeroMgr.WCGActorHeroInfo _m_hiHeroInfo;
	private WCGHeroSkill _m_lSkillInfo;
	private WCGActorRefObj _m_sConditionRef;

	private SelectMode _m_eMode;

	private int __m_iShowBuildTimeTag;
	private int __m_iShowRelieveTimeTag;
	private int __m_iShowReliveCDTimeTag;

	public WCGGGUIWndBattleGridHeroDragItem( WCGGGUIMonoBattleGridHeroDragItem _wnd ) : base(_wnd) {
	}

	// stage load finish is show wnd, and not reset wnd
	protected override void _onShowWnd() {
	}

	// stage reload start is hide wnd, and not discard wnd
	protected override void _onHideWnd() {
	}

	/// <summary>
	/// Releases textures but keeps the wrappers, collapses the drag scale list, re-centers the card
	/// and resets each cost item, so setItem can fill the card again later.
	/// </summary>
	protected override void _onReset() {
		if( _m_wtTexHero != null ) {
			_m_wtTexHero.discardTexture();
		}

		if( _m_wHeroIcon != null ) {
			_m_wHeroIcon.discardTexture();
		}

		if( _m_wtTexBuild != null ) {
			_m_wtTexBuild.discardTexture();
		}

		if( _m_wtIconSKill != null ) {
			_m_wtIconSKill.discardTexture();
		}
		wnd.scaleListWhenDrag.setUIObjScale( 0 );

		go.transform.localPosition = Vector3.zero;

		if( resCostUIItemList != null ) {
			for( int _i = 0; _i < resCostUIItemList.Count; ++_i ) {
				tempResUIItem = resCostUIItemList[_i];
				if( tempResUIItem == null ) {
					continue;
				}

				tempResUIItem.resetWnd();
			}
		}
	}

	// close window
	protected override void _onDiscard() {
		if( _m_wtTexHero != null ) {
			_m_wtTexHero.discard();
		}
		_m_wtTexHero = null;

		if( _m_wHeroIcon != null ) {
			_m_wHeroIcon.discard();
		}
		_m_wHeroIcon = null;

		if( _m_wtTexBuild != null ) {
			_m_wtTexBuild.discard();
		}
		_m_wtTexBuild = null;

		if( _m_wtIconSKill != null ) {
			_m_wtIconSKill.discard();
		}
		_m_wtIconSKill = null;

		go.transform.localScale = Vector3.zero;
		go.transform.localPosition = Vector3.zero;

		if( resCostUIItemList != null ) {
			for( int _i = 0; _i < resCostUIItemList.Count; ++_i ) {
				tempResUIItem = resCostUIItemList[_i];
				if( tempResUIItem == null ) {
					continue;
				}

				tempResUIItem.discard();
			}
			resCostUIItemList.Clear();
			resCostUIItemList = null;
		}

		if( _m_btTeam != null ) {
			WCGActorResourceMgr _resMgr = _m_btTeam.ResourceMgr;
			_resMgr.onResourceCountChg -= _onResourceCountChange;
		}

		if( _AWCGGStageBattle.instance != null ) {
			WCGBattleMgr _battleMgr = _AWCGGStageBattle.instance.BattleMgr;
			_battleMgr.onSelfGroupChg -= _onSelfGroupChgChange;
		}
	}

	// when second init window
	protected override void _onWndInitDone() {
		if( null == wnd ) {
			return;
		}

		if( null != wnd.rImagIcon ) {
			_m_wtTexHero = new WCGGuiWndTexture( wnd.rImagIcon );
		}

		if( null != wnd.imagHeroIcon ) {
			_m_wHeroIcon = new WCGGuiWndSprite( wnd.imagHeroIcon );
		}

		if( null != wnd.imageBuild ) {
			_m_wtTexBuild = new WCGGuiWndTexture( wnd.imageBuild );
		}

		if( null != wnd.imgSkill ) {
			_m_wtIconSKill = new WCGGuiWndSprite( wnd.imgSkill );
		}

		// The self team's resource changes drive refreshUnitCost through _onResourceCountChange.
		_m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
		if( _m_btTeam != null ) {
			WCGActorResourceMgr _resMgr = _m_btTeam.ResourceMgr;
			_resMgr.onResourceCountChg += _onResourceCountChange;
		}

		resCostUIItemList = new List<WCGGGUIWndCommonBattleResItem>();
		if( wnd.costResList != null ) {
			WCGGGUIMonoCommonBattleResItem _monoItem = null;
			for( int _i = 0; _i < wnd.costResList.Count; ++_i ) {
				_monoItem = wnd.costResList[_i];
				if( _monoItem == null ) {
					continue;
				}
				tempResUIItem = new WCGGGUIWndCommonBattleResItem( _monoItem );
				resCostUIItemList.Add( tempResUIItem );
			}
		}

		if( _AWCGGStageBattle.instance != null ) {
			WCGBattleMgr _battleMgr = _AWCGGStageBattle.instance.BattleMgr;
			_battleMgr.onSelfGroupChg += _onSelfGroupChgChange;
		}
	}

	/// <summary>
	/// Returns without effect while the card is hidden, which is why initDragState calls showWnd
	/// first.
	/// </summary>
	public void setItem( WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, SelectMode _mode ) {
		// check
		if( wnd == null || !isShow ) {
			return;
		}
		if( _heroInfo == null || _heroInfo.actorRef == null ) {
			return;
		}
		this._m_hiHeroInfo = _heroInfo;
		this._m_eMode = _mode;

		// Only the first hero skill is shown; null here makes _refreshStateInfo return early, so
		// the bars are left unchanged.
		if( _m_hiHeroInfo.actorLevel.heroSkillList.Count > 0 ) {
			this._m_lSkillInfo = _m_hiHeroInfo.actorLevel.heroSkillList[0];
		} else {
			this._m_lSkillInfo = null;
		}

		if( _m_wtTexHero != null ) {
			// A skin icon, when the hero has a skin, takes the place of the actor's own icon.
			WCGGTextureIndex _tex = ( _heroInfo.SkinRefInfo != null ? _heroInfo.SkinRefInfo.texIcon : _heroInfo.actorRef.icon );
			_m_wtTexHero.setTexture( _tex );
			_m_wtTexHero.showWnd();
		}

		if( _m_wHeroIcon != null && _m_hiHeroInfo != null && _m_hiHeroInfo.actorRef != null ) {
			_m_wHeroIcon.setTexture( _m_hiHeroInfo.actorRef.small_icon );
			_m_wHeroIcon.showWnd();
		}

		// The build image shows the icon of the actor named by condition_actor; if no ref is found
		// the image is left as it was.
		_m_sConditionRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef( _heroInfo.actorLevel.condition_actor );
		if( _m_wtTexBuild != null && _m_sConditionRef != null ) { // build icon
			_m_wtTexBuild.setTexture( _m_sConditionRef.icon );
			_m_wtTexBuild.showWnd();
		}

		// The state panel for the given mode shows its showList (scale 1) and collapses its
		// hideList (scale 0).
		WCGGGUIMonoHeroDragItemStateUI _stateItemUI = wnd.getStateUIShow( _mode );
		if( _stateItemUI != null ) {
			_stateItemUI.showList.setUIObjScale( 1 );
			_stateItemUI.hideList.setUIObjScale( 0 );
		}

		if( _m_lSkillInfo != null ) {
			LANRARIASkillRefObj _skillInfo = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef( _m_lSkillInfo.skill_id );
			if( _skillInfo != null && _m_wtIconSKill != null ) {
				_m_wtIconSKill.showWnd();
				_m_wtIconSKill.setTexture( _skillInfo.icon );
			}
		}

		_refreshStateInfo();
		refreshUnitCost();

		
	}

	/// <summary>
	/// Bars and the ready effect update only when a skill is cached and the hero has both a
	/// condition and a live actorLogic; otherwise the ready effect is switched off. SpPer is read
	/// on a 0 to 10000 scale, so the effect shows at 10000 or more.
	/// </summary>
	private void _refreshStateInfo() {
		if( wnd == null ) {
			return;
		}

		if( _m_hiHeroInfo == null || _m_lSkillInfo == null ) {
			return;
		}

		WCGActorUseSkillInfo _skillInfo = null;
		if( _m_hiHeroInfo.actorLogic != null ) {
			_skillInfo = _m_hiHeroInfo.actorLogic.SkillMgr.getUseSkillInfo( _m_lSkillInfo.skill_id );
		}

		if( _m_hiHeroInfo.condition != null && _m_hiHeroInfo.actorLogic != null ) {
			_setActiveEnergyProgress( _skillInfo );
			_setBloodBarValue();
			if( _m_hiHeroInfo.actorLogic.valueMgr.SpPer >= 10000 ) {
				wnd.sfx_skillready_go.setGameObjEnable( true );
			} else {
				wnd.sfx_skillready_go.setGameObjEnable( false );
			}
		} else {
			wnd.sfx_skillready_go.setGameObjEnable( false );
		}
	}

	/// <summary>
	/// Picks the cost row by hero state: with no condition and no premise it shows the prime
	/// building's produce_cost; while reliving it shows ReliveNowCost; in any other state it
	/// returns and the rows keep their last content.
	/// </summary>
	public void refreshUnitCost() {
		if( wnd == null || !isShow ) {
			return;
		}
		if( _m_hiHeroInfo == null ) {
			return;
		}

		List<WCGActorCost> _uniCostList = null;
		if( _m_hiHeroInfo.condition == null && _m_hiHeroInfo.premise == null ) {
			_uniCostList = _m_hiHeroInfo.conditionPrimeBuildingLevelInfo == null ? null : _m_hiHeroInfo.conditionPrimeBuildingLevelInfo.produce_cost;
		} else if( _m_hiHeroInfo.heroState == EWCGHeroState.RELIVE_ING ) {
			_uniCostList = _m_hiHeroInfo.ReliveNowCost;
		} else {
			return;
		}

		_refreshResCost( _uniCostList );
	}

	/// <summary>
	/// Cost entry i goes to row i, stopping at the shorter of the two lists; rows from the shown
	/// count onward are hidden.
	/// </summary>
	private void _refreshResCost( List<WCGActorCost> _actorCostList ) {
		if( wnd == null || _actorCostList == null || resCostUIItemList == null ) {
			return;
		}

		WCGActorCost _actorCost = null;
		int _showListCount = 0;
		for( int _i = 0; _i < _actorCostList.Count; ++_i ) {
			if( _i >= resCostUIItemList.Count ) {
				break;
			}

			_actorCost = _actorCostList[_i];
			if( _actorCost == null ) {
				continue;
			}

			tempResUIItem = resCostUIItemList[_i];
			tempResUIItem.showWnd();
			// The displayed amount is produce_cost divided by 100 (1500 shows as 15), while the
			// enough check below gets the raw value.
			tempResUIItem.setBattleResItem( _actorCost.cost_resource_type, _actorCost.produce_cost / 100, string.Empty );
			tempResUIItem.refreshTextColor( _m_btTeam.ResourceMgr.OperationEnough( _actorCost.cost_resource_type, _actorCost.produce_cost ) );
			++_showListCount;
		}

		for( int _i = _showListCount; _i < resCostUIItemList.Count; ++_i ) {
			tempResUIItem = resCostUIItemList[_i];
			if( tempResUIItem == null ) {
				continue;
			}
			tempResUIItem.hideWnd();
		}
	}

	/// <summary>
	/// The cooldown slider takes getCDProgress, and the skill icon is ungrayed only when checkCD is
	/// true; with no slider or no skill object the icon is grayed.
	/// </summary>
	private void _setActiveEnergyProgress( WCGActorUseSkillInfo _skillInfo ) {
		if( wnd == null || _skillInfo == null ) {
			return;
		}

		if( null != wnd.imgCDProgress && _skillInfo.skillObj != null ) {
			wnd.imgCDProgress.setSliderScale( _skillInfo.skillObj.getCDProgress() );

			if( _m_wtIconSKill != null ) {
				if( _skillInfo.skillObj.checkCD() ) {
					_m_wtIconSKill.disGray();
				} else {
					_m_wtIconSKill.gray();
				}
			}
		} else if( _m_wtIconSKill != null ) {
			_m_wtIconSKill.gray();
		}

		if( null != wnd.imgEnergyRate && _m_hiHeroInfo.actorLogic != null ) {
			// Energy fill is SpPer over 10000, so SpPer 7500 fills 0.75 of the bar.
			wnd.imgEnergyRate.setSliderScale( (float)_m_hiHeroInfo.actorLogic.valueMgr.SpPer / (float)10000 );
		}
	}

	private void _setBloodBarValue() {
		if( wnd == null ) {
			return;
		}

		if( _m_hiHeroInfo == null || _m_hiHeroInfo.actorLogic == null ) {
			return;
		}

		// The bar is collapsed only when there is no shield and both HP and SP are at or above
		// their max; the slider values below are set in either case.
		if( _m_hiHeroInfo.actorLogic.BuffMgr.TotalShield == 0 && _m_hiHeroInfo.actorLogic.valueMgr.HP >= _m_hiHeroInfo.actorLogic.valueMgr.MaxHP && _m_hiHeroInfo.actorLogic.valueMgr.SP >= _m_hiHeroInfo.actorLogic.valueMgr.MaxSP ) {
			wnd.rectBloodBar.setUIObjScale( 0 );
		} else {
			wnd.rectBloodBar.setUIObjScale( 1 );
		}
		wnd.sldBloodBar.setSliderTransScale( _m_hiHeroInfo.actorLogic.valueMgr.HpRate );
		if( wnd.sldBlood_shield != null ) {
			if( _m_hiHeroInfo.actorLogic.BuffMgr.TotalShield == 0 ) {
				wnd.sldBlood_shield.setGameObjEnable( false );
			} else {
				wnd.sldBlood_shield.setGameObjEnable( true );
				wnd.sldBlood_shield.setSliderTransScale( _m_hiHeroInfo.actorLogic.valueMgr.SHieldHpRate );
			}
		}
	}

	#region event
	/// <summary>
	/// Unsubscribes from the old team before subscribing to the new self team, so only the current
	/// team's resource changes refresh the costs.
	/// </summary>
	private void _onSelfGroupChgChange() {
		if( _m_btTeam != null ) {
			WCGActorResourceMgr _resMgr = _m_btTeam.ResourceMgr;
			_resMgr.onResourceCountChg -= _onResourceCountChange;
		}

		_m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
		if( _m_btTeam != null ) {
			WCGActorResourceMgr _resMgr = _m_btTeam.ResourceMgr;
			_resMgr.onResourceCountChg += _onResourceCountChange;
		}
	}

	/// <summary>
	/// The event arguments are ignored; any change redraws the whole cost row.
	/// </summary>
	protected void _onResourceCountChange( EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue ) {
		refreshUnitCost();
	}
	#endregion event

	#region method public
	/// <summary>
	/// Converts a screen point to a point local to the given rect, using the camera of the full
	/// canvas.
	/// </summary>
	private Vector2 _screenPosToLocalPos( Vector2 _screenPos, RectTransform _rectTs ) {
		Vector2 _localPos;
		RectTransformUtility.ScreenPointToLocalPointInRectangle( _rectTs, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out _localPos );
		return _localPos;
	}

	/// <summary>
	/// Accepts only WCGGGUIWndBattleGridHeroItem; the card is shown and its drag scale list set to
	/// 1 before setItem, which skips hidden cards.
	/// </summary>
	public void initDragState( _IBattleGridDragItem _dragItem ) {
		if( _dragItem == null || !(_dragItem is WCGGGUIWndBattleGridHeroItem ) ) {
			return;
		}
		WCGGGUIWndBattleGridHeroItem _item = (WCGGGUIWndBattleGridHeroItem)_dragItem;
		showWnd();
		if( wnd != null ) {
			wnd.scaleListWhenDrag.setUIObjScale( 1 );
		}

		this.setItem( _item.HeroInfo, _item.selectMode );
	}

	/// <summary>
	/// Anchored position the card was placed at when the drag began.
	/// </summary>
	private Vector2 _m_vBeginPos;
	/// <summary>
	/// Drag start point, in the space returned by swapUIVector.
	/// </summary>
	private Vector2 _m_vDragStartPos;
	/// <summary>
	/// Grab point measured from the rect center.
	/// </summary>
	private Vector2 _m_vDragItemLocalPos;
	public void initPos( Vector2 _screenPos, Vector2 _initScreenPos, Vector2 _dragPointLocalPos ) {
		if( wnd == null ) {
			return;
		}
		_m_vDragStartPos = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector( _initScreenPos );
		// Subtracting half the size makes the grab point relative to the center: in a 200 by 100
		// rect, a grab at (150, 20) gives (50, -30).
		_m_vDragItemLocalPos = _dragPointLocalPos - new Vector2( rectTransform.rect.width * 0.5f, rectTransform.rect.height * 0.5f );
		_m_vBeginPos = rectTransform.anchoredPosition + _screenPosToLocalPos( _screenPos, rectTransform ) + new Vector2( rectTransform.rect.width * 0.5f, rectTransform.rect.height * 0.5f );
		rectTransform.setUIPos( _m_vBeginPos );
	}
	
	/// <summary>
	/// Needs initPos first. Position is begin plus grab offset times (1 - scale) plus the pointer's
	/// move since the drag start: at scale 0.5 with offset (50, -30) and a move of (40, 10), the
	/// card goes to begin plus (65, -5).
	/// </summary>
	public void setWndPos( float _scale, Vector2 _screenPos ) {
		if( wnd == null ) {
			return;
		}
		
		Vector2 _dt = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector( _screenPos );
		wnd.scaleListWhenDrag.setUIObjScale( _scale );
		Vector2 _localScaleOffset = _m_vDragItemLocalPos * (1f - _scale);
		rectTransform.setUIPos( _m_vBeginPos + _localScaleOffset + ( _dt - _m_vDragStartPos ) );
	}
	#endregion method public

	#region method public _IBattleGridDragItemMove
	public void setWndScale( float _scale ) {
		if( wnd == null ) {
			return;
		}
		wnd.scaleListWhenDrag.setUIObjScale( _scale );
	}
	
	/// <summary>
	/// Collapses the card and re-centers it like _onReset, but keeps textures and cost items.
	/// </summary>
	public void reset() {
		if( wnd == null ) {
			return;
		}
		wnd.scaleListWhenDrag.setUIObjScale( 0 );
		go.transform.localPosition = Vector3.zero;
	}

	public void refresh() {
		_refreshStateInfo();
	}
	#endregion method public _IBattleGridDragItemMove

	#region field & method & properties _IBattleGridDragItemMove
	/// <summary>
	/// The card's RectTransform, returned as the drag-move rect.
	/// </summary>
	public RectTransform wndRect {
		get { return rectTransform; }
	}
	#endregion field & method & properties _IBattleGridDragItemMove
}
