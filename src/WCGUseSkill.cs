/*
 * Runs the aiming phase of a team skill, from selection through dragging the target point to
 * casting or cancelling. `SelectSkill` stores the skill, turns its offsets into pixels, takes
 * pooled range markers and starts a per-frame task that highlights actors inside the radius. Drag
 * calls move a screen point, which `GetPos` projects onto the ground; `RefreshSkill` moves the
 * markers there when the rounded ground cell changes. `ConfirmSkill` checks cooldown and cost
 * before issuing the skill at that point, and `ClearSelect` resets everything and returns the
 * markers to the pool. `_m_iOpSerialize` rises on every select, drag start, drag end and clear;
 * each self-requeuing task remembers the serial it was created with and stops once the value
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGUseSkill : WCGSingleton<WCGUseSkill>
{
	/// <summary>
	/// Generation counter read by the next-frame tasks; any increment ends every task created
	/// before it.
	/// </summary>
	private int					_m_iOpSerialize = 0;
	private _AWCGBasicRangeTagMono _m_sRangeTag;
	private _AWCGBasicRangeTagMono _m_sMaxRangeTag;

	/// <summary>
	/// Pixel offsets added to the aim point before projection, computed in `SelectSkill` from
	/// screen-size fractions.
	/// </summary>
	private float				_m_fHorazontalOffset = 0;
	private float				_m_fVerticalOffset = 0;

	private TeamSkillObj		_m_sSkillObj = null;
	private Vector2       		_m_vScreenPos;
	/// <summary>
	/// Last projected ground cell, used by `RefreshSkill` to skip unchanged positions.
	/// `SelectSkill` sets it to (-100, -100) so the first refresh always moves the markers.
	/// </summary>
	private DLMapPos			_m_vHitPos = new DLMapPos();
	private DLMapPos			_m_vCreatePoint = new DLMapPos();

	/// <summary>
	/// Scratch list of actors found in range this frame; `_m_lLastActorList` holds those currently
	/// highlighted.
	/// </summary>
	private List<WCGActorLogic> _m_lRangeActorList = new List<WCGActorLogic>();
	private List<WCGActorLogic> _m_lLastActorList = new List<WCGActorLogic>();
	/// <summary>
	/// Squared radius divided by 10000 for comparison with `DLMapPos.SqrDistance`; e.g. radius 300
	/// gives 90000 / 10000 = 9.
	/// </summary>
	private long				_m_lSqrDis = 0;

	public GameObject SkillGo
	{
		get { return null == _m_sRangeTag ? null : _m_sRangeTag.gameObject; }
	}
	
	public GameObject MaxSkillGo
	{
		get { return null == _m_sMaxRangeTag ? null : _m_sMaxRangeTag.gameObject; }
	}

	public Vector2 screenPos
	{
		get { return _m_vScreenPos; }
	}

	public int OpSerialize
	{
		get { return _m_iOpSerialize; }
	}
	
	/// <summary>
	/// Shows a pooled skill prompt and returns it to the pool after `team_skill_show_time` / 1000
	/// (e.g. 1500 becomes 1.5). If the pool yields nothing, no prompt is shown.
	/// </summary>
	public void showTeamSkillPrompt(Vector3 _pos, WCGGSpriteIndex _skillIcon)
	{
		WCGTeamSkillPromptMono skillPrompt = WCGGameCommonInfo.instance.popTeamSkillPrompt();

		if (null == skillPrompt)
		{
			return;
		}

		skillPrompt.init(_pos, _skillIcon);

		WCGGSpriteResCore.instance.loadObj(_skillIcon.mainId, _skillIcon.subId, skillPrompt._onTextureLoaded);
		
		ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate
		{
			WCGGameCommonInfo.instance.pushbackTeamSkillPrompt(skillPrompt);
		}), WCGSingleton<WCGRefCoreMgr>.instance.general.team_skill_show_time / 1000f);
	}

	/// <summary>
	/// Offsets are fractions of screen size, e.g. 0.1 on a 1920 px wide screen is 192 px. The aim
	/// point restarts at screen centre. Range markers are taken only while the battle bar has skill
	/// sub-windows, and the outer marker only when `max_radius` is non-zero. Marker width is radius
	/// / 100, e.g. 350 becomes 3.5.
	/// </summary>
	public void SelectSkill(TeamSkillObj _skill)
	{
		_m_sSkillObj = _skill;

		if (null != _m_sSkillObj && null != _m_sSkillObj.SkillRef)
		{
			_m_fHorazontalOffset = _m_sSkillObj.SkillRef.horizontal_off_set * Screen.width;
			_m_fVerticalOffset = _m_sSkillObj.SkillRef.vertical_off_set * Screen.height;
		}

		_m_vScreenPos = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);

		_m_vHitPos.set(-100, -100);
		_m_lSqrDis = (long)(_m_sSkillObj.SkillRef.radius * _m_sSkillObj.SkillRef.radius / 10000);

		if (null != WCGGGUIWndBattleBar.instance.SkillSubWndList)
		{
			if (null == _m_sMaxRangeTag && null != _m_sSkillObj && null!= _m_sSkillObj.SkillRef && _m_sSkillObj.SkillRef.max_radius != 0)
			{
				//大于最大攻击半径相关特效
				_m_sMaxRangeTag = WCGGameCommonInfo.instance.popTeamSkillRangeTag();
			}
			if (null == _m_sRangeTag)
			{
				_m_sRangeTag = WCGGameCommonInfo.instance.popTeamSkillRangeTag();
			}
		}

		if (null != _m_sRangeTag && null != _m_sSkillObj && null != _m_sSkillObj.SkillRef)
		{
			_m_sRangeTag.setWidth(_m_sSkillObj.SkillRef.radius / 100.0f);
		}

		if (null != _m_sMaxRangeTag && null != _m_sSkillObj && null != _m_sSkillObj.SkillRef)
		{
			_m_sMaxRangeTag.setWidth(_m_sSkillObj.SkillRef.max_radius / 100.0f);
		}

		WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
		
		// The new serial is handed to the highlight task so that any later `AddOpSerialize` stops
		// it.
		AddOpSerialize();
		
		ALMonoTaskMgr.instance.addNextFrameTask(new InertiaTeamSkillSlectShowTask(_m_iOpSerialize));

		RefreshSkill();
	}

	/// <summary>
	/// Highlights the selectable actors inside the skill radius, but only for skills with
	/// `show_target_select`. It works as a diff against the previous frame so that unchanged actors
	/// are not toggled.
	/// </summary>
	public void chgTeamSkillSelectShow()
	{
		if (null == _m_sSkillObj || null == _m_sSkillObj.SkillRef)
		{
			return;
		}
		if (_m_sSkillObj.SkillRef.show_target_select)
		{
			//选择范围内的单位
			WCGActorLogic l_tActor = null;
			// The area query can return actors slightly outside the radius, so each one is
			// rechecked below by exact squared distance.
			_AWCGGStageBattle.instance.BattleMgr.areaMgr.getActorList(_m_vCreatePoint, _m_sSkillObj.SkillRef.radius, _m_lRangeActorList);
			
			for (int i = 0; i < _m_lRangeActorList.Count; ++i)
			{
				l_tActor = _m_lRangeActorList[i];
				if (null == l_tActor)
				{
					continue;
				}
				//距离计算精确化
				if (DLMapPos.SqrDistance(l_tActor.CenterPos, _m_vCreatePoint) > _m_lSqrDis)
				{
					// Stepping `i` back re-examines the element that shifted into this index.
					_m_lRangeActorList.RemoveAt(i);
					--i;
				}
			}
			
			//清除在列表里但不在范围内的单位
			for (int i = 0; i < _m_lLastActorList.Count; )
			{
				l_tActor = _m_lLastActorList[i];
				if (l_tActor == null)
				{
					_m_lLastActorList.RemoveAt(i);
				}
				else
				{
					// `Remove` both tests membership and takes still-in-range actors out of the
					// new list, so the loop below only sees newcomers.
					if (!_m_lRangeActorList.Remove(l_tActor))
					{
						l_tActor.chgTeamSkillSelectShow(false);
						_m_lLastActorList.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}
			
			//取自己阵营单位
			WCGActorLogic l_tSelfActor = null;
			// The first actor of the local team is the source side passed to the target condition
			// check; it stays null if that team has no actors.
			if (null != _AWCGGStageBattle.instance && null != _AWCGGStageBattle.instance.BattleMgr.SelfTeam
			    && _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.Count > 0)
			{
				l_tSelfActor = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr[0];
			}
			//设置目标
			for (int i = 0; i < _m_lRangeActorList.Count; ++i)
			{
				l_tActor = _m_lRangeActorList[i];
				if (null == l_tActor)
				{
					continue;
				}
				if (!l_tActor.CannotSelect() 
				    && WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(l_tSelfActor, l_tActor, _m_sSkillObj.SkillRef.target_select_contition, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS))
				{
					l_tActor.chgTeamSkillSelectShow(true);
					_m_lLastActorList.Add(l_tActor);
				}
			}
		}
	}

	/// <summary>
	/// Turns off every current highlight and empties both lists.
	/// </summary>
	public void clearTeamSelectData()
	{
		if (null != _m_lLastActorList)
		{
			for (int i = 0; i < _m_lLastActorList.Count; ++i)
			{
				WCGActorLogic l_tActor = _m_lLastActorList[i];
				if (null == l_tActor)
				{
					continue;
				}
				l_tActor.chgTeamSkillSelectShow(false);
			}
			_m_lLastActorList.Clear();
		}
		if (null != _m_lRangeActorList)
		{
			_m_lRangeActorList.Clear();
		}
	}
	
	/// <summary>
	/// The new serial ends earlier tasks, including the highlight loop started by `SelectSkill`,
	/// and starts the edge-panning task.
	/// </summary>
	public void StartDragSkill()
	{
		AddOpSerialize();

		ALMonoTaskMgr.instance.addNextFrameTask(new InertiaDragSkillTask(_m_iOpSerialize));
	}

	/// <summary>
	/// Only raises the serial, which stops the edge-panning task.
	/// </summary>
	public void EndDragSkill()
	{
		AddOpSerialize();
	}

	public void dragSkill(Vector2 _screenPos)
	{
		_m_vScreenPos = _screenPos;

		// Clamps the aim point to a box of ±1/8 screen around the centre. On a 1920 px width, x
		// stays within 720–1200, so an input of 1500 becomes 1200.
		_m_tempValue = _m_vScreenPos.x - UnityEngine.Screen.width / 2f;

		if (_m_tempValue > UnityEngine.Screen.width / 8f)
		{
			_m_vScreenPos.x = UnityEngine.Screen.width / 2f + UnityEngine.Screen.width / 8f;
		}
		else if (_m_tempValue < -UnityEngine.Screen.width / 8f)
		{
			_m_vScreenPos.x = UnityEngine.Screen.width / 2f - UnityEngine.Screen.width / 8f;
		}

		_m_tempValue = _m_vScreenPos.y - UnityEngine.Screen.height / 2f;

		if (_m_tempValue > UnityEngine.Screen.height / 8f)
		{
			_m_vScreenPos.y = UnityEngine.Screen.height / 2f + UnityEngine.Screen.height / 8f;
		}
		else if (_m_tempValue < -UnityEngine.Screen.height / 8f)
		{
			_m_vScreenPos.y = UnityEngine.Screen.height / 2f - UnityEngine.Screen.height / 8f;
		}

		RefreshSkill();
	}

	public void AddOpSerialize()
	{
		_m_iOpSerialize ++;
	}
	/// <summary>
	/// Scratch value for `dragSkill`'s distance from the screen centre.
	/// </summary>
	private float _m_tempValue;

	public void RefreshSkill()
	{
		if (null != WCGGGUIWndBattleBar.instance.SkillSubWndList)
		{
			Vector3 l_vPos = GetPos(_m_vScreenPos);

			// Ground x and z are rounded to whole units, so movement within the same cell leaves
			// the markers where they are.
			int l_iX = DLCommon.roundToInt(l_vPos.x);
			int l_iZ = DLCommon.roundToInt(l_vPos.z);


			if (_m_vHitPos.equals(l_iX, l_iZ))
			{
				//位置未变
				return;
			}

			_m_vHitPos.set(l_iX, l_iZ);
			_m_vCreatePoint.set(l_iX, l_iZ);
			float l_fHeight = l_vPos.y;
			
			// The rounded cell is placed at the ground height returned by the ray cast.
			Vector3 l_vCreatePos = _m_vCreatePoint.ToVector3(l_fHeight);

			if (null != _m_sRangeTag)
			{
				_m_sRangeTag.setPos(l_vCreatePos);
			}
			
			if (null != _m_sMaxRangeTag)
			{
				_m_sMaxRangeTag.setPos(l_vCreatePos);
			}

			WCGGGUIWndUseTeamSkillOpBar.instance.setWndPosByWorldPos(l_vCreatePos);
		}
	}

	private Vector3 GetPos(Vector2 _screenPos)
	{
		// Offsets apply only while a skill with a reference is selected; otherwise the raw screen
		// point is projected.
		if (null != _m_sSkillObj && null != _m_sSkillObj.SkillRef)
		{
			_screenPos.x += _m_fHorazontalOffset;
			_screenPos.y += _m_fVerticalOffset;
		}

		Ray l_vRay = WCGCameraController.instance.controlCamera.ScreenPointToRay(_screenPos);
		return WCGCommon.castGround(l_vRay);
	}

	/// <summary>
	/// Unlike `dragSkill`, this does not clamp the point, and any real move hides the cancel
	/// button.
	/// </summary>
	public void onDragScreenPos(Vector2 _screenPos)
	{
		if (_m_vScreenPos.x == _screenPos.x && _m_vScreenPos.y == _screenPos.y)
		{
			return;
		}

		WCGGGUIWndUseTeamSkillOpBar.instance.showCancelButton(false);

		_m_vScreenPos = _screenPos;

		RefreshSkill();
	}

	public void MoveScreenPosToByCamera(Vector2 _screenPos)
	{
		if (_m_vScreenPos.x == _screenPos.x && _m_vScreenPos.y == _screenPos.y)
		{
			return;
		}

		// Pans the camera by the world distance between the two projected points; the stored aim
		// point itself is not changed.
		WCGSingleton<WCGBattleCameraControl>.instance.MoveDelta(GetPos(_screenPos) - GetPos(_m_vScreenPos));
	}

	/// <summary>
	/// Checks run in order: cooldown, then, for skills that are not free, a `reset_cost` of -1
	/// (never usable) and then resource sufficiency. Each failure shows a notice and returns false.
	/// </summary>
	public bool ConfirmSkill()
	{
		if (null == _m_sSkillObj)
		{
			return false;
		}

		//技能cd检测
		if (!_m_sSkillObj.isCdEnable())
		{
			_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*SKILLCDING"));
			return false;
		}

		//技能资源检测
		if (!_m_sSkillObj.CanFreeUse())
		{
			if( _m_sSkillObj.reset_cost == -1  )
			{
				_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*SKILL_CAN_NOT_USE_ON_CD"));
				return false;
			}
			else if (!_m_sSkillObj.SkillMgr.Team.ResourceMgr.OperationEnough(_m_sSkillObj.costType, _m_sSkillObj.reset_cost))
			{
				_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*SKILL_RES_NOT_ENOUGH"));
				return false;
			}
		}

		WCGSingleton<WCGBattleInteract>.instance.UseTeamSkill(_m_sSkillObj.SkillMgr.Team, _m_sSkillObj, _m_vCreatePoint);

		return true;
	}

	public void ClearSelect()
	{
		// The serial is raised first so that pending tasks stop before the skill and markers are
		// released.
		AddOpSerialize();
		_m_sSkillObj = null;
		clearTeamSelectData();

		WCGGameCommonInfo.instance.pushbackTeamSkillRangeTag(_m_sRangeTag);
		_m_sRangeTag = null;

		WCGGameCommonInfo.instance.pushbackTeamSkillRangeTag(_m_sMaxRangeTag);
		_m_sMaxRangeTag = null;
	}
}

/// <summary>
/// Next-frame task that pans the camera while the aim point sits at or beyond the edge of the ±1/8
/// box.
/// </summary>
public class InertiaDragSkillTask : _IALBaseMonoTask
{
	private int			_m_iSerialize = 0;
	private float _m_tempValue;
	private Vector2 _m_tempMoveCameraPos;

	public InertiaDragSkillTask(int _serialize)
	{
		_m_iSerialize = _serialize;
	}

	public void deal()
	{
		if (_m_iSerialize != WCGSingleton<WCGUseSkill>.instance.OpSerialize)
		{
			return;
		}

		_m_tempMoveCameraPos = WCGSingleton<WCGUseSkill>.instance.screenPos;

		_m_tempValue = WCGSingleton<WCGUseSkill>.instance.screenPos.x - UnityEngine.Screen.width / 2f;

		// `>=` catches points that `dragSkill` clamped to exactly the edge. The step is width ×
		// unscaled frame time / 3, e.g. 1920 × (1/60) / 3 ≈ 10.7 px, unaffected by
		// `Time.timeScale`.
		if (_m_tempValue >= UnityEngine.Screen.width / 8f)
		{
			_m_tempMoveCameraPos.x -= UnityEngine.Screen.width * Time.unscaledDeltaTime / 3;
		}
		else if (_m_tempValue <= -UnityEngine.Screen.width / 8f)
		{
			_m_tempMoveCameraPos.x += UnityEngine.Screen.width * Time.unscaledDeltaTime / 3;
		}
		
		_m_tempValue = WCGSingleton<WCGUseSkill>.instance.screenPos.y - UnityEngine.Screen.height / 2f;
		
		if (_m_tempValue >= UnityEngine.Screen.height / 8f)
		{
			_m_tempMoveCameraPos.y -= UnityEngine.Screen.height * Time.unscaledDeltaTime / 3;
		}
		else if (_m_tempValue <= -UnityEngine.Screen.height / 8f)
		{
			_m_tempMoveCameraPos.y += UnityEngine.Screen.height * Time.unscaledDeltaTime / 3;
		}

		// The shifted copy only sets the pan distance; the next frame reads the unchanged aim
		// point again, so panning continues while the point stays at the edge.
		WCGSingleton<WCGUseSkill>.instance.MoveScreenPosToByCamera(_m_tempMoveCameraPos);

		ALMonoTaskMgr.instance.addNextFrameTask(this);
	}
}

/// <summary>
/// Re-runs the range highlighting every frame until the serial it was created with is no longer
/// current.
/// </summary>
public class InertiaTeamSkillSlectShowTask : _IALBaseMonoTask
{
	private int			_m_iSerialize = 0;
	
	public InertiaTeamSkillSlectShowTask(int _serialize)
	{
		_m_iSerialize = _serialize;
	}
	
	public void deal()
	{
		if (_m_iSerialize != WCGSingleton<WCGUseSkill>.instance.OpSerialize)
		{
			return;
		}
		
		WCGSingleton<WCGUseSkill>.instance.chgTeamSkillSelectShow();
		
		ALMonoTaskMgr.instance.addNextFrameTask(this);
	}
}
