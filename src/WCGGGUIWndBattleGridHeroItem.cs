/*
 * A battle-bar cell for one hero that shows the hero's unlock, build, relive and dispatch state
 * and turns clicks, presses and drags into battle operations. _onWndInitDone must run first: it
 * wraps the mono's images, wires every input handler and works out the drag thresholds. setHeroRef
 * binds a team and hero info and then calls setHeroUIView, which pushes the state into the
 * animator, the gray tint, the timers, the skill and energy bars and the cost labels;
 * refreshStateInfo and refreshUnitCost can be called again later. The drag handlers share
 * _m_eMode, _m_bIsDraging and two phase flags. Pressing the view or skill button sets
 * _m_bFixedView and bumps _m_lSerialize, so that a self-requeuing task keeps the camera on the
 * hero until release or a newer press.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.EventSystems;

public class WCGGGUIWndBattleGridHeroItem:_AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleGridHeroItem>, _IBattleGridDragItem
{
	/// <summary>
	/// Invoked by _onDragEndSelectButton only when the drag ended in the world-placement phase; it
	/// receives the end screen position and this item.
	/// </summary>
	private System.Action<Vector2, WCGGGUIWndBattleGridHeroItem> _m_aDragHeroEndDelegate;
	
	private WCGGuiWndTexture _m_wtTexHero;
	private WCGGuiWndTexture _m_wtTexBuild;
	private WCGGuiWndSprite _m_wtIconSKill;//技能图标
	private WCGGuiWndSprite _m_wHeroIcon;
	private WCGGGUIWndCommonBattleResItem _m_wHumanCostSubWnd;
	
	/// <summary>
	/// Holds one wrapper for each non-null entry of wnd.costResList. The i-th wrapper shows the
	/// i-th cost in _refreshResCost, and the unused wrappers are hidden.
	/// </summary>
	private List<WCGGGUIWndCommonBattleResItem> resCostUIItemList;
	private WCGActorHeroMgr.WCGActorHeroInfo _m_hiHeroInfo;
	private WCGHeroSkill _m_lSkillInfo;//技能

	/// <summary>
	/// Looked up in setHeroRef from actorLevel.condition_actor; its icon fills the building
	/// texture.
	/// </summary>
	private WCGActorRefObj _m_sConditionRef;

	/// <summary>
	/// The heroState captured by the last setHeroUIView, used to pick the matching state UI entry.
	/// </summary>
	private EWCGHeroState _m_eCurShowState;

	private WCGBattleTeam _m_btTeam;
	/// <summary>
	/// A scratch reference reused by the init loop and by _refreshResCost; it carries no meaning
	/// between calls.
	/// </summary>
	private WCGGGUIWndCommonBattleResItem tempResUIItem;

	/// <summary>
	/// The RectTransform of the skill button and the reference rect for screenPosToLoaclPosInRect;
	/// it stays null when the mono has no btnUseSkill.
	/// </summary>
	private RectTransform _m_rtUseSkillRect;
	/// <summary>
	/// CONDTION means building placement and HERO means putting the hero on the field. While it is
	/// NONE, the drag, drag-end and failure handlers do nothing.
	/// </summary>
	private SelectMode _m_eMode;
	/// <summary>
	/// True while the view or skill button is held down; WCGGGUIFixedHeroViewMonoTask stops
	/// following the hero as soon as this is false.
	/// </summary>
	private bool _m_bFixedView;
	/// <summary>
	/// Incremented on every view or skill press and release. A follow task continues only while its
	/// captured value still equals this one, so older tasks drop out.
	/// </summary>
	private long _m_lSerialize;

	/// <summary>
	/// Time shown, in truncated tenths of a second; the label is rebuilt only when this tag
	/// changes. Example: 3.47s gives tag 34 and the label "3.5S", and 3.42s also gives 34, so the
	/// label is left as it was.
	/// </summary>
	private int __m_iShowBuildTimeTag = 0;
	private int __m_iShowRelieveTimeTag = 0;
	private int __m_iShowReliveCDTimeTag = 0;
	/// <summary>
	/// Keeps onBackCityDoneDeal from queuing more than one pending animation task until that task
	/// runs.
	/// </summary>
	private bool _m_bIsBackCityDoneTrigger = false;

	/// <summary>
	/// The item scale reached exactly at the world-placement threshold while dragging.
	/// </summary>
	private float _m_fMinScale;

	public WCGGGUIWndBattleGridHeroItem (WCGGGUIMonoBattleGridHeroItem _wnd):base(_wnd)
	{
	}

	public WCGActorHeroMgr.WCGActorHeroInfo HeroInfo
	{
		get
		{
			return _m_hiHeroInfo;
		}
	}

	public WCGActorRefObj ConditionRef
	{
		get
		{
			return _m_sConditionRef;
		}
	}

	public System.Action<Vector2, WCGGGUIWndBattleGridHeroItem> DragHeroEndDelegate 
	{
		get
		{
			return _m_aDragHeroEndDelegate;
		}
		set
		{
			_m_aDragHeroEndDelegate = value;
		}
	}

	public SelectMode selectMode
	{
		get
		{
			return _m_eMode;
		}
	}

	public override void showWnd ()
	{
	}

	public override void hideWnd ()
	{
	}
	
	protected override void _onShowWnd ()
	{
	}
	
	protected override void _onHideWnd ()
	{
	}
	
	/// <summary>
	/// Releases the textures but keeps the wrappers, so the item can be bound to another hero. The
	/// tags are zeroed so that the next refresh rewrites the time labels, unless the new tag is
	/// also 0.
	/// </summary>
	protected override void _onReset ()
	{
		if(null != _m_wtTexHero)
		{
			_m_wtTexHero.discardTexture();
		}
		
		if(null != _m_wtIconSKill)
		{
			_m_wtIconSKill.discardTexture();
		}
		
		if(null != _m_wtTexBuild)
		{
			_m_wtTexBuild.discardTexture();
		}

		if(null != _m_wHumanCostSubWnd)
		{
			_m_wHumanCostSubWnd.discard();
		}
		if (null != _m_wHeroIcon)
		{
			_m_wHeroIcon.discardTexture();
		}

		__m_iShowBuildTimeTag = 0;
		__m_iShowRelieveTimeTag = 0;
		__m_iShowReliveCDTimeTag = 0;
		_m_bFixedView = false;
	}
	
	/// <summary>
	/// Discards and nulls each wrapper and clears the hero info. After this, the refreshes that
	/// check _m_hiHeroInfo return early.
	/// </summary>
	protected override void _onDiscard ()
	{
		if(null != _m_wtTexHero)
		{
			_m_wtTexHero.discard();
		}
		
		_m_wtTexHero = null;
		
		if(null != _m_wtIconSKill)
		{
			_m_wtIconSKill.discard();
		}
		_m_wtIconSKill = null;
		
		if(null != _m_wtTexBuild)
		{
			_m_wtTexBuild.discard();
		}
		_m_wtTexBuild = null;

		if(null != _m_wHumanCostSubWnd)
		{
			_m_wHumanCostSubWnd.discard();
		}		
		_m_wHumanCostSubWnd = null;
		if (null != _m_wHeroIcon)
		{
			_m_wHeroIcon.discard();
		}
		_m_wHeroIcon = null;

		_m_hiHeroInfo = null;
		_m_bFixedView = false;
	}
	
	/// <summary>
	/// Does nothing when wnd is null, which leaves every wrapper null; later methods check the
	/// wrappers but not all of the wnd fields.
	/// </summary>
	protected override void _onWndInitDone ()
	{
		if(null == wnd)
		{
			return;
		}

		if(null != wnd.rImagIcon)
		{					
			_m_wtTexHero = new WCGGuiWndTexture(wnd.rImagIcon);
		}

		if(null != wnd.imgSkill)
		{
			_m_wtIconSKill = new WCGGuiWndSprite(wnd.imgSkill);
		}

		if(null != wnd.imageBuild)
		{
			_m_wtTexBuild = new WCGGuiWndTexture(wnd.imageBuild);
		}
		if (null != wnd.imagHeroIcon)
		{
			_m_wHeroIcon = new WCGGuiWndSprite(wnd.imagHeroIcon);
		}

		// Shows or hides the PvE cancel list through its scale (1 or 0), depending on whether the
		// battle manager enables that window type.
		ALUGUICommon.setUIObjScale(wnd.cancelShowListForPve, _AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.CREATE_BUILD_OP_PVE_SHOW)?1.0f:0.0f);

		// btnSelect and btnView both open the tooltip on long press; dragOpGo drives the placement
		// drag, and btnUseSkill handles the skill press and aim drag.
		ALUGUICommon.combineBtnClick (wnd.quickBtn,_onClickQuickBuildBtn);
		ALUGUICommon.combineBtnClick (wnd.btnSelect,_onClickSelectButton);
		ALUGUICommon.combineBtnClick (wnd.btnCancelBuilding,_onClickCancelButton);
		ALUGUICommon.combineBeginDrag (wnd.dragOpGo,_onBeginDragSelectButton);
		ALUGUICommon.combineDrag (wnd.dragOpGo,_onDragSelectButton);
		ALUGUICommon.combineEndDrag (wnd.dragOpGo,_onDragEndSelectButton);
		ALUGUICommon.combineBtnClick (wnd.cancelSelectBtn,_onClickCancelSelectButton);
		ALUGUICommon.combineBtnPress (wnd.btnSelect,_onPressButton);
		ALUGUICommon.combineBtnLongPress (wnd.btnSelect,_onLongPressSelectButton);

		ALUGUICommon.combineBtnClick (wnd.btnReliveNow,_onClickReliveNowButton);
		ALUGUICommon.combineBtnPress (wnd.btnView,_onPressViewButton);
		ALUGUICommon.combineBtnLongPress (wnd.btnView,_onLongPressSelectButton);

		ALUGUICommon.combineBtnPress (wnd.btnUseSkill,_onPressUseSkillButton);
		ALUGUICommon.combineBeginDrag (wnd.btnUseSkill,_onBeginDragSkillButton);
		ALUGUICommon.combineDrag (wnd.btnUseSkill,_onDragSkillButton);
		ALUGUICommon.combineEndDrag (wnd.btnUseSkill,_onDragEndSkillButton);
		// Extra height above the drag rect before world placement starts. Example: a rect height
		// of 200 and a rate of 0.5 give 100.
		_m_fDragMinDisY = wnd.dragOpRectTs.rect.height * wnd.dragTriggerHeightRate;
		// Uses minScaleWhenDrag when it is positive and 0.1 otherwise, and never goes below 0.001.
		// Example: 0 gives 0.1, and 0.0005 gives 0.001.
		_m_fMinScale = Mathf.Max(0.001f, wnd.minScaleWhenDrag > 0 ? wnd.minScaleWhenDrag : 0.1f);
		_m_bFixedView = false;

		if(null != wnd.monoHumanCost)
		{
			_m_wHumanCostSubWnd = new WCGGGUIWndCommonBattleResItem(wnd.monoHumanCost);
		}

		resCostUIItemList = new List<WCGGGUIWndCommonBattleResItem>();

		if(null != wnd.costResList)
		{
			WCGGGUIMonoCommonBattleResItem tempWnd = null;
			for(int i = 0;i<wnd.costResList.Count;i++)
			{
				tempWnd = wnd.costResList[i];
				// Null entries are skipped, so a wrapper's index can be lower than its entry's
				// index in costResList.
				if(null == tempWnd)
				{
					continue;
				}

				tempResUIItem = new WCGGGUIWndCommonBattleResItem(tempWnd);
				resCostUIItemList.Add(tempResUIItem);
			}
		}

		if(null != wnd.btnUseSkill)
		{
			_m_rtUseSkillRect = wnd.btnUseSkill.GetComponent<RectTransform>();
		}
	}
	
	/// <summary>
	/// Dereferences _m_hiHeroInfo and _m_btTeam without checks, so setHeroRef must have run first.
	/// </summary>
	public void setHeroUIView()
	{
		if(null == wnd)
		{
			return;
		}

		_setAnimState(_m_hiHeroInfo.heroState);
		_refreshHeroLockState();
		
		_m_eCurShowState = _m_hiHeroInfo.heroState;
		
		WCGGGUIMonoHeroStateUI stateInfo = wnd.getStateInfo(_m_eCurShowState);
		
		// With no condition, the gray tint depends only on whether the team can unlock a hero.
		// With a condition, it follows the state entry's isGray and defaults to not gray when
		// there is no entry.
		if(_m_hiHeroInfo.condition == null)
		{
			if(!_m_btTeam.CanUnlockHero())
			{
				_setItemGray(true);
			}
			else
			{
				_setItemGray(false);
			}		
		}
		else
		{
			if(null != stateInfo)
			{
				_setItemGray(stateInfo.isGray);
			}
			else
			{
				_setItemGray(false);
			}
		}
		
		// Refreshes the timers and skill first, then the resource costs, then the population cost.
		refreshStateInfo();
		
		refreshUnitCost();
		
		_refreshHumanCost();
	}

	public void disFixedView()
	{
		_m_bFixedView = false;
	}

	public void refreshHumanCost()
	{
		_refreshHumanCost();
	}

	/// <summary>
	/// The population row is shown only for a positive cost_population. The colour flag is true
	/// whenever surplusPopulation is above zero, whatever the cost; for example, a cost of 3 with a
	/// surplus of 1 passes true.
	/// </summary>
	private void _refreshHumanCost()
	{
		if(_m_hiHeroInfo.actorLevel.cost_population > 0)
		{
			ALUGUICommon.setGameObjEnable(wnd.humancost ,true);
			if(null != _m_wHumanCostSubWnd)
			{
				_m_wHumanCostSubWnd.setBattleResItem(EWCGTeamPropertyType.POPULATION , _m_hiHeroInfo.actorLevel.cost_population , string.Empty);
				_m_wHumanCostSubWnd.refreshTextColor(_m_btTeam.surplusPopulation > 0);
			}
		}
		else
		{
			ALUGUICommon.setGameObjEnable(wnd.humancost ,false);
		}
	}

	/// <summary>
	/// Sets three animator bools. With neither condition nor premise, "enough" follows
	/// CanUnlockHero, "can_build" is true and "building" is false. With only a premise, "building"
	/// is true and the others are false. With a condition, all three are false.
	/// </summary>
	public void _refreshHeroLockState()
	{
		if(_m_hiHeroInfo.condition == null)
		{
			if(_m_hiHeroInfo.premise == null)
			{
				_setBoolEvent("enough",_m_btTeam.CanUnlockHero());
				_setBoolEvent("can_build",true);
				_setBoolEvent("building",false);
			}
			else
			{
				_setBoolEvent("enough",false);
				_setBoolEvent("can_build",false);
				_setBoolEvent("building",true);
			}
		}
		else
		{
			_setBoolEvent("enough",false);
			_setBoolEvent("building",false);
			_setBoolEvent("can_build",false);
		}
	}	
	
	private void _setAnimState(EWCGHeroState _heroState)
	{
		if(null == wnd || wnd.anim == null)
		{
			return;
		}
		
		// The animator integer receives the enum's numeric value, so the animator transitions
		// depend on the enum order.
		wnd.anim.SetInteger("state", (int)_heroState);
	}
	
	private void _setTriggerEvent(string _eventStr)
	{
		if(null == wnd || wnd.anim == null)
		{
			return;
		}
		
		wnd.anim.SetTrigger(_eventStr);
	}

	private void _setBoolEvent(string _name,bool _isSelect)
	{
		if(null == wnd || wnd.anim == null)
		{
			return;
		}
		
		wnd.anim.SetBool(_name,_isSelect);
	}
	
	private void _resetTriggerEvent(string _eventStr)
	{
		if(null == wnd || wnd.anim == null)
		{
			return;
		}
		
		wnd.anim.ResetTrigger(_eventStr);
	}
	
	/// <summary>
	/// Iterates wnd.grayImgList without a null check, so wnd and the list must exist.
	/// </summary>
	protected void _setItemGray(bool _gray)
	{
		if(_gray)
		{
			for(int i=0; i < wnd.grayImgList.Count; ++i)
			{
				WCGGameCommonInfo.grayImage(wnd.grayImgList[i]);
			}
		}
		else
		{
			for (int i=0; i < wnd.grayImgList.Count; i++)
			{
				WCGGameCommonInfo.disgrayImage(wnd.grayImgList[i]);
			}		
		}
	}

	/// <summary>
	/// The CD slider follows getCDProgress. The skill icon is ungrayed only when checkCD is true,
	/// and it stays gray when there is no skillObj.
	/// </summary>
	private void _setActiveEnergyProgress(WCGActorUseSkillInfo _skillInfo)
	{
		if(null == wnd || _skillInfo == null)
		{
			return;
		}

		if(null != wnd.imgCDProgress && _skillInfo.skillObj != null)
		{
			wnd.imgCDProgress.setSliderScale(_skillInfo.skillObj.getCDProgress());

			if(null != _m_wtIconSKill)
			{
				if(_skillInfo.skillObj.checkCD())
				{
					_m_wtIconSKill.disGray();
				}
				else
				{
					_m_wtIconSKill.gray();
				}
			}
		}
		else
		{
			if(null != _m_wtIconSKill)
			{
				_m_wtIconSKill.gray();
			}
		}

		if(null != wnd.imgEnergyRate && _m_hiHeroInfo.actorLogic != null)
		{	
			// Energy is SpPer divided by 10000; for example, 5000 fills half the slider and 10000
			// fills all of it.
			wnd.imgEnergyRate.setSliderScale(_m_hiHeroInfo.actorLogic.valueMgr.SpPer / 10000.0f);
		}
	}
	private void _setBloodBarValue()
	{
		if(null == wnd)
		{
			return;
		}

		if(_m_hiHeroInfo == null || _m_hiHeroInfo.actorLogic == null)
		{
			return;
		}

		// The bar is hidden (scale 0) only when there is no shield and both HP and SP are at or
		// above their maximum; any damage, missing SP or shield shows it.
		if(_m_hiHeroInfo.actorLogic.BuffMgr.TotalShield == 0 &&
			_m_hiHeroInfo.actorLogic.valueMgr.HP >= _m_hiHeroInfo.actorLogic.valueMgr.MaxHP &&
			_m_hiHeroInfo.actorLogic.valueMgr.SP >= _m_hiHeroInfo.actorLogic.valueMgr.MaxSP)
		{
			wnd.rectBloodBar.setUIObjScale(0.0f);
		}
		else
		{
			wnd.rectBloodBar.setUIObjScale(1.0f);
		}

		wnd.sldBloodBar.setSliderTransScale(_m_hiHeroInfo.actorLogic.valueMgr.HpRate);

		// The shield slider is enabled and scaled only while TotalShield is non-zero.
		if(null != wnd.sldBlood_shield)
		{
			if(_m_hiHeroInfo.actorLogic.BuffMgr.TotalShield == 0)
			{
				wnd.sldBlood_shield.setGameObjEnable(false);
			}
			else
			{
				wnd.sldBlood_shield.setGameObjEnable(true);
				wnd.sldBlood_shield.setSliderTransScale(_m_hiHeroInfo.actorLogic.valueMgr.SHieldHpRate);
			}
		}
	}
	
	/// <summary>
	/// Returns before touching anything when the hero has no skill (an empty heroSkillList in
	/// setHeroRef), so the build and relive timers are not refreshed either.
	/// </summary>
	public void refreshStateInfo()
	{
		if (_m_hiHeroInfo == null || _m_lSkillInfo == null)
		{
			return;
		}
		
		_refreshHeroCD();
		
		WCGActorUseSkillInfo useSkillInfo = null;
		
		if(_m_hiHeroInfo.actorLogic != null)
		{
			useSkillInfo = _m_hiHeroInfo.actorLogic.SkillMgr.getUseSkillInfo(_m_lSkillInfo.skill_id);
		}
		
		_refreshHeroSkillState(useSkillInfo);
		
		// Energy, blood bar and the skill-ready effect apply only to heroes with a condition and a
		// live actorLogic. The effect turns on when SpPer reaches 10000.
		if(_m_hiHeroInfo.condition != null && _m_hiHeroInfo.actorLogic != null)
		{
			_setActiveEnergyProgress(useSkillInfo);
			_setBloodBarValue();

			if(_m_hiHeroInfo.actorLogic.valueMgr.SpPer >= 10000)
			{
				wnd.sfx_skillready_go.setGameObjEnable(true);
			}
			else
			{
				wnd.sfx_skillready_go.setGameObjEnable(false);
			}
		}
		else
		{
			wnd.sfx_skillready_go.setGameObjEnable(false);
		}
	}
	
	/// <summary>
	/// With neither condition nor premise, it shows the production cost of
	/// conditionPrimeBuildingLevelInfo. Otherwise, when the state is RELIVE_ING, it shows the
	/// relive-now cost. In every other case the labels keep what they last showed.
	/// </summary>
	public void refreshUnitCost ()
	{		
		if (_m_hiHeroInfo == null)
		{
			return;
		}
		
		List<WCGActorCost> actorCosts;
		
		if(_m_hiHeroInfo.condition == null && _m_hiHeroInfo.premise == null)
		{
			actorCosts = _m_hiHeroInfo.conditionPrimeBuildingLevelInfo == null ? null : _m_hiHeroInfo.conditionPrimeBuildingLevelInfo.produce_cost;
		}
		else if(_m_hiHeroInfo.heroState == EWCGHeroState.RELIVE_ING)
		{
			actorCosts = _m_hiHeroInfo.ReliveNowCost;
		}
		else
		{
			return;
		}
		
		_refreshResCost(actorCosts);
	}
	/// <summary>
	/// A null list returns at once and leaves the slots as they were. At most
	/// resCostUIItemList.Count costs are shown.
	/// </summary>
	private void _refreshResCost(List<WCGActorCost> _actorCostList)
	{
		if(null == _actorCostList)
		{
			return;
		}
		
		WCGActorCost tempActorCost = null;		
		int costResCount = 0;
		
		for(int i=0;i<_actorCostList.Count;i++)
		{
			if(i >= resCostUIItemList.Count)
			{
				break;
			}
			
			tempActorCost = _actorCostList[i];
			
			if(null == tempActorCost)
			{
				continue;
			}
			
			tempResUIItem = resCostUIItemList[i];
			
			tempResUIItem.showWnd();
			
			// The label shows produce_cost / 100 in integer division, while the enough check uses
			// the raw value; for example, 1250 shows 12 and checks 1250.
			tempResUIItem.setBattleResItem(tempActorCost.cost_resource_type,tempActorCost.produce_cost / 100,string.Empty);
			
			tempResUIItem.refreshTextColor(_m_btTeam.ResourceMgr.OperationEnough(tempActorCost.cost_resource_type,tempActorCost.produce_cost));
			
			costResCount++;
		}
		
		// Hiding starts at the number of costs shown. With no null costs, this hides exactly the
		// trailing slots; for example, 2 costs and 4 slots hide slots 2 and 3.
		for(int i=costResCount;i<resCostUIItemList.Count;i++)
		{
			tempResUIItem = resCostUIItemList[i];
			
			if(null == tempResUIItem)
			{
				continue;
			}
			
			tempResUIItem.hideWnd();
		}
	}
	/// <summary>
	/// Handles two cases. A hero with no condition but a premise shows the premise operation's time
	/// and progress, or clears them when there is no operation. A hero in RELIVE_ING shows the
	/// relive and relive-now timers.
	/// </summary>
	private void _refreshHeroCD()
	{
		if(null == wnd)
		{
			return;
		}

		if(_m_hiHeroInfo == null)
		{
			return;
		}

		if(_m_hiHeroInfo.condition == null)
		{
			if(_m_hiHeroInfo.premise != null)
			{
				if(_m_hiHeroInfo.premise.OperationInfo == null)
				{
					wnd.txtTime.setLabelTxt (string.Empty);
					wnd.opProcess.setSliderTransScale(0.0f);
				}
				else
				{
					float _f = _m_hiHeroInfo.premise.OperationInfo.curOperationTimeLeft;
					int _tagInt = (int)(_f * 10.0f);
					
					if(__m_iShowBuildTimeTag != _tagInt)
					{
						__m_iShowBuildTimeTag = _tagInt;
						wnd.txtTime.setLabelTxt (string.Format ("{0:F1}S", _f));
					}
					
					wnd.opProcess.setSliderTransScale(_m_hiHeroInfo.premise.OperationInfo.curOperationDealedRate);
				}
			}
		}
		else if(_m_hiHeroInfo.heroState == EWCGHeroState.RELIVE_ING)
		{
			// The two lists are complementary. canReliveNowShowList is on when relive-now is not
			// in CD at the current logic time, and canNotReliveNowShowList is on when it is.
			wnd.reliveNowProcessSld.setSliderScale(_m_btTeam.heroMgr.curReliveHeroNowPrcess);
			wnd.canReliveNowShowList.setGameObjEnable(!_m_btTeam.heroMgr.onReliveHeroNowCD(_AWCGGStageBattle.instance.BattleMgr._logicTimeMS));
			wnd.canNotReliveNowShowList.setGameObjEnable(_m_btTeam.heroMgr.onReliveHeroNowCD(_AWCGGStageBattle.instance.BattleMgr._logicTimeMS));
			// Shows the remaining part of the relive; for example, a curProcess of 0.25 sets the
			// slider to 0.75.
			wnd.reliveProcess.setSliderTransScale(1.0f - _m_hiHeroInfo.curProcess);

			float _f = _m_hiHeroInfo.curProcessTimeLeft;
			int _tagInt = (int)(_f * 10.0f);
			
			if(__m_iShowRelieveTimeTag != _tagInt)
			{
				__m_iShowRelieveTimeTag = _tagInt;
				wnd.reliveTime.setLabelTxt (string.Format ("{0:F1}S", _f));
			}

			// Reuses _f and _tagInt for the relive-now CD label, which has its own tag so the two
			// labels update independently.
			_f = _m_btTeam.heroMgr.curReliveHeroNowProcessTimeLeft;
			_tagInt = (int)(_f * 10.0f);
			
			if(__m_iShowReliveCDTimeTag != _tagInt)
			{
				__m_iShowReliveCDTimeTag = _tagInt;
				wnd.ReliveNowtxtTime.setLabelTxt (string.Format ("{0:F1}S", _f));
			}
		}
	}
	
	/// <summary>
	/// A null info leaves the button as it was. Otherwise the button is enabled only when there is
	/// a skillRef and canUseHeroSkill is true.
	/// </summary>
	private void _refreshHeroSkillState(WCGActorUseSkillInfo _skillInfo)
	{
		if(_skillInfo == null)
		{
			return;
		}
		
		if(_skillInfo.skillRef == null || !_skillInfo.canUseHeroSkill())
		{
			wnd.btnUseSkill.setButtonDisable();
		}
		else
		{
			wnd.btnUseSkill.setButtonEnable();
		}
	}
	
	//======================================================================================== 用户事件 ============================
	private void _onClickQuickBuildBtn(GameObject _go)
	{
		WCGSingleton<WCGCreateBuilding>.instance.quickBuild();
	}

	/// <summary>
	/// The mode is reset to NONE and set only when the hero can start building or be dispatched. A
	/// building already in progress or a non-dispatchable state leaves NONE and selects nothing.
	/// </summary>
	private void _onClickSelectButton(GameObject _go)
	{
		_m_eMode = SelectMode.NONE;
		if(_m_hiHeroInfo.condition == null)
		{
			if(_m_hiHeroInfo.premise == null)
			{
				if(_m_btTeam.CanUnlockHero())
				{
					_m_eMode = SelectMode.CONDTION;
					
					WCGGGUIWndBattleBar.instance.setSelectHero(this);
					
					WCGSingleton<WCGCreateBuilding>.instance.SelectHeroBuilding(_m_hiHeroInfo,_m_btTeam);
				}
				else
				{
					WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*UPGRADEMAINCITY");
				}	
			}		
		}
		else
		{
			if(_m_hiHeroInfo.heroState == EWCGHeroState.CAN_DISPATCH)
			{
				_m_eMode = SelectMode.HERO;
				
				WCGGGUIWndBattleBar.instance.setSelectHero(this);
				
				WCGSingleton<WCGPutActor>.instance.selectActor(_m_btTeam,_m_hiHeroInfo.actorRef,_m_hiHeroInfo.level,_m_hiHeroInfo.actorLevel);
			}
		}
	}

	/// <summary>
	/// Picks the mode the same way as a click but does not reset it first, so an earlier mode
	/// survives when neither test passes. It installs the matching stage operation and returns it,
	/// or returns null when the mode is NONE.
	/// </summary>
	public StageOperation dealSelectOp()
	{
		if(_m_hiHeroInfo.condition == null)
		{
			if(_m_hiHeroInfo.premise == null  && _m_btTeam.CanUnlockHero())
			{
				_m_eMode = SelectMode.CONDTION;
			}
		}
		else
		{
			if(_m_hiHeroInfo.heroState == EWCGHeroState.CAN_DISPATCH)
			{
				_m_eMode = SelectMode.HERO;
			}
		}

		StageOperation op = null;
		if(_m_eMode == SelectMode.CONDTION)
		{			
			op = new CreateHeroBuildingStageOp(_m_btTeam,_m_hiHeroInfo);
			_AWCGGStageBattle.instance.SetOperationState(op);
		}
		else if(_m_eMode == SelectMode.HERO)
		{
			op = new CreateHeroStageOp(_m_btTeam,_m_hiHeroInfo);
			_AWCGGStageBattle.instance.SetOperationState(op);
		}

		return op;
	}
	
	public void onSelect()
	{
		_setBoolEvent("move_up",true);
	}
	
	/// <summary>
	/// Clears the selector that matches the current mode and drops the "move_up" animation; the
	/// mode itself is kept.
	/// </summary>
	public void onDisSelect()
	{
		if(_m_eMode == SelectMode.CONDTION)
		{
			WCGSingleton<WCGCreateBuilding>.instance.clearSelect();
		}
		else if(_m_eMode == SelectMode.HERO)
		{
			WCGSingleton<WCGPutActor>.instance.clearSelect();
		}
		
		_setBoolEvent("move_up",false);
	}
	
	private void _onClickCancelSelectButton(GameObject _go)
	{
		_AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
	}
	
	/// <summary>
	/// Cancels only an existing premise operation whose operationTimeMS is at least 2000; for
	/// example, an operationTimeMS of 1500 is ignored.
	/// </summary>
	private void _onClickCancelButton(GameObject obj)
	{
		if(_m_hiHeroInfo.premise == null)
		{
			return;
		}

		if((_m_hiHeroInfo.premise.OperationInfo == null) || (_m_hiHeroInfo.premise.OperationInfo.operationTimeMS <  2000))
		{
			return;
		}

		WCGSingleton<WCGBattleInteract>.instance.CancelOperation(_m_hiHeroInfo.premise);
	}

	private void _onPressButton(bool _isDown,PointerEventData _pointerEventData)
	{
		// On release, hides the tooltip that a long press may have opened.
		if(!_isDown && _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
		{
			
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.hideTip();
		}
	}
	private void _onLongPressSelectButton()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.showActorTooltip (_m_hiHeroInfo.actorRef,_m_hiHeroInfo.level,_m_hiHeroInfo.condition);
	}
	
	private void _onClickReliveNowButton(GameObject _go)
	{
		WCGSingleton<WCGBattleInteract>.instance.ReliveHeroNow(_m_hiHeroInfo,_m_btTeam);
	}

	/// <summary>
	/// A press fixes the view and selects the hero's actor; a release clears both. A follow task is
	/// queued on both, but the release task exits at once because _m_bFixedView is false.
	/// </summary>
	private void _onPressViewButton(bool _isPress,PointerEventData _eventData)
	{
		if(_m_hiHeroInfo.actorLogic == null)
		{
			return;
		}

		_m_lSerialize++;

		_m_bFixedView = _isPress;

		_m_btTeam.ActorMgr.setSelectActor(_m_bFixedView ? _m_hiHeroInfo.actorLogic : null);

		ALMonoTaskMgr.instance.addMonoTask (new WCGGGUIFixedHeroViewMonoTask(_m_lSerialize,this));


		if (!_isPress && _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.hideTip();
		}
	}

	/// <summary>
	/// Works like the view button but also handles the skill. The follow task is queued only when
	/// skill info with a skillObj exists. On press, an unusable skill shows a notice and installs
	/// no operation.
	/// </summary>
	private void _onPressUseSkillButton(bool _isPress,PointerEventData _eventData)
	{
		if(_m_lSkillInfo == null || _m_hiHeroInfo.actorLogic == null)
		{
			return;
		}

		_m_lSerialize++;

		_m_bFixedView = _isPress;
		_m_btTeam.ActorMgr.setSelectActor(_m_bFixedView ? _m_hiHeroInfo.actorLogic : null);

		WCGActorUseSkillInfo _skillInfo = _m_hiHeroInfo.actorLogic.SkillMgr.getUseSkillInfo(_m_lSkillInfo.skill_id);

		if(_skillInfo == null || _skillInfo.skillObj == null)
		{
			return;
		}


		ALMonoTaskMgr.instance.addMonoTask (new WCGGGUIFixedHeroViewMonoTask(_m_lSerialize,this));

		if(_isPress)
		{
			if(_m_hiHeroInfo == null || _m_hiHeroInfo.actorLogic == null)
			{
				return;
			}

			if(!_skillInfo.canUseHeroSkill())
			{
				_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*skill_in_cd"));
				return;
			}

			UseHeroSkillStageOp _addStageOp = new UseHeroSkillStageOp(_skillInfo,true);
			_AWCGGStageBattle.instance.SetOperationState(_addStageOp);
		}

		return;
	}

	/// <summary>
	/// Converts a screen point into the skill button rect's local space, using the full-canvas
	/// camera.
	/// </summary>
	private Vector2 screenPosToLoaclPosInRect(Vector2 _uiPos)
	{
		Vector2 _uiLocalPos;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(_m_rtUseSkillRect,_uiPos,WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,out _uiLocalPos);
		return _uiLocalPos;
	}

	private Vector2 _m_vStartDragPos;
	private void _onBeginDragSkillButton(Vector2 _position)
	{
		// Stores the start point first, so the preview below receives a zero offset and returns
		// without placing the indicator.
		_m_vStartDragPos = _position;
		setSkillPosPreViewTag(_position - _m_vStartDragPos,_position);

		if(null != _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
		}
	}

	private Vector3 _m_vTmpPos;
	public void _onDragSkillButton(Vector2 _position)
	{
		setSkillPosPreViewTag(_position - _m_vStartDragPos,_position);

		if(null != _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
		}
	}
	/// <summary>
	/// After the last preview update, hands the end position to the drag-cancel window, which
	/// decides how the skill operation ends.
	/// </summary>
	public void _onDragEndSkillButton(Vector2 _position)
	{
		setSkillPosPreViewTag(_position - _m_vStartDragPos,_position);

		if(null != _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
		}
		WCGGGUIWndBattleDragCancel.instance.onSelectHeroSkillOpEnd(_position);
	}

	/// <summary>
	/// Keeps the drag direction and scales its length to cast_range / 100 × min(drag, 300) / 300.
	/// Example: with a cast_range of 800, a 150-pixel drag gives 4 and a 600-pixel drag is capped
	/// at 8.
	/// </summary>
	private void setSkillPosPreViewTag(Vector2 _uiMovePos,Vector2 _uiPos)
	{
		if(_m_hiHeroInfo == null || _m_lSkillInfo == null || _uiMovePos.magnitude == 0)
		{
			return;
		}

		float _uiMagintude = _uiMovePos.magnitude;
		float _vMagintude = _m_lSkillInfo.cast_range / 100.0f;

		float _maxUI = 300.0f;
		Vector2 _vec2 = _uiMovePos * _vMagintude /_uiMagintude * (Mathf.Min(_uiMagintude,_maxUI) / _maxUI);

		// Screen x maps to world x and screen y maps to world z, on a flat plane before the
		// camera-forward adjustment.
		_m_vTmpPos.Set(_vec2.x,0.0f,_vec2.y);

		Vector3 _viewPos = ALUnityCommon.getPanelPosByCameraForward(WCGCameraController.instance.controlCamera.gameObject.transform.forward,_m_vTmpPos);

		WCGSingleton<WCGUseHeroSkill>.instance.setSKillIndicator(_viewPos);

		Vector2 _vec = screenPosToLoaclPosInRect(_uiPos);

		WCGGGUIWndHeroSkill.instance.setTrackingTagPos(_vec);
	}	

	/// <summary>
	/// Binds the team and hero. Only the first hero skill is used. The skin icon is preferred over
	/// the actor icon, and the call ends by rebuilding the whole view. actorLevel must be non-null.
	/// </summary>
	public void setHeroRef(WCGBattleTeam _team,WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
	{
		_m_hiHeroInfo = _heroInfo;

		if(_m_hiHeroInfo.actorLevel.heroSkillList.Count > 0)
		{
			_m_lSkillInfo = _m_hiHeroInfo.actorLevel.heroSkillList[0];
		}
		else
		{
			_m_lSkillInfo = null;
		}

		_m_btTeam = _team;

		_m_sConditionRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_heroInfo.actorLevel.condition_actor);

		if(null != _m_wtTexHero)
		{
			if(_m_hiHeroInfo.SkinRefInfo != null)
			{
				_m_wtTexHero.setTexture(_m_hiHeroInfo.SkinRefInfo.texIcon);
			}
			else
			{
				_m_wtTexHero.setTexture(_m_hiHeroInfo.actorRef.icon);
			}

			_m_wtTexHero.showWnd();
		}
		
		if(null != _m_wtTexBuild && _m_sConditionRef != null)
		{
			_m_wtTexBuild.setTexture(_m_sConditionRef.icon);
			_m_wtTexBuild.showWnd();
		}

		if(_m_lSkillInfo != null)
		{
			//技能
			LANRARIASkillRefObj skillRef = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_m_lSkillInfo.skill_id);
			
			if(skillRef != null )
			{
				if(null != _m_wtIconSKill)
				{
					_m_wtIconSKill.showWnd();
					_m_wtIconSKill.setTexture(skillRef.icon);
				}
			}
		}

		if(null != _m_wHeroIcon)
		{
			if(_m_hiHeroInfo != null && _m_hiHeroInfo.actorRef != null)
			{
				_m_wHeroIcon.setTexture(_m_hiHeroInfo.actorRef.small_icon);
				_m_wHeroIcon.showWnd();
			}
		}
		setHeroUIView();
	}
	public void refreshHeroItem()
	{
		if (_m_hiHeroInfo == null)
		{
			return;
		}
		setHeroUIView();
	}


	/// <summary>
	/// Chooses the mode as a click does and shows a notice when a hero cannot be unlocked. It
	/// records the converted start point and the start's local y inside the drag rect, which
	/// _onDragSelectButton uses as offsets. _m_bIsDraging is set even when the mode is NONE, so the
	/// later handlers also check the mode.
	/// </summary>
	public void _onBeginDragSelectButton(Vector2 _position)
	{
		_m_bIsDraging = true;

		_m_eMode = SelectMode.NONE;
		_m_bIsDragingActorView = false;
		_m_bIsDragingHeroUI = false;
		if(_m_hiHeroInfo.condition == null)
		{
			if(_m_hiHeroInfo.premise == null)
			{
				if(_m_btTeam.CanUnlockHero())
				{
					_m_eMode = SelectMode.CONDTION;
				}
				else
				{
					_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*upgrademaincity!"));
				}	
			}
		}
		else
		{
			if(_m_hiHeroInfo.heroState == EWCGHeroState.CAN_DISPATCH)
			{
				_m_eMode = SelectMode.HERO;
			}
		}

		if(_m_eMode == SelectMode.NONE)
		{
			return;
		}

		_m_vBeginPos = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_position);

		Vector2 _uiLocalPos;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.dragOpRectTs,_position,WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,out _uiLocalPos);
		_m_vStartMovePos = _uiLocalPos.y;
				
		WCGGGUIWndBattleBar.instance.setBattleGridItemDrag(this,_position);
		
		WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.PUT_HERO);
		
		
		if(null != _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
		}
	}

	private bool _m_bIsDraging;
	private WCGGGUIWndBattleGridHeroDragItem _m_wDragItem;

	private Vector2 _m_vBeginPos;
	private float _m_vStartMovePos;

	private float _m_fDragMinDisY;

	private bool _m_bIsDragingActorView;
	private bool _m_bIsDragingHeroUI;
	public void _onDragSelectButton(Vector2 _position)
	{
		if(!_m_bIsDraging || _m_eMode == SelectMode.NONE)
		{
			return;
		}

		Vector2 _curPos = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_position);

		// The current height in the drag rect's local space, built from the start's local y plus
		// the vertical movement; for example, a start at y 50 moved up by 180 gives 230.
		float _disY = _curPos.y - _m_vBeginPos.y + _m_vStartMovePos;

		float _scale = 1.0f;

		// Above the rect top, the scale falls linearly from 1 to _m_fMinScale. Example: with a
		// height of 200, a threshold of 100 and a minimum of 0.1, a height of 250 gives 1 − 50/100
		// × 0.9 = 0.55, and 300 gives 0.1.
		if(_disY > wnd.dragOpRectTs.rect.height)
		{
			_scale = Mathf.Clamp01(1.0f - (_disY - wnd.dragOpRectTs.rect.height) / _m_fDragMinDisY * (1.0f - _m_fMinScale));
		}

		// Past the threshold the item scale is 0 and the drag places in the world. The two phase
		// flags make each crossing select or clear only once.
		if(_disY > _m_fDragMinDisY + wnd.dragOpRectTs.rect.height)
		{
			_scale = 0.0f;
			if(!_m_bIsDragingActorView)
			{
				_m_bIsDragingActorView = true;
				_m_bIsDragingHeroUI = false;

				WCGGGUIWndBattleBar.instance.setSelectHero(this);
				
				if(_m_eMode == SelectMode.HERO)
				{				
					WCGSingleton<WCGPutActor>.instance.selectActor(_m_btTeam,_m_hiHeroInfo.actorRef,_m_hiHeroInfo.level,_m_hiHeroInfo.actorLevel);
				}
				else
				{
					WCGSingleton<WCGCreateBuilding>.instance.SelectHeroBuilding(_m_hiHeroInfo,_m_btTeam);
				}

				if(WCGGGUIWndBlood.instance.createBuildingOpBar != null)
				{
					WCGGGUIWndBlood.instance.createBuildingOpBar.hideWnd();
				}
			}

			if(_m_eMode == SelectMode.CONDTION)
			{	
				// The 6 is passed to refreshCreatePos as it stands.
				WCGSingleton<WCGCreateBuilding>.instance.refreshCreatePos(_position,6);	
			}
			else if(_m_eMode == SelectMode.HERO)
			{
				WCGSingleton<WCGPutActor>.instance.refreshCreatePos(_position);
			}
		}
		else
		{
			if(!_m_bIsDragingHeroUI)
			{
				_m_bIsDragingHeroUI = true;
				_m_bIsDragingActorView = false;

				WCGGGUIWndBattleBar.instance.disSelectHero(this);

				if(_m_eMode == SelectMode.HERO)
				{				
					WCGSingleton<WCGPutActor>.instance.clearSelect();
				}
				else
				{
					WCGSingleton<WCGCreateBuilding>.instance.clearSelect();
				}
				
			}
		}
		
		WCGGGUIWndBattleBar.instance.refreshItemDragPos(this,_scale,_position);

		if(null != _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
		}
	}
	public void _onDragEndSelectButton(Vector2 _position)
	{
		if(!_m_bIsDraging || _m_eMode == SelectMode.NONE)
		{
			return;
		}

		// The end delegate runs only when the drag finished in the world-placement phase.
		if(_m_bIsDragingActorView && _m_aDragHeroEndDelegate != null)
		{
			_m_aDragHeroEndDelegate(_position,this);
		}

		WCGGGUIWndBattleBar.instance.disSelectHero(this);

		_m_bIsDraging = false;
		_m_eMode = SelectMode.NONE;
		_m_bIsDragingHeroUI = false;
		_m_bIsDragingActorView = false;

		WCGGGUIWndBattleBar.instance.clearDrag(this);
		WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
		if(null != _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
		}
	}

	/// <summary>
	/// _onDragEndSelectButton clears _m_bIsDraging and the mode only after invoking the delegate,
	/// so this confirms only while those are still set and this item is the bar's last item.
	/// </summary>
	public void dealDragEnd()
	{
		if(!_m_bIsDraging || _m_eMode == SelectMode.NONE)
		{
			return;
		}
		
		if(WCGGGUIWndBattleBar.instance.HeroSubWnd.lastItem != this)
		{
			return;
		}

		if(_m_eMode == SelectMode.CONDTION)
		{				
			WCGSingleton<WCGCreateBuilding>.instance.ConfirmBuilding();
		}
		else if(_m_eMode == SelectMode.HERO)
		{				
			WCGSingleton<WCGPutActor>.instance.confirmHero();
		}

		WCGGGUIWndBattleBar.instance.clearDrag(this);
	}

	/// <summary>
	/// Resets the mode and phase flags but leaves _m_bIsDraging set; the drag handlers still ignore
	/// later events because the mode is NONE.
	/// </summary>
	public void dragDailure(Vector2 _vec)
	{
		if(_m_eMode == SelectMode.NONE)
		{
			return;
		}
		if(WCGGGUIWndBattleBar.instance.HeroSubWnd.lastItem == this)
		{
			WCGGGUIWndBattleBar.instance.disSelectHero(this);
		}
		_m_eMode = SelectMode.NONE;
		WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
		_m_bIsDragingHeroUI = false;
		_m_bIsDragingActorView = false;
		WCGGGUIWndBattleBar.instance.clearDrag(this);
	}

	public void playerAnimation(string _animName)
	{
		if(null == wnd || wnd.actorAnim == null)
		{
			return;
		}

		wnd.actorAnim.Play(_animName);
	}

	/// <summary>
	/// Defers the animation to the next frame, and the flag is cleared when it plays, so repeated
	/// calls in between queue one task.
	/// </summary>
	public void onBackCityDoneDeal()
	{
		if(_m_bIsBackCityDoneTrigger)
		{
			return;
		}

		_m_bIsBackCityDoneTrigger = true;

		ALMonoTaskMgr.instance.addNextFrameTask (ALCommonActionMonoTask.createCommonActionTask(delegate() {
			_m_bIsBackCityDoneTrigger = false;
			playerAnimation ("recyle_done");
		}));
	}

	public bool isTeamSkill
	{
		get
		{
			return false;
		}
	}

	public EWCGActorType actorType
	{
		get{
			return EWCGActorType.HERO;
		}
	}

	/// <summary>
	/// Hides dragHideList by scale and initializes only a WCGGGUIWndBattleGridHeroDragItem. It
	/// passes the drag rect's screen position, the pointer's screen position and the pointer's
	/// position in local space.
	/// </summary>
	public void onEnterDrag(_IBattleGridDragItemMove _dragMoveItem,Vector2 _screenPos)
	{
		if(null != wnd)
		{
			ALUGUICommon.setUIObjScale(wnd.dragHideList,0.0f);
		}

		if(_dragMoveItem == null || !(_dragMoveItem is WCGGGUIWndBattleGridHeroDragItem))
		{
			return;
		}
		_dragMoveItem.initDragState(this);

		Vector2 _worldPos2 = RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,wnd.dragOpRectTs.transform.position);
		Vector2 _uiLocalPos;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.dragOpRectTs,_screenPos,WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,out _uiLocalPos);

		_dragMoveItem.initPos(_worldPos2,_screenPos,_uiLocalPos);
	}

	/// <summary>
	/// Resets the moving item and brings dragHideList back to full scale.
	/// </summary>
	public void onExitDrag(_IBattleGridDragItemMove _dragMoveItem)
	{
		if(_dragMoveItem != null)
		{
			_dragMoveItem.reset();
		}

		if(null != wnd)
		{
			ALUGUICommon.setUIObjScale(wnd.dragHideList,1.0f);
		}
	}

	public void onRefreshDragItemPos(_IBattleGridDragItemMove _dragMoveItem,float _scale,Vector2 _screenPos)
	{
		if(_dragMoveItem == null)
		{
			return;
		}

		_dragMoveItem.setWndPos(_scale,_screenPos);
	}

	public void onRefreshDragItemScale(_IBattleGridDragItemMove _dragMoveItem,float _scale)
	{
		if(_dragMoveItem == null)
		{
			return;
		}

		_dragMoveItem.setWndScale(_scale);
	}

	/// <summary>
	/// Clears both selectors whatever the mode, hides the drag-cancel view and returns the stage to
	/// a normal operation.
	/// </summary>
	public void onClearDrag()
	{
		WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
		WCGGGUIWndBattleBar.instance.disSelectHero(this);
		WCGSingleton<WCGPutActor>.instance.clearSelect();
		WCGSingleton<WCGCreateBuilding>.instance.clearSelect();
		_AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
	}

	/// <summary>
	/// Created on each view or skill press or release, with the serial at that moment. deal points
	/// the camera at the hero's ViewPos and requeues itself for the next frame, stopping once the
	/// view is unfixed, a newer serial exists or the actor is gone.
	/// </summary>
	public class WCGGGUIFixedHeroViewMonoTask:_IALBaseMonoTask
	{
		private long serialize;
		private WCGGGUIWndBattleGridHeroItem heroItem;
		
		public WCGGGUIFixedHeroViewMonoTask(long _serialize,WCGGGUIWndBattleGridHeroItem _heroItem)
		{
			serialize = _serialize;
			heroItem = _heroItem;
			// Every task construction also bumps the camera control's drag-op serial.
			WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
		}
		public void deal()
		{
			if(heroItem == null || heroItem.HeroInfo == null || heroItem.HeroInfo.actorLogic == null)
			{
				return;
			}
			
			if(!heroItem._m_bFixedView)
			{
				return;
			}
			
			if(serialize != heroItem._m_lSerialize)
			{
				return;
			}

			WCGSingleton<WCGBattleCameraControl>.instance.setViewWorld(heroItem.HeroInfo.actorLogic.ViewPos);
			
			ALMonoTaskMgr.instance.addNextFrameTask (this);
		}
	}
}
