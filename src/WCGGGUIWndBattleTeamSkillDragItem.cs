/*
 * Drives the dragged copy of a team skill icon in battle. setSkillObj binds a TeamSkillObj and
 * fills its icon and name. refreshProgress redraws cooldown, use count and reset cost from that
 * object. setWndPos moves and scales the item under the pointer during a drag, while reset and
 * _onReset hide the drag visuals and return the item to local zero.
 */
using UnityEngine;

public class WCGGGUIWndBattleTeamSkillDragItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleTeamSkillDragItem>,_IBattleGridDragItemMove {
	private TeamSkillObj _m_sSkillObj;

	private WCGGuiWndSprite _m_sSkillIcon;
	
	public WCGGGUIWndBattleTeamSkillDragItem (WCGGGUIMonoBattleTeamSkillDragItem _wnd) : base(_wnd)
	{
	}

	public RectTransform wndRect
	{
		get
		{
			return this.rectTransform;
		}
	}

	#region implement abstract inherited from _ALMonoGUIWnd
	protected override void _onShowWnd ()
	{
	}
	protected override void _onHideWnd ()
	{	
	}
	/// <summary>
	/// Scale 0 on scaleListWhenDrag hides the drag visuals. reset does the same two steps, so
	/// either path leaves the item hidden at its parent's origin.
	/// </summary>
	protected override void _onReset ()
	{
		GarvaFen.ALUGUICommon.setUIObjScale (wnd.scaleListWhenDrag, 0);
		go.transform.localPosition = Vector3.zero;
	}
	protected override void _onDiscard ()
	{
		if(_m_sSkillIcon != null)
		{
			_m_sSkillIcon.discard();
		}
		_m_sSkillIcon = null;
	}
	protected override void _onWndInitDone ()
	{
		if(wnd.skill_icon != null)
		{
			_m_sSkillIcon = new WCGGuiWndSprite(wnd.skill_icon);
		}
	}
	#endregion

	#region implement interface
	public void reset ()
	{
		GarvaFen.ALUGUICommon.setUIObjScale (wnd.scaleListWhenDrag, 0);
		go.transform.localPosition = Vector3.zero;
	}
	
	public void initDragState (_IBattleGridDragItem _dragItem)
	{
	}
	
	public void initPos (Vector2 _startPos, Vector2 _initUIPos, Vector2 _dragPointLocalPos)
	{
	}
	
	/// <summary>
	/// Scale is applied before the conversion. The conversion uses this rect itself as reference,
	/// so localPos is the pointer's offset from the item's pivot. Adding it to anchoredPosition
	/// moves the pivot onto the pointer: a pointer 30 units right of the pivot shifts the item 30
	/// right.
	/// </summary>
	public void setWndPos (float _scale, Vector2 _screenPos)
	{
		GarvaFen.ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag,_scale);
		Vector2 localPos;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform,_screenPos,WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,out localPos);
		GarvaFen.ALUGUICommon.setUIPos(this.rectTransform,rectTransform.anchoredPosition + localPos);
	}
		
	public void setWndScale (float _scale)
	{
		GarvaFen.ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag,_scale);
	}
	
	public void refresh ()
	{
		refreshProgress ();
	}
	#endregion

	/// <summary>
	/// Does nothing until both the window and a skill object exist, so calling it before
	/// setSkillObj changes nothing.
	/// </summary>
	public void refreshProgress()
	{
		if(wnd == null || _m_sSkillObj == null)
		{
			return;
		}
		GarvaFen.ALUGUICommon.setSliderScale(wnd.skill_progress,this._m_sSkillObj.cdProgress);
		// -1 hides the use-count row; any other value, including 0, is shown as text.
		if(_m_sSkillObj.UseMaxNum != -1)
		{
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.useNumShowList,1);
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.useNumText,this._m_sSkillObj.UseMaxNum);
		}
		else
		{
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.useNumShowList,0);
		}
		
		// reset_cost selects exactly one of three rows. In the cost case the value is divided by
		// 100 before display, so 500 shows as 5.
		if(_m_sSkillObj.reset_cost == 0)
		{//可用
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectName,1);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectCost,0);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.cdCantRestShow,0);
		}
		else if(_m_sSkillObj.reset_cost == -1)
		{//需要战斗结束才能解CD
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectName,0);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectCost,0);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.cdCantRestShow,1);
		}
		else
		{//消耗结晶解CD
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectName,0);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectCost,1);
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.cdCantRestShow,0);
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.extraCostText,_m_sSkillObj.reset_cost/100);
		}
	}

	/// <summary>
	/// A null object is still stored and stops later refreshes. Icon and name are replaced only
	/// when SkillRef is present; otherwise the previous ones remain.
	/// </summary>
	public void setSkillObj(TeamSkillObj _skillObj)
	{
		_m_sSkillObj = _skillObj;
		if(_m_sSkillObj == null)
		{
			return;
		}
		_m_sSkillIcon.showWnd();
		if(_m_sSkillObj.SkillRef != null)
		{
			_m_sSkillIcon.setTexture(_m_sSkillObj.SkillRef.skill_icon);
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName,WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sSkillObj.SkillRef.name));
		}
	}

}
