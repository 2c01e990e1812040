/*
 * Shows one hero skill button with its icon and cooldown fill, and turns press, click and drag
 * input on its drag button into hero skill use. setSkillInfo has to run before input arrives: it
 * stores the skill info, turns the skill's fractional screen offsets into pixels and sets the
 * icon. Pressing enters a UseHeroSkillStageOp operation state and releasing quits it. A click
 * picks a target through the actor's AI and uses the skill at that target's position. Dragging
 * moves the skill indicator to the ground point under the offset pointer, and ending the drag uses
 * the skill there unless the cancel window reports the pointer inside its hero-skill cancel rect.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GarvaFen;
using LitJson;
using UnityEngine.Events;

public class WCGGGUIWndActorSkillReleaseGrid
	: _AWCCGGGUIBasicSubWnd<WCGGGUIMonoActorSkillReleaseGrid>
{
	/// <summary>
	/// Set only by setSkillInfo and cleared by reset and discard; the press, click and cooldown
	/// paths return early while it is null.
	/// </summary>
	WCGActorUseSkillInfo _m_siSkillInfo = null;
	WCGGuiWndSprite _m_wtSpriteIconWnd = null;

	Vector2 _m_sStartDragPos;
	/// <summary>
	/// Screen-pixel offsets added to the pointer before projecting to the ground. For example, a
	/// horizontal_off_set of 0.1 on a 1920-pixel-wide screen gives 192 pixels.
	/// </summary>
	float _m_fHorizontal_off_set = 0.0f;
	float _m_fVertical_off_set = 0.0f;
	/// <summary>
	/// Shared between the press and drag handlers: press creates it, begin-drag reuses it if
	/// present, and release quits and clears it.
	/// </summary>
	UseHeroSkillStageOp _m_soCurDragOpStage = null;// 当前的拖动释放资源

	public WCGGGUIWndActorSkillReleaseGrid(WCGGGUIMonoActorSkillReleaseGrid _containerMono)
		: base(_containerMono)
	{
		_m_soCurDragOpStage = null;
	}
	#region override
	protected override void _onShowWnd()
	{ }

	protected override void _onHideWnd()
	{ }

	protected override void _onReset()
	{
		if(_m_wtSpriteIconWnd != null)
		{
			_m_wtSpriteIconWnd.discardTexture();
		}
		_m_siSkillInfo = null;
		_m_soCurDragOpStage = null;
	}

	protected override void _onDiscard()
	{
		if(_m_wtSpriteIconWnd != null)
		{
			_m_wtSpriteIconWnd.discard();
		}
		_m_wtSpriteIconWnd = null;
		_m_siSkillInfo = null;
		_m_soCurDragOpStage = null;
	}

	protected override void _onWndInitDone()
	{
		if (null == wnd)
		{
			return;
		}	
		if(null != wnd.icon)
		{
			_m_wtSpriteIconWnd = new WCGGuiWndSprite(wnd.icon);
		}
		// All five handlers hang on the same button, so one touch can raise press, drag and click
		// events in turn, and they coordinate only through _m_soCurDragOpStage.
		ALUGUICommon.combineBtnClick(wnd.btnDrag, _onClickItem);
		ALUGUICommon.combineBeginDrag(wnd.btnDrag, _onBeginDragItem);
		ALUGUICommon.combineDrag(wnd.btnDrag, _onDragItem);
		ALUGUICommon.combineEndDrag(wnd.btnDrag, _onEndDragItem);
		ALUGUICommon.combineBtnPress(wnd.btnDrag, _onPressBtn);
		setScale();
	}
	#endregion

	public void setSkillInfo(WCGActorUseSkillInfo _skillInfo)
	{
		_m_siSkillInfo = _skillInfo;

        // Screen size is read once here, so the pixel offsets follow a resolution change only
        // after setSkillInfo is called again.
        _m_fHorizontal_off_set = _m_siSkillInfo.heroSkill.horizontal_off_set * Screen.width;
        _m_fVertical_off_set = _m_siSkillInfo.heroSkill.vertical_off_set * Screen.height;
        if (_m_wtSpriteIconWnd != null)
        {
            _m_wtSpriteIconWnd.setTexture(_m_siSkillInfo.skillRef.icon);
        }
	}

	public void refreshCDProgress()
	{
		if (null == wnd || _m_siSkillInfo == null || _m_siSkillInfo.skillObj == null)
		{
			return;
		}
        // The fill shows the remaining cooldown as one minus the progress: a progress of 0.25
        // gives a fill scale of 0.75.
        ALUGUICommon.setSliderScale(wnd.icon_cd_fill, 1.0f - _m_siSkillInfo.skillObj.getCDProgress());
	}

	public void setScale(float _scale = 1.0f)
	{
		if (null == wnd)
		{
			return;
		}

		// A bound of zero or less turns that clamp off. Max is applied before min, so min wins if
		// they cross: scale 2 with max 1.5 and min 0.8 gives 1.5.
		if (wnd.maxScale > 0)
		{
			_scale = Mathf.Min(_scale, wnd.maxScale);
		}

		if (wnd.minScale > 0)
		{
			_scale = Mathf.Max(_scale, wnd.minScale);
		}
		ALUGUICommon.setUIObjScale(wnd, _scale);
	}

	#region 交互事件
	void _onPressBtn(bool _isPress,PointerEventData _EventDatas)
	{
		if (_isPress)
		{
			if(_m_siSkillInfo == null || _m_siSkillInfo.heroSkill == null || _m_siSkillInfo.actorLogic == null)
			{
				Debug.LogError("hero skill is null");
				return;
			}

			if (!_m_siSkillInfo.canUseHeroSkill())
			{
				_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*skill_in_cd"));
				return;
			}
			
			// Each press makes a fresh stage that replaces any earlier one and becomes the
			// battle's current operation state.
			_m_soCurDragOpStage = new UseHeroSkillStageOp(_m_siSkillInfo, false);
			_AWCGGStageBattle.instance.SetOperationState(_m_soCurDragOpStage);
		}
		else
		{
			_AWCGGStageBattle.instance.quitOperationState(_m_soCurDragOpStage);
			_m_soCurDragOpStage = null;
		}
	}

	void _onClickItem(GameObject _go)
	{
		if(_m_siSkillInfo == null)
		{
			Debug.LogError("hero skill is null");
			return;
		}

        if (!_m_siSkillInfo.canUseHeroSkill())
		{
			_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*skill_in_cd"));
			return;
		}
		
		if (_m_siSkillInfo.heroSkillTarInfo == null)
		{
			_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unable_to_search_target"));
			return;
		}

		// If no target comes back, a notice is shown and the skill is not used.
		_AWCGAIBasicTarInfo tarInfo = _m_siSkillInfo.heroSkillTarInfo.selectTar(_m_siSkillInfo.actorLogic.AI, 0);
		if (tarInfo == null)
		{
			_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*search_target_faild"));
			return;
		}

		WCGSingleton<WCGBattleInteract>.instance.UseHeroSkill(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, _m_siSkillInfo, tarInfo.tarPos);
	}

	void _onBeginDragItem(Vector2 _pos)
	{
		if (null == wnd || _m_siSkillInfo.actorLogic == null)
		{
			return;
		}

		// Reusing the stage created by the press keeps one operation state across press and drag,
		// instead of starting a second one.
		if(_m_soCurDragOpStage == null)
		{
			_m_soCurDragOpStage = new UseHeroSkillStageOp(_m_siSkillInfo, false);
		}
		
		_AWCGGStageBattle.instance.SetOperationState(_m_soCurDragOpStage);
		// The actor's view height is passed in, so the indicator lands on the horizontal plane at
		// the actor's height.
		WCGSingleton<WCGUseHeroSkill>.instance.setSKillIndicatorByWorldPos(_getGroundPos(_pos, _m_siSkillInfo.actorLogic.ViewPos.y));
		// The raw pointer position is passed on; the offset added inside _getGroundPos changes
		// only its own copy of the Vector2.
		if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos.Invoke(_pos);
		}
	}

	void _onDragItem(Vector2 _pos)
	{
		if (null == wnd || _m_siSkillInfo.actorLogic == null)
		{
			return;
		}

		WCGSingleton<WCGUseHeroSkill>.instance.setSKillIndicatorByWorldPos(_getGroundPos(_pos, _m_siSkillInfo.actorLogic.ViewPos.y));
		if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos.Invoke(_pos);
		}
	}

	void _onEndDragItem(Vector2 _pos)
	{
		if (null == wnd || _m_siSkillInfo.actorLogic == null)
		{
			return;
		}
		Vector3 pos = _getGroundPos(_pos, _m_siSkillInfo.actorLogic.ViewPos.y);
		WCGSingleton<WCGUseHeroSkill>.instance.setSKillIndicatorByWorldPos(pos);
		if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
		{
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos.Invoke(_pos);
		}

		// The cancel check also uses the raw, un-offset pointer position, while the skill is used
		// at the offset ground point.
		if (!WCGGGUIWndBattleDragCancel.instance.inHeroSkillCancelRect(_pos))
		{
			_m_siSkillInfo.useSkill(pos);
		}
 	}

	/// <summary>
	/// Public entry points so other code can drive this grid's drag behaviour with its own pointer
	/// positions.
	/// </summary>
	public void onBeginDragItem(Vector2 _pos)
	{
		_onBeginDragItem(_pos);
	}

	public void onDragItem(Vector2 _pos)
	{
		_onDragItem(_pos);
	}
	#endregion

	#region tool
	protected Vector3 _getGroundPos(Vector2 _uiPos, float _height)
	{
		if (_m_siSkillInfo != null)
		{
			// The offset is applied only once skill info exists, which is also when it was
			// computed.
			_uiPos.x += _m_fHorizontal_off_set;
			_uiPos.y += _m_fVertical_off_set;
		}

		Ray taplay = WCGCameraController.instance.controlCamera.ScreenPointToRay(_uiPos);
		Vector3 cameraForward = WCGCameraController.instance.controlCamera.transform.forward.normalized;

		Vector3 pos = taplay.GetPoint(0);

		// Starts at the ray origin on the camera's near plane and slides along the camera's
		// forward axis until y equals _height. For an origin at y 20, a height of 0 and forward.y
		// of -0.5, the step is (0 - 20) / -0.5 = 40, giving y = 20 + 40 × -0.5 = 0.
		return pos + (_height - pos.y) / cameraForward.y * cameraForward;
	}
	#endregion
}
