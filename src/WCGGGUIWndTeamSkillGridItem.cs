/*
 * Drives one team-skill button in the battle bar: it shows the skill's icon, name, cooldown and
 * costs, and turns presses, clicks, long presses and drags into selection and skill use. A drag
 * starts in a near mode where the button's parts follow the finger and shrink; once the horizontal
 * distance passes a radius derived from screen width, it switches to a building mode that selects
 * the skill through the battle bar, shows the cancel area and feeds screen positions to
 * WCGUseSkill. Ending a drag in building mode raises DragTeamSkillEnd, otherwise the button rolls
 * back to idle. The drag-item interface methods let the battle bar position a separate floating
 * drag item that mirrors this skill.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class WCGGGUIWndTeamSkillGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTeamSkillGridItem>,_IBattleGridDragItem{
	private TeamSkillObj _m_sSkillObj;
	private WCGGuiWndSprite _m_sSkillIcon;
	/// <summary>
	/// Bumped on every press or release so a delayed task can tell whether it belongs to the latest
	/// press.
	/// </summary>
	private int _m_iPressSerialize;
	/// <summary>
	/// Horizontal distance in screen pixels a drag must exceed to enter building mode.
	/// </summary>
	private float _m_fDragDetectionRadius;
	/// <summary>
	/// Set on drag begin and cleared on end or failure; drag and end events arriving without a
	/// begin are ignored.
	/// </summary>
	private bool _m_bIsDraging;
	/// <summary>
	/// True while the drag is past the detection radius and the skill is being aimed rather than
	/// the button moved.
	/// </summary>
	private bool _m_bIsDragingBuilding;

	public System.Action<Vector2, WCGGGUIWndTeamSkillGridItem> _m_aDragTeamSkillEnd = null;
	private Vector2 _m_vBeginPos = Vector2.zero;
	public System.Action<Vector2, WCGGGUIWndTeamSkillGridItem> DragTeamSkillEnd
	{
		get{return _m_aDragTeamSkillEnd;}
		set{_m_aDragTeamSkillEnd = value;}	
	}
	public TeamSkillObj SkillObj
	{
		get { return _m_sSkillObj; }
	}
	/// <summary>
	/// Fixed answers for the drag-item interface: this button always stands for a team skill and no
	/// actor type.
	/// </summary>
	public bool isTeamSkill
	{
		get{return true;}
	}
	public EWCGActorType actorType
	{
		get{return EWCGActorType.NONE;}
	}
	public WCGGGUIWndTeamSkillGridItem(WCGGGUIMonoTeamSkillGridItem _wnd): base(_wnd){
		
	}



	protected override void _onDiscard(){
		if(_m_sSkillIcon != null){
			_m_sSkillIcon.discard();
		}
		_m_sSkillIcon = null;
		_m_aDragTeamSkillEnd = null;
	}
	protected override void _onHideWnd(){}
	protected override void _onReset(){
		_m_aDragTeamSkillEnd = null;
	}
	protected override void _onShowWnd(){
		setAnimationPlay("team_skill_show");
	}
	protected override void _onWndInitDone(){
		if(wnd == null){
			return;
		}
		
		if(wnd.skill_icon != null){
			_m_sSkillIcon = new WCGGuiWndSprite(wnd.skill_icon);
		}
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSkill, OnClickSkill);
		GarvaFen.ALUGUICommon.combineBtnPress(wnd.btnSkill, OnPressSkill);
		GarvaFen.ALUGUICommon.combineBeginDrag(wnd.btnSkill, OnBeginDargSkill);
		GarvaFen.ALUGUICommon.combineDrag(wnd.btnSkill, OnDargSkill);
		GarvaFen.ALUGUICommon.combineEndDrag(wnd.btnSkill, OnEndDargSkill);
		// Derived once at init from the screen width, e.g. 1080 pixels times a rate of 0.1 gives
		// 108.
		_m_fDragDetectionRadius = Screen.width * wnd.dragTriggerWidthRate;
		GarvaFen.ALUGUICommon.combineBtnLongPress(wnd.btnSkill, _onLongPressUseButton);
	}
	protected void OnBeginDargSkill(Vector2 _position){
		_m_vBeginPos = _position;
		_m_bIsDraging = true;
		_m_bIsDragingBuilding = false;
		setAnimationPlay("in_selected");
		// An open tooltip is closed so it does not stay over the battlefield during the drag.
		if(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.hideTip();
		}
		WCGGGUIWndBattleBar.instance.setBattleGridItemDrag(this,_position);
		WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.TEAM_SKILL);
		
		if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
		}
	}

	private void OnDargSkill(Vector2 _position){
		if(!_m_bIsDraging){
			return;
		}
		float _fScale = 0;
		if(_isOutDragDetectionRadius(_position,out _fScale)){
			// The selection, cancel-rectangle and drag-item setup run only on the first move past
			// the radius, not on every drag event.
			if(!_m_bIsDragingBuilding )
			{
				// Selects through the battle bar only if this button is not already its team-skill
				// grid's last selected item, so a click-selected skill is not selected again.
				if(WCGGGUIWndBattleBar.instance.LastSelectTeamSkillGrid == null
                    || (WCGGGUIWndBattleBar.instance.LastSelectTeamSkillGrid != null && WCGGGUIWndBattleBar.instance.LastSelectTeamSkillGrid.lastItem != this)){
	                WCGGGUIWndBattleBar.instance.setSelectSkill(this,true);
	            }
                if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow != null)
				{
					_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow(true);
				}
				_m_bIsDragingBuilding = true;
				WCGGGUIWndBattleBar.instance.setBattleGridItemDrag(this,_position);
			}
			// Scale 0 hides the floating drag item while the skill is being aimed.
			WCGGGUIWndBattleBar.instance.refreshItemDragScale(this,0);
			WCGSingleton<WCGUseSkill>.instance.onDragScreenPos(_position);
			if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
			{
				_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
			}
		}else{
			// Back inside the radius the button's parts follow the finger and shrink, the skill is
			// deselected, and the pressed animation is replayed only when returning from building
			// mode.
			_chgDragGoPos(_chgTouchPosToLocalPos(_position));
			WCGGGUIWndBattleBar.instance.refreshItemDragPos(this,_fScale,_position);
            WCGGGUIWndBattleBar.instance.disSelectSkill(this);
            if(_m_bIsDragingBuilding)
			{
				setAnimationPlay("in_selected");
			}
			_m_bIsDragingBuilding = false;
			if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow != null)
			{
				_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow(false);
			}
		}
	}

	
	/// <summary>
	/// Only the x axis counts. With a radius of 100 and dragGOMinScale 0.5, a distance of 40 gives
	/// max(1 - 0.4 * 0.5, 0.5) = 0.8; at 100 it gives 0.5; beyond 100 it reports out with scale 0.
	/// </summary>
	private bool _isOutDragDetectionRadius(Vector2 _position,out float _scale){
		float _fDis = Math.Abs(_position.x - _m_vBeginPos.x);
		bool _isOut = _fDis > _m_fDragDetectionRadius;
		if(!_isOut){
			_scale =Math.Max(1f -  _fDis / _m_fDragDetectionRadius * (1f - wnd.dragGOMinScale), wnd.dragGOMinScale);
		}else{
			_scale = 0;
		}
		return _isOut;
	}

	private Vector2 _chgTouchPosToLocalPos(Vector2 _screenPos){
		Vector2 Pos;
		// Converts into this item's own rectangle using the full canvas camera; a failed
		// conversion yields zero, which snaps the parts back to rest.
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out Pos)
			){
			 return Pos;
		}else{
			return Vector2.zero;
		}
	}

	private void _chgDragGoPos(Vector2 _Pos){
		if(wnd == null || wnd.dragChgScaleGoList == null){
			return;
		}
		for(int i = 0; i < wnd.dragChgScaleGoList.Count; ++i){
			wnd.dragChgScaleGoList[i].anchoredPosition = _Pos;
		}
	}
	private void _chgDragGOScale(float _scale){
		if(wnd == null || wnd.dragChgScaleGoList == null){
			return;
		}
		for(int i = 0; i < wnd.dragChgScaleGoList.Count; ++i){
			ALUGUICommon.setUIObjScale(wnd.dragChgScaleGoList[i], _scale);
		}
	}

	private void OnEndDargSkill(Vector2 _position){
		if(!_m_bIsDraging){
			return;
		}
		// Only a building-mode drag is handed on as a skill release; a short drag just returns the
		// button to idle.
		if(_m_bIsDragingBuilding){
			if(_m_aDragTeamSkillEnd != null){
				_m_aDragTeamSkillEnd(_position,this);
			}
		}else{
			rollback();
		}
		_m_bIsDraging = false;
		_m_bIsDragingBuilding = false;
		// Restores the dragged parts' scale and position whatever mode the drag ended in.
		_chgDragGOScale(1);
		_chgDragGoPos(Vector2.zero);
		WCGGGUIWndBattleBar.instance.clearDrag(this);
		if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
		}
	}

	public void beginDargSkill(Vector2 _vec){
		OnBeginDargSkill(_vec);
	}
	public void dargSkill(Vector2 _vec){
		OnDargSkill(_vec);
	}

	/// <summary>
	/// Cancels a drag from outside: deselects, hides the cancel view, puts the stage back into
	/// NormalStageOp and clears both drag flags.
	/// </summary>
	public void dragDailure(Vector2 _vec){
		WCGGGUIWndBattleBar.instance.disSelectSkill(this);
		WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
		_AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
		backToIdle();
		_m_bIsDraging = false;
		_m_bIsDragingBuilding = false;
		if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_vec);
		}
	}
	public void dragEnd(Vector2 _vec){
		OnEndDargSkill(_vec);
	}

	private void _onLongPressUseButton()
	{
		if(_m_sSkillObj == null)return;
		// No tooltip while a drag is under way, since the long press would otherwise fire
		// mid-drag.
		if(_m_bIsDraging == true) return;
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.showTeamskillToolTip(_m_sSkillObj);
	}
	private void OnClickSkill(GameObject _go){
		//增加GridItem对该item的选中
		WCGGGUIWndBattleBar.instance.setSelectSkill(this, false);
	}
	private void OnPressSkill(bool _press,PointerEventData _pressInfo){
		_m_iPressSerialize++;
		// Each press queues a check after a 1.5 delay carrying the counter value at that moment; a
		// later press or release changes the counter so the older check returns early.
		GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(()=>ShowSkillIntroduce(_m_iPressSerialize)),1.5f);
		if(!_press && _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.hideTip();
		}
	}

	private void ShowSkillIntroduce(int _opNum){
		if(_opNum != _m_iPressSerialize){
			return;
		}
		
	}

	public void setdisCardShow(){
		if(null == wnd)return;
		setAnimationPlay("team_skill_hide");
		// Discard is delayed by the mono's discardAnimTime so the hide animation can finish first.
		ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(discard),wnd.discardAnimTime);
	}
	public StageOperation dealSelect(bool _isDragSelect){
		// Installs the operation on the battle stage and returns it; a drag select skips the
		// selected animation because the drag has already played in_selected.
		UseSkillStageOp op = new UseSkillStageOp(_m_sSkillObj);
		_AWCGGStageBattle.instance.SetOperationState(op);
		if(wnd != null && wnd.anim != null){
			if(!_isDragSelect){
				setAnimationPlay("selected");
			}
		}
		return op;
	}

	public void rollback(){
		// While aiming in building mode the selected look is kept; only outside it does the button
		// return to idle.
		if(_m_bIsDragingBuilding){
			return;
		}
		backToIdle();
	}

	public void backToIdle(){
		if(wnd != null && wnd.anim != null){
			setAnimationPlay("idle");
		}
	}

	public void pressAnim(){
		if(wnd != null && wnd.anim != null){
			setAnimationPlay("press");
		}
	}
	private void setAnimationPlay(string _str){
		if(wnd == null || wnd.anim == null){
			return;
		}
		wnd.anim.Play(_str, PlayMode.StopAll);
	}

	/// <summary>
	/// A mono without skill_icon leaves _m_sSkillIcon null; the icon is then skipped.
	/// </summary>
	public void setSkillObj(TeamSkillObj _skillObj){
		_m_sSkillObj = _skillObj;
		if(_m_sSkillObj == null){
			return;
		}
		if(_m_sSkillIcon != null){
			_m_sSkillIcon.showWnd();
		}
		if(_m_sSkillObj.SkillRef != null){
			if(_m_sSkillIcon != null){
				_m_sSkillIcon.setTexture(_m_sSkillObj.SkillRef.skill_icon);
			}
			// Both lists get the same test: with use_num above zero the show list is scaled to 1
			// and the hide list to 0, otherwise the reverse.
			_randomSkillShow(_m_sSkillObj.SkillRef.use_num > 0);
			_randomSkillHide(_m_sSkillObj.SkillRef.use_num > 0);
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sSkillObj.SkillRef.name));
		}
	}

	public void refreshProgress(){
		if(wnd == null || _m_sSkillObj == null){
			return;
		}
		GarvaFen.ALUGUICommon.setSliderScale(wnd.skill_progress, _m_sSkillObj.cdProgress);
		// A UseMaxNum of -1 hides the use counter; any other value is shown as is.
		if(_m_sSkillObj.UseMaxNum != -1)
		{
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.useNumShowList, 1);
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.useNumText, _m_sSkillObj.UseMaxNum);
		}
		else{
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.useNumShowList, 0);
		}

		// reset_cost picks one of three panels: 0 shows the name, -1 shows the cannot-reset
		// marker, and any other value shows the cost divided by 100, e.g. 350 shows 3.
		if(_m_sSkillObj.reset_cost == 0)
		{
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectName,1);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectCost,0);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.cdCantRestShow,0);
		}
		else if(_m_sSkillObj.reset_cost == -1)
		{
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectName,0);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectCost,0);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.cdCantRestShow,1);
		}
		else
		{
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectName,0);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectCost,1);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.cdCantRestShow,0);
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.extraCostText,_m_sSkillObj.reset_cost / 100);
		}

	}

	private void _randomSkillShow(bool _show){
		if(wnd.random_skill_show_list != null){
			float value = _show ? 1f : 0f;
			for (int i = 0; i < wnd.random_skill_show_list.Count; i++)
			{
				GarvaFen.ALUGUICommon.setUIObjScale(wnd.random_skill_show_list[i], value);
			}
		}
	}

	private void _randomSkillHide(bool _hide){
		if(wnd.random_skill_hide_list != null){
			float value = _hide ? 0f : 1f;
			for (int i = 0; i < wnd.random_skill_hide_list.Count; i++)
			{
				GarvaFen.ALUGUICommon.setUIObjScale(wnd.random_skill_hide_list[i], value);
			}
		}
	}

	///--<summary>
	///--<para>拖拽进入工作台</para>
	///--</summary>
	public void onEnterDrag(_IBattleGridDragItemMove _dragMoveItem, UnityEngine.Vector2 _position){
		// Only a WCGGGUIWndBattleTeamSkillDragItem is accepted; it takes this skill and appears at
		// scale 1 over this button's screen point while the button's dragHideList parts are
		// hidden.
		if(_dragMoveItem == null || (_dragMoveItem as WCGGGUIWndBattleTeamSkillDragItem) == null) return;
		WCGGGUIWndBattleTeamSkillDragItem item = _dragMoveItem as WCGGGUIWndBattleTeamSkillDragItem;
		//显示状态/宽高
		item.showWnd();
		item.setSkillObj(_m_sSkillObj);
		item.setWndPos(1,RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,go.transform.position));
		ALUGUICommon.setUIObjScale(wnd.dragHideList,0f);
	}

	///--<summary>
	///--<para>拖拽退出工作台</para>
	///--</summary>
	public void onExitDrag(_IBattleGridDragItemMove _dragMoveItem){
		if(_dragMoveItem == null || null == wnd) return;
		// Resets the floating item and shows this button's hidden parts again.
		_dragMoveItem.reset();
		ALUGUICommon.setUIObjScale(wnd.dragHideList,1f);
	}

	///--<summary>
	///--<para>更新拖拽wndItem的位置</para>
	///--</summary>
	public void onRefreshDragItemPos(_IBattleGridDragItemMove _dragMoveItem, float _scale ,Vector2 _screenPos){
		if(_dragMoveItem == null) return;
		_dragMoveItem.setWndPos(_scale,_screenPos);
	}

	///--<summary>
	///--<para>更新拖拽wndItem的缩放</para>
	///--</summary>
	public void onRefreshDragItemScale(_IBattleGridDragItemMove _dragMoveItem, float _scale ){
		if(_dragMoveItem == null) return;
		_dragMoveItem.setWndScale(_scale);
	}

	///--<summary>
	///--描述：清除该item移动的所有状态和数据
	///--<para>拖拽出了当前工作台</para>
	///--</summary>
	public void onClearDrag(){
		// Returns selection, cancel view and stage operation to their normal state once the drag
		// has left this bar.
		WCGGGUIWndBattleBar.instance.disSelectSkill(this);
		WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
		_AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
	}
}
