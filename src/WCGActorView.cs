/*
 * Presents one battle actor in the scene. It owns a root GameObject with a "3D_model" child and
 * holds either a pooled 2D model or a 3D model, plus the pooled screen-space widgets that follow
 * the actor: blood bar, operation grid and progress, skill release grid, clock, timeline and
 * skill-release tips, and a minimap icon. A view is filled by initBasicInfo and one Init overload,
 * given a model through set2DModel or set3DModel, then driven by Update, which moves it, projects
 * anchor points above it to the screen and shows, places or hides each widget. Clear returns every
 * widget and model to its pool so the view can be reused, and discard destroys its objects. Each
 * widget is popped on first show, hidden by scaling it to zero, and pushed back on discard, with a
 * bool tracking whether it is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGActorView
{
    /// <summary>
    /// Stamp taken from the static counter _g_iSerialize; it changes whenever the model is cleared
    /// or replaced, so a value read earlier stops matching.
    /// </summary>
    private int _m_iModelSerialize;
    private WCGActorLogic _m_sLogic;
    /// <summary>
    /// Static actor data stored by initBasicInfo; it supplies footprint size, sfx size and bullet
    /// offsets, and it is nulled again by Clear.
    /// </summary>
    private WCGActorRefObj _m_arActorRef;
    private WCGActorLevel _m_arActorLevel;
    /// <summary>
    /// True when the level has at least one hero skill; _refreshSkillGridItems does nothing without
    /// one.
    /// </summary>
    private bool _m_bHasHeroSkill;
    private Transform trans;
    private GameObject go;
    /// <summary>
    /// Child of the root that the 3D model is parented under; setRotateTrans hands this transform
    /// to the 3D model, and clearModel resets its local rotation.
    /// </summary>
    private GameObject _m_g3DModelGo;
    /// <summary>
    /// Pool key of the current model; clearModel needs it to push the model back to the actor
    /// cache, so it is nulled only after that push.
    /// </summary>
    private WCGModelIndex _m_miModelIndex;
    private WCGActorModel _m_a2DModel;
    private WCGActorRace _m_a3DModel;
    private Animator _m_a3DAnim;
    private GameObject colliderGo;
    private WCGActorFollowSfxMgr _m_wActorFollowSfxMgr;
    /// <summary>
    /// World position actually shown, which is the logical position plus _m_vViewPosAdditionValue;
    /// every screen anchor and the minimap icon are computed from it.
    /// </summary>
    private Vector3 _m_vRealPos;
    /// <summary>
    /// Position the minimap icon was last placed at; UpdateMiniMapIcon moves the icon only when the
    /// actor drifts more than 0.5 from it.
    /// </summary>
    private Vector3 _m_vTempRealPos;
    /// <summary>
    /// Direction and flip (next field) that the cached rotation was last computed from; getRotation
    /// compares them with the 2D FSM to decide whether to recompute.
    /// </summary>
    public EWCGAnimDirection _m_lastCalcRotDirection;
    private bool _m_flip;
    /// <summary>
    /// Visibility requested through setVisable. It starts false, so a view that has never been
    /// shown keeps new models hidden until setVisable(true); Clear resets it to true for the next
    /// reuse.
    /// </summary>
    private bool _m_bVisable;
    /// <summary>
    /// Relation and mid-group flag (next field) that the current minimap icon was popped with; the
    /// icon is pushed back under the same key, and a change in either re-pops the icon.
    /// </summary>
    private EWCGRelationType _m_eTempGroupType;
    private bool _m_bIsMidGroup;
    /// <summary>
    /// Scratch vector reused for each screen or world anchor calculation; its value is only
    /// meaningful right after it is set.
    /// </summary>
    private Vector3 _m_vTempPos;
    /// <summary>
    /// Offset added to every position: half a unit on x and/or z for buildings whose width or
    /// length is odd, zero otherwise.
    /// </summary>
    private Vector3 _m_vViewPosAdditionValue;
    private bool _m_bIsBloodShow;
    public WCGGGUIWndBloodBar _m_bbBloodBar;
    private bool _m_bIsOperationGridShow;
    private WCGGGUIWndActorOperationGrid _m_ogOperationGrid;
    private WCGGGUIWndClockTipItem _m_wClockTip;
    private bool _m_bIsShowClockTip;
    private WCGGGUIWndTimeLineTipItem _m_wTimeLineTip;
    private bool _m_bIsShowTimeLineTip;
    private WCGGGUIWndSkillReleaseTipItem _m_wSkillReleaseTip;
    private bool _m_bIsSHowSkillReleaseShowTip;
    private bool _m_bIsSkillReleaseGridShow;
    private WCGGGUIWndActorSkillReleaseGrid _m_srgActorSkillReleaseGrid;
    /// <summary>
    /// Set each Update to true only while the operation anchor is on screen and the actor is not
    /// dying or dead; the timed grid refreshes do nothing while it is false.
    /// </summary>
    private bool _m_bNeedShowOperationGrid;
    private bool _m_bIsOperationProgressShow;
    private WCGGGUIWndOperationProgress _m_opOperationProgress;
    private bool _m_bIsMapIconShow;
    private WCGGGUIWndBattleMiniMapIcon _m_miMiniMapIcon;
    /// <summary>
    /// Relation last pushed to the models by RefreshRelation. NONE means nothing has been applied
    /// yet, which forces the next RefreshRelation to apply the current relation.
    /// </summary>
    private EWCGRelationType _m_ePreGroupType;
    /// <summary>
    /// Cached rotation that the bullet offset methods rotate with; it is recomputed by
    /// calcRotation.
    /// </summary>
    private Quaternion _m_qRotation = Quaternion.identity;
    /// <summary>
    /// Uniform scale last set; refreshModelScale reapplies it to a model attached after setScale
    /// ran.
    /// </summary>
    private float _m_fCurScale = 1f;
    /// <summary>
    /// Time accumulated toward the next timed refresh. It starts equal to the 0.3 second duration,
    /// so the first _timerCheck call fires at once.
    /// </summary>
    private float _m_fTimerCheckTag = 0.3f;
    private float _m_fTimerCheckDuration = 0.3f;
    /// <summary>
    /// Relation of this actor to the local player; the blood bar style, which widgets are allowed,
    /// and the model's friend or enemy tint all depend on it.
    /// </summary>
    private EWCGRelationType _m_eGroupType = EWCGRelationType.ALLY;
    /// <summary>
    /// Reusable buffers that the operation list queries fill, so the periodic refresh allocates
    /// nothing; the capacity of 3 is only an initial size.
    /// </summary>
    private List<WCGActorOperation> _m_lTmpOperationList = new List<WCGActorOperation>(3);
    private List<bool> _m_lTmpOperationEnableList = new List<bool>(3);

    /// <summary>
    /// The constructor creates the root object and the "3D_model" child once. 2D models are
    /// parented to the root, while 3D models go under the child so their rotation is applied to the
    /// child.
    /// </summary>
    public WCGActorView()
    {
        refreshModelSerialize();

        go = new GameObject();
        trans = go.transform;

        _m_g3DModelGo = new GameObject();
        _m_g3DModelGo.transform.SetParent(trans);
        _m_g3DModelGo.name = "3D_model";
        _m_g3DModelGo.transform.localRotation = Quaternion.identity;
        // The follow-sfx manager exists from construction onward, which is why setScale can call
        // it without a null check.
        _m_wActorFollowSfxMgr = new WCGActorFollowSfxMgr(this);
    }

    public int modelSerialize
    {
        get { return _m_iModelSerialize; }
    }

    public Vector3 ViewPosAdditionValue
    {
        get { return _m_vViewPosAdditionValue; }
    }

    public Transform Trans
    {
        get { return trans; }
    }

    public GameObject Go
    {
        get { return go; }
    }

    public GameObject TDModelGo
    {
        get { return _m_g3DModelGo; }
    }

    public GameObject ColliderGo
    {
        get { return colliderGo; }
    }

    public WCGActorRefObj actorRef
    {
        get { return _m_arActorRef; }
    }

    public WCGActorLevel actorLevel
    {
        get { return _m_arActorLevel; }
    }

    public WCGActorModel model_2d
    {
        get { return _m_a2DModel; }
    }

    public WCGActorRace model_3d
    {
        get { return _m_a3DModel; }
    }

    public Vector3 RealPos
    {
        get { return _m_vRealPos; }
    }

    public EWCGRelationType GroupType
    {
        get { return _m_eGroupType; }
    }

    public WCGActorFollowSfxMgr ActorFollowSfxMgr
    {
        get { return _m_wActorFollowSfxMgr; }
    }

    public WCGGGUIWndActorSkillReleaseGrid actorSkillReleaseGrid
    {
        get { return _m_srgActorSkillReleaseGrid; }
    }

    //======================================
    public void initBasicInfo(WCGActorRefObj _actorRef, WCGActorLevel _actorLevel)
    {
        _m_arActorRef = _actorRef;
        _m_arActorLevel = _actorLevel;

        // An empty hero skill list disables the skill release grid for this actor.
        _m_bHasHeroSkill = _m_arActorLevel.heroSkillList.Count > 0;

        // A Vector2 is implicitly widened to a Vector3 with z = 0, so all three offset components
        // start at zero.
        _m_vViewPosAdditionValue = Vector2.zero;
        // Only buildings get the half-unit shift. For example, width 3 and length 4 gives an
        // offset of (0.5, 0, 0), and width 2 and length 2 gives no shift.
        if (_m_arActorRef.actor_type == EWCGActorType.BUILDING)
        {
            if (_m_arActorRef.width % 2 != 0)
            {
                _m_vViewPosAdditionValue.x = 0.5f;
            }
            if (_m_arActorRef.length % 2 != 0)
            {
                _m_vViewPosAdditionValue.z = 0.5f;
            }
        }
    }

    public void refreshModelSerialize()
    {
        // Post-increment: the view gets the current counter value and the shared counter moves on,
        // so no two stamps handed out in one run are equal.
        _m_iModelSerialize = _g_iSerialize++;
    }

    /// <summary>
    /// Init for an actor with battle logic. Scale, relation and group type all come from the logic
    /// object, and _additionScale is not read on this path.
    /// </summary>
    public void Init(WCGActorLogic _logic, float _additionScale)
    {
        _m_sLogic = _logic;
        setScale(_m_sLogic.modelScale, _m_sLogic.sfxScale);
        ALUGUICommon.setGameObjEnable(go, true);

        _m_eGroupType = _m_sLogic.GroupType;
        // RefreshRelation pushes the relation only if a model is already attached and the relation
        // differs from the last one applied.
        RefreshRelation();

        // Clearing the cached rotation and the minimap bookkeeping means nothing left over from a
        // previous actor carries into this one.
        resetRotCalcVar();
        resetMiniMapTempVar();
    }

    public void Init(WCGActorRefObj _actorRef, WCGActorLevel _actorLevel)
    {
        Init(_actorRef, _actorLevel, 0);
    }

    /// <summary>
    /// Init for a display-only actor with no logic, shown as SELF. It reads sfx_size from the
    /// reference stored by initBasicInfo, so initBasicInfo must run first.
    /// </summary>
    public void Init(WCGActorRefObj _actorRef, WCGActorLevel _actorLevel, float _additionScale)
    {
        _m_sLogic = null;
        // Scales are stored in ten-thousandths. For example, model_scale 12000 with _additionScale
        // 0.5 gives 1.2 × 1.5 = 1.8.
        setScale(_actorLevel.model_scale / 10000f * (1 + _additionScale), _m_arActorRef.sfx_size / 10000f * (1 + _additionScale));
        ALUGUICommon.setGameObjEnable(go, true);

        _m_eGroupType = EWCGRelationType.SELF;
        RefreshRelation();

        resetRotCalcVar();
        resetMiniMapTempVar();
    }

    public void setGroupType(EWCGRelationType _groupType)
    {
        _m_eGroupType = _groupType;
    }

    /// <summary>
    /// Attaches a pooled 2D model. Any previous model is returned to the cache first, so a null
    /// model leaves the view with no model at all.
    /// </summary>
    public void set2DModel(WCGModelIndex _modelIndex, WCGActorModel _model)
    {
        clearModel();

        if (null == _model || null == _model.transform)
        {
            return;
        }

        _m_miModelIndex = _modelIndex;

        _model.transform.transform.parent = trans;
        _model.transform.localPosition = Vector3.zero;

        colliderGo = _model.base_collider != null ? _model.base_collider.gameObject : null;

        _m_a2DModel = _model;
        if (null != _m_a2DModel)
        {
            // The model is lifted along the stage's normalized forward vector by
            // actor_camera_height instead of sitting at the root origin. This overrides the zero
            // position set just above.
            _m_a2DModel.transform.localPosition = _AWCGGStageBattle.instance.normalizeForward * _m_arActorRef.actor_camera_height;
            _m_a2DModel.FSM.StartFSM();
        }

        ALUGUICommon.setGameObjEnable(_model.gameObject, true);

        // Reapplies the stored visibility so that a model attached to a hidden view starts hidden
        // too.
        directSetVisable(_m_bVisable);
    }

    /// <summary>
    /// Attaches a pooled 3D model under the "3D_model" child. The model itself serves as the
    /// collider object, and its rotations are applied to the child transform.
    /// </summary>
    public void set3DModel(WCGModelIndex _modelIndex, WCGActorRace _model)
    {
        clearModel();
        if (null == _model || null == _model.transform)
        {
            return;
        }

        _m_miModelIndex = _modelIndex;

        _model.transform.parent = _m_g3DModelGo.transform;
        _model.transform.localPosition = Vector3.zero;

        ALUGUICommon.setGameObjEnable(_model.gameObject);
        colliderGo = _model.gameObject;
        _m_a3DModel = _model;
        _m_a3DAnim = _m_a3DModel.animator;
        _m_a3DModel.setRotateTrans(_m_g3DModelGo.transform);

        // Falls back to the Animator component when the model does not expose one itself.
        if (null == _m_a3DAnim)
        {
            _m_a3DAnim = _m_a3DModel.GetComponent<Animator>();
        }

        // The move and attack flags are cleared only on an active animator, so a reused model does
        // not resume walking or attacking from its previous owner.
        if (_m_a3DAnim.isActiveAndEnabled)
        {
            _m_a3DAnim.SetBool("attack", false);
            _m_a3DAnim.SetBool("move", false);
        }

        ALUGUICommon.setGameObjEnable(_model.gameObject, true);

        directSetVisable(_m_bVisable);
    }

    public void SetName(string _name)
    {
        if (go != null)
        {
            go.name = _name;
        }
    }

    /// <summary>
    /// Returns the current models to the battle's actor cache and resets per-model state.
    /// refreshModelSerialize runs first, so callers holding the old stamp see that the model
    /// changed.
    /// </summary>
    public void clearModel()
    {
        refreshModelSerialize();

        if (null != _m_a2DModel)
        {
            _AWCGGStageBattle.instance.BattleMgr.actorCacheMgr.pushBack2DCacheItem(_m_miModelIndex, _m_a2DModel);
            _m_a2DModel = null;
        }

        if (null != _m_a3DModel)
        {
            // The model's rotation target is reset before the push, so the pooled model no longer
            // points at this view's child transform.
            _m_a3DModel.resetRotateTrans();

            _AWCGGStageBattle.instance.BattleMgr.actorCacheMgr.pushBack3DCacheItem(_m_miModelIndex, _m_a3DModel);
            _m_a3DModel = null;
            _m_a3DAnim = null;
            colliderGo = null;
        }

        // Forcing the last applied relation to NONE makes RefreshRelation reapply the relation to
        // whichever model is attached next.
        _m_ePreGroupType = EWCGRelationType.NONE;

        if (null != _m_g3DModelGo)
        {
            _m_g3DModelGo.transform.localRotation = Quaternion.identity;
        }

        _m_miModelIndex = null;
    }

    /// <summary>
    /// Resets the view for reuse. Every widget is discarded while _m_sLogic is still set, because
    /// the discard methods need it for pool keys and log an error without it, so those calls must
    /// stay ahead of the nulling at the end.
    /// </summary>
    public void Clear()
    {
        _m_bNeedShowOperationGrid = false;

        discardBloodBar();
        discardOperationGrid();
        _discardOperationProgress();
        _discardSkillReleaseGrid();
        discardClockTip();
        discardTimelineTip();
        discardSkillReleaseShowTip();
        _discardMinMapIcon();

        if (_m_wActorFollowSfxMgr != null)
        {
            _m_wActorFollowSfxMgr.ClearSfxObj();
        }

        clearModel();
        // The root is disabled but kept; visibility is reset to true so the next use starts
        // visible.
        _m_bVisable = true;
        ALUGUICommon.setGameObjDisable(go);

        resetRotCalcVar();
        resetMiniMapTempVar();

        _m_sLogic = null;
        _m_arActorRef = null;
        _m_arActorLevel = null;
    }

    /// <summary>
    /// Final teardown: Clear first returns the pooled parts, then the two objects this view created
    /// are released and the references dropped. After this, setPosition and the setScale methods
    /// become no-ops because trans is null.
    /// </summary>
    public void discard()
    {
        Clear();
        ALCommon.releaseGameObj(go);
        ALCommon.releaseGameObj(_m_g3DModelGo);

        go = null;
        trans = null;
        _m_g3DModelGo = null;
    }

    /// <summary>
    /// Same bounds test as Update, but applied to the actor's base position rather than the blood
    /// bar anchor.
    /// </summary>
    public bool checkInScreen()
    {
        Vector3 screenPos = WCGCameraController.instance.controlCamera.WorldToScreenPoint(_m_vRealPos);
        return !(screenPos.x > _AWCGGStageBattle.instance.showMaxWidth
            || screenPos.x < _AWCGGStageBattle.instance.showMinWidth
            || screenPos.y > _AWCGGStageBattle.instance.showMaxHeight
            || screenPos.y < _AWCGGStageBattle.instance.showMinHeight
            );
    }

    /// <summary>
    /// Per-frame driver. The position is applied even without logic; widgets are handled only for
    /// logic-backed actors, and an invisible actor or one whose anchor is outside the stage bounds
    /// has every widget hidden and the timeline tip discarded.
    /// </summary>
    public void Update(Vector3 _cameraCenterPos, Vector3 _pos, double _time)
    {
        setPosition(_pos);

        if (_m_sLogic == null)
        {
            return;
        }

        // The minimap icon is updated before the visibility test because it may stay on the map
        // while the actor is hidden.
        UpdateMiniMapIcon(_m_bVisable);

        if (!_m_bVisable)
        {
            HideOperationGrid();
            _hideOperationProgress();
            HideBloodBar();
            _hideSkillReleaseGrid();
            hideClockTip();
            discardTimelineTip();
            _hideSkillReleaseShowTip();
            return;
        }

        _m_vTempPos = _m_vRealPos;
        // Blood anchor height is blood_pos_y in hundredths of a unit times the model scale. For
        // example, blood_pos_y 250 at scale 1.2 puts the anchor 3.0 units above the actor.
        _m_vTempPos.y += _m_sLogic.ActorRef.blood_pos_y / 100f * _m_sLogic.modelScale;
        _m_vTempPos = WCGCameraController.instance.controlCamera.WorldToScreenPoint(_m_vTempPos);

        // These bounds are the stage's display area, which is separate from the full-screen test
        // used further down for the blood bar.
        if (_m_vTempPos.x > _AWCGGStageBattle.instance.showMaxWidth
            || _m_vTempPos.x < _AWCGGStageBattle.instance.showMinWidth
            || _m_vTempPos.y > _AWCGGStageBattle.instance.showMaxHeight
            || _m_vTempPos.y < _AWCGGStageBattle.instance.showMinHeight
            )
        {
            HideOperationGrid();
            _hideOperationProgress();
            HideBloodBar();
            _hideSkillReleaseGrid();
            hideClockTip();
            discardTimelineTip();
            _hideSkillReleaseShowTip();
            return;
        }

        if (null != _m_a2DModel)
        {
            _m_a2DModel.FSM.deal();
        }

        // The grid and relation refreshes run on a 0.3 second real-time timer rather than every
        // frame.
        _timerCheck(_time);

        // The blood bar is hidden when the actor data or a buff says so; the next two branches
        // also hide it for undamaged actors with no shield.
        if (_m_sLogic == null || _m_sLogic.ActorRef.always_hide_blood || _m_sLogic.BuffMgr.hideBloodBar != 0)
        {
            HideBloodBar();
        }
        else if ((_m_eGroupType == EWCGRelationType.FRIEND || _m_eGroupType == EWCGRelationType.ALLY) && (_m_sLogic.ActorRef.actor_type == EWCGActorType.BUILDING || _m_sLogic.AI.opState == EWCGActorOpState.DEFENCE) && _m_sLogic.BuffMgr.TotalShield == 0 && _m_sLogic.valueMgr.MaxHP <= _m_sLogic.valueMgr.HP && _m_sLogic.valueMgr.MaxSP <= _m_sLogic.valueMgr.SP)
        {
            HideBloodBar();
        }
        else if (_m_eGroupType == EWCGRelationType.ENEMY && _m_sLogic.BuffMgr.TotalShield == 0 && _m_sLogic.valueMgr.MaxHP <= _m_sLogic.valueMgr.HP && _m_sLogic.valueMgr.MaxSP <= _m_sLogic.valueMgr.SP)
        {
            HideBloodBar();
        }
        else if (_m_vTempPos.x > Screen.width || _m_vTempPos.x < 0 || _m_vTempPos.y > Screen.height || _m_vTempPos.y < 0)
        {
            HideBloodBar();
        }
        else
        {
            // The screen point is converted to UI space before the bar is placed.
            ShowAndRefreshBloodBar(_AALMonoMain.instance.swapUIVector(_m_vTempPos));
        }

        // The tips share the blood anchor; it is recomputed here because _m_vTempPos may already
        // hold a value converted to UI space.
        if (_m_sLogic.tipInfo.needShowTimeline || _m_sLogic.tipInfo.needShowClock || _m_sLogic.tipInfo.needShowSkillRelease)
        {
            _m_vTempPos = _m_vRealPos;
            _m_vTempPos.y += _m_sLogic.ActorRef.blood_pos_y / 100f * _m_sLogic.modelScale;
            _m_vTempPos = WCGCameraController.instance.controlCamera.WorldToScreenPoint(_m_vTempPos);
            if (_m_vTempPos.x > Screen.width || _m_vTempPos.x < 0 || _m_vTempPos.y > Screen.height || _m_vTempPos.y < 0)
            {
                hideClockTip();
                discardTimelineTip();
                _hideSkillReleaseShowTip();
            }
            else
            {
                _tryShowClockTipBar(_AALMonoMain.instance.swapUIVector(_m_vTempPos));
                _tryShowTimelineTip(_AALMonoMain.instance.swapUIVector(_m_vTempPos));
                _tryShowSkillReleaseShowTip(_AALMonoMain.instance.swapUIVector(_m_vTempPos));
            }
        }

        _m_vTempPos = _m_vRealPos;
        // The operation widgets use their own, usually higher, anchor taken from operation_pos_y
        // in the same hundredths-times-scale units.
        _m_vTempPos.y += _m_sLogic.ActorRef.operation_pos_y / 100f * _m_sLogic.modelScale;
        _m_vTempPos = WCGCameraController.instance.controlCamera.WorldToScreenPoint(_m_vTempPos);
        if (_m_vTempPos.x > Screen.width || _m_vTempPos.x < 0 || _m_vTempPos.y > Screen.height || _m_vTempPos.y < 0)
        {
            _m_bNeedShowOperationGrid = false;
            HideOperationGrid();
            _hideOperationProgress();
            _hideSkillReleaseGrid();
        }
        else
        {
            // Dying and dead actors lose their operation widgets even when on screen, and the
            // timed refresh is blocked by clearing the need flag.
            EWCGActorState nowState = _m_sLogic.StateMechine._m_sCurState.State;
            if (nowState == EWCGActorState.DYING || nowState == EWCGActorState.DEATH)
            {
                _m_bNeedShowOperationGrid = false;
                HideOperationGrid();
                _hideOperationProgress();
                _hideSkillReleaseGrid();
            }
            else
            {
                _m_vTempPos = _AALMonoMain.instance.swapUIVector(_m_vTempPos);
                _m_bNeedShowOperationGrid = true;
                ShowAndRefreshOpGrid(_m_vTempPos);
                OperationProgressPos(_m_vTempPos);
                RefreshSkillReleaseGrid(_m_vTempPos);
            }
        }

    }

    /// <summary>
    /// Returns the raw screen point of the operation anchor, not converted to UI space. It requires
    /// _m_sLogic to be set.
    /// </summary>
    public Vector2 operationGridScreenPos()
    {
        _m_vTempPos = _m_vRealPos;
        _m_vTempPos.y += _m_sLogic.ActorRef.operation_pos_y / 100f * _m_sLogic.modelScale;
        return WCGCameraController.instance.controlCamera.WorldToScreenPoint(_m_vTempPos);
    }

    /// <summary>
    /// Does nothing when the value is unchanged. When the view becomes visible again, the 2D FSM is
    /// run once so the sprite catches up straight away.
    /// </summary>
    public void setVisable(bool _visable)
    {
        if (_m_bVisable == _visable)
        {
            return;
        }
        _m_bVisable = _visable;
        directSetVisable(_m_bVisable);
        if (_visable)
        {
            if (null != _m_a2DModel)
            {
                _m_a2DModel.FSM.deal();
            }
        }
    }

    /// <summary>
    /// Applies visibility without touching the stored flag. Hiding calls hideModel on each model;
    /// showing puts the models back on the unit layers (plus shadow and trigger layers for 2D), so
    /// the layer choice is what makes them render again.
    /// </summary>
    public void directSetVisable(bool _visable)
    {
        if (!_visable)
        {
            if (null != _m_a2DModel)
            {
                _m_a2DModel.hideModel();
            }

            if (null != _m_a3DModel)
            {
                _m_a3DModel.hideModel();
            }
            if (_m_wActorFollowSfxMgr != null)
            {
                _m_wActorFollowSfxMgr.setVisable(_visable);
            }
            return;
        }
        if (null != _m_a2DModel)
        {
            _m_a2DModel.setLayer(WCGResCommon.WCG_C_LAYER_UNIT, WCGResCommon.WCG_C_LAYER_UNIT_SHADOW, WCGResCommon.WCG_C_LAYER_TRIGGER);
        }

        if (null != _m_a3DModel)
        {
            _m_a3DModel.setLayer(WCGResCommon.WCG_C_LAYER_UNIT);
        }
        if (_m_wActorFollowSfxMgr != null)
        {
            _m_wActorFollowSfxMgr.setVisable(_visable);
        }
    }

    /// <summary>
    /// Map positions get their height from the map. getShowPointHeight is in hundredths of a unit,
    /// so 250 becomes y = 2.5.
    /// </summary>
    public void setPosition(DLMapPos _pos)
    {
        // ReferenceEquals compares the reference directly, so any == overload on the map position
        // type is not involved.
        if (object.ReferenceEquals(null, _pos))
        {
            return;
        }
        setPosition(_pos.x, _AWCGGStageBattle.instance.BattleMgr.Map.getShowPointHeight(_pos.x, _pos.z) * 0.01f, _pos.z);
    }

    public void setPosition(Vector3 _pos)
    {
        setPosition(_pos.x, _pos.y, _pos.z);
    }

    public void setPosition(float _x, float _y, float _z)
    {
        // The building half-cell offset is added here, so RealPos and the transform are both
        // shifted while the caller keeps passing logical coordinates.
        _m_vRealPos.Set(_x + _m_vViewPosAdditionValue.x, _y + _m_vViewPosAdditionValue.y, _z + _m_vViewPosAdditionValue.z);
        if (trans != null)
        {
            trans.position = _m_vRealPos;
        }
    }

    public void setGround(bool _isShow)
    {
        if (null != _m_a2DModel)
        {
            _m_a2DModel.setGroundShow(_isShow);
        }
    }

    /// <summary>
    /// Reapplies the stored uniform scale, typically after a model has been attached. Any
    /// non-uniform scale set through the three-argument setScale becomes uniform again.
    /// </summary>
    public void refreshModelScale()
    {
        if (null == trans)
        {
            return;
        }

        if (null != _m_a2DModel)
        {
            _m_a2DModel.transform.localScale = new Vector3(_m_fCurScale, _m_fCurScale, _m_fCurScale);
        }

        if (null != _m_a3DModel)
        {
            _m_a3DModel.transform.localScale = new Vector3(_m_fCurScale, _m_fCurScale, _m_fCurScale);
        }
    }

    /// <summary>
    /// Sets a uniform model scale and the sfx scale. Before the view is discarded a model missing
    /// here still gets the scale later through refreshModelScale, because the value is stored
    /// first.
    /// </summary>
    public void setScale(float _modelScale, float _sfxScale)
    {
        if (null == trans)
        {
            return;
        }
        _m_fCurScale = _modelScale;

        if (null != _m_a2DModel)
        {
            _m_a2DModel.transform.localScale = new Vector3(_modelScale, _modelScale, _modelScale);
        }

        if (null != _m_a3DModel)
        {
            _m_a3DModel.transform.localScale = new Vector3(_modelScale, _modelScale, _modelScale);
        }
        _m_wActorFollowSfxMgr.setScale(_sfxScale);
    }

    /// <summary>
    /// Non-uniform variant. A 2D model gets (_nrmalS, _yS, _yS) while a 3D model gets (_nrmalS,
    /// _yS, _nrmalS); for example, 1 and 0.5 squash a 2D sprite on y and z but a 3D model only on
    /// y.
    /// </summary>
    public void setScale(float _nrmalS, float _yS, float _sfxScale)
    {
        if (null == trans)
        {
            return;
        }
        _m_fCurScale = _nrmalS;

        if (null != _m_a2DModel)
        {
            _m_a2DModel.transform.localScale = new Vector3(_nrmalS, _yS, _yS);
        }

        if (null != _m_a3DModel)
        {
            _m_a3DModel.transform.localScale = new Vector3(_nrmalS, _yS, _nrmalS);
        }

        _m_wActorFollowSfxMgr.setScale(_sfxScale);
    }

    public void setColor(Color _color)
    {
        if (null == trans)
        {
            return;
        }

        if (null != _m_a2DModel)
        {
            _m_a2DModel.setColor(_color);
        }

        if (null != _m_a3DModel)
        {
        }
    }

    /// <summary>
    /// A zero direction is ignored, which keeps LookRotation from receiving a zero vector. The 2D
    /// model gets a camera-relative sector plus flip, and the 3D model gets a world rotation.
    /// </summary>
    public void setDirection(Vector3 _direction)
    {
        if (_direction == Vector3.zero)
        {
            return;
        }

        if (null != _m_a2DModel)
        {
            bool flip = true;
            EWCGAnimDirection dir = GetDirection(_direction, out flip);
            _m_a2DModel.FSM.setFlip(flip);
            _m_a2DModel.FSM.setDirection(dir);
        }

        if (null != _m_a3DModel)
        {
            _m_a3DModel.setRotation(Quaternion.LookRotation(_direction));
        }
    }

    /// <summary>
    /// Recomputes the cached rotation every call for 3D models, and for 2D models only when the FSM
    /// direction or flip changed since the last computation; otherwise the cached value is
    /// returned.
    /// </summary>
    public Quaternion getRotation()
    {
        if (null != _m_a3DModel || (null != _m_a2DModel && (_m_lastCalcRotDirection != _m_a2DModel.FSM.direction || _m_flip != _m_a2DModel.FSM.flip)))
        {
            if (null != _m_a2DModel)
            {
                _m_lastCalcRotDirection = _m_a2DModel.FSM.direction;
                _m_flip = _m_a2DModel.FSM.flip;
            }
            calcRotation();
        }
        else if (null != _m_a3DModel)
        {
            return _m_a3DModel.getDestRotation();
        }
        return _m_qRotation;
    }

    /// <summary>
    /// Animation speed is multiplied by the battle time scale for logic-backed actors. For example,
    /// 1.5 at time scale 2 becomes 3. On the 3D animator only ATTACK and MOVE have parameters, so
    /// other states leave it unchanged.
    /// </summary>
    public void ChageAnimSpeed(EWCGActorState _animType, float _speed)
    {
        if (_m_sLogic != null)
        {
            _speed *= _m_sLogic.BelongTeam.BattleMgr.timeScale;
        }

        if (null != _m_a2DModel)
        {
            _m_a2DModel.changeAnimSpeed(_animType, _speed);
        }

        if (null != _m_a3DAnim)
        {
            if (_animType == EWCGActorState.ATTACK)
            {
                _m_a3DAnim.SetFloat("att_s", _speed);
            }
            else if (_animType == EWCGActorState.MOVE)
            {
                _m_a3DAnim.SetFloat("mov_s", _speed);
            }
        }
    }

    /// <summary>
    /// Overall speed variant: on the 3D animator this sets the global playback speed instead of a
    /// per-state parameter.
    /// </summary>
    public void ChageAnimSpeed(float _speed)
    {
        if (_m_sLogic != null)
        {
            _speed *= _m_sLogic.BelongTeam.BattleMgr.timeScale;
        }

        if (null != _m_a2DModel)
        {
            _m_a2DModel.changeAnimSpeed(_speed);
        }

        if (null != _m_a3DAnim)
        {
            _m_a3DAnim.speed = _speed;
        }
    }

    public void showBeDamageEffects(float _damageFactor)
    {
        if (null == _m_a2DModel)
        {
            return;
        }

        // The factor is in ten-thousandths: exactly 10000 selects "dmg_normal", anything above
        // selects "dmg_high", and anything below selects "dmg_low".
        if (_damageFactor > 10000f)
        {
            animatorTrigger("dmg_high");
        }
        else if (_damageFactor == 10000f)
        {
            animatorTrigger("dmg_normal");
        }
        else
        {
            animatorTrigger("dmg_low");
        }
    }

    public void animatorTrigger(string _trigger)
    {
    }

    /// <summary>
    /// Sets the same integer parameter on whichever model types are present.
    /// </summary>
    public void animatorInt(string _int, int _value)
    {
        if (null != _m_a2DModel)
        {
            _m_a2DModel.setInt(_int, _value);
        }

        if (null != _m_a3DAnim)
        {
            _m_a3DAnim.SetInteger(_int, _value);
        }
    }

    public void showComp(string _name, bool _show)
    {
        if (null != _m_a2DModel)
        {
            _m_a2DModel.setCompEnable(_name, _show);
        }
        if (null != _m_a3DModel)
        {
            _m_a3DModel.setCompEnable(_name, _show);
        }
    }

    public void stopMoveAct()
    {
        MoveTo(false, Vector3.zero);
    }

    /// <summary>
    /// y is zeroed so turning stays horizontal. Stopping, or moving with a zero direction, keeps
    /// the current 2D direction and flip, and the 3D target rotation is changed only when actually
    /// moving in a nonzero direction.
    /// </summary>
    public void MoveTo(bool _move, Vector3 _direction)
    {
        _direction.y = 0;
        if (null != _m_a3DAnim)
        {
            if (_move && _direction != Vector3.zero)
            {
                _m_a3DModel.setDestRotation(Quaternion.LookRotation(_direction));
            }
            _m_a3DAnim.SetBool("move", _move);
        }
        if (null != _m_a2DModel)
        {
            bool flip = _m_a2DModel.FSM.flip;
            EWCGAnimDirection rot = _m_a2DModel.FSM.direction;
            if (_move)
            {
                if (_direction != Vector3.zero)
                    rot = GetDirection(_direction, out flip);
            }
            _m_a2DModel.FSM.setFlip(flip);
            _m_a2DModel.FSM.setDirection(rot);
            _m_a2DModel.FSM.SetMove(_move);
        }
    }

    /// <summary>
    /// With a 3D animator the method returns after updating it, so a 2D model is handled only when
    /// there is no 3D animator. Animator.Update(0) evaluates the animator without advancing time,
    /// so the new bool is acted on right away.
    /// </summary>
    public void AttackTo(string _trigger, bool _attack, Vector3 _direction)
    {
        _direction.y = 0;
        if (null != _m_a3DAnim)
        {
            if (_attack && _direction != Vector3.zero)
            {
                _m_a3DModel.setDestRotation(Quaternion.LookRotation(_direction));
            }
            _m_a3DAnim.SetBool(_trigger, _attack);
            _m_a3DAnim.Update(0);
            return;
        }

        if (null != _m_a2DModel)
        {
            bool flip = _m_a2DModel.FSM.flip;
            EWCGAnimDirection rot = _m_a2DModel.FSM.direction;
            if (_attack)
            {
                if (_direction != Vector3.zero)
                    rot = GetDirection(_direction, out flip);
            }
            // Forces the 2D FSM to process the animation change, so a repeated attack in the same
            // direction is not skipped.
            _m_a2DModel.FSM.setForceDealAni();
            _m_a2DModel.FSM.setFlip(flip);
            _m_a2DModel.FSM.setDirection(rot);
            _m_a2DModel.FSM.SetAttack(_attack);
        }
    }

    public void setBool(string _trigger, bool _value)
    {
        if (null != _m_a3DAnim)
        {
            _m_a3DAnim.SetBool(_trigger, _value);
        }
    }

    /// <summary>
    /// Uses unscaled delta time so the refresh rate stays fixed at real-time 0.3 seconds regardless
    /// of game speed. The _time argument is not used here.
    /// </summary>
    protected void _timerCheck(double _time)
    {
        _m_fTimerCheckTag += Time.unscaledDeltaTime;
        if (_m_fTimerCheckTag < _m_fTimerCheckDuration)
        {
            return;
        }
        _m_fTimerCheckTag = 0f;

        //快速操作
        RefreshOpGridItems();

        //技能快捷键
        _refreshSkillGridItems();

        RefreshRelation();
    }

    //处理 队友颜色 敌方颜色 中立颜色
    private void RefreshRelation()
    {
        if (_m_ePreGroupType == _m_eGroupType || (null == _m_a3DModel && null == _m_a2DModel))
        {
            return;
        }

        _m_ePreGroupType = _m_eGroupType;
        if (null != _m_a3DModel)
        {
            _m_a3DModel.setRelation(_m_eGroupType != EWCGRelationType.ENEMY);
        }

        if (null != _m_a2DModel)
        {
            _m_a2DModel.setRelation(_m_eGroupType != EWCGRelationType.ENEMY);
        }
    }

    #region 计算方向

    /// <summary>
    /// Maps a world direction to one of five right-facing sprite directions plus a flip flag,
    /// relative to the flattened camera forward. The angle picks a 45° sector centred on 0, 45, 90,
    /// 135 or 180 degrees, and the sign of the cross product's y says which side of the camera
    /// forward the direction lies on.
    /// </summary>
    private EWCGAnimDirection GetDirection(Vector3 _direction, out bool _flip)
    {
        Vector3 v1 = WCGCameraController.instance.controlCamera.transform.forward;
        v1.y = 0;
        Vector3 v2 = Vector3.Cross(v1, _direction);
        float ag = Vector3.Angle(v1, _direction);
        float f = v2.y;
        // In Unity's left-handed axes, a positive cross y means the direction is to the camera's
        // right seen from above. For example, with the camera facing +z, direction (1,0,0) gives y
        // = 1 and angle 90, so the result is RIGHT with flip true, while (-1,0,0) gives RIGHT with
        // flip false.
        if (f > 0)
        {
            if (ag < 22.5)
            {
                _flip = true;
                return EWCGAnimDirection.UP;
            }
            else if (ag < 67.5)
            {
                _flip = true;
                return EWCGAnimDirection.UP_RIGHT;
            }
            else if (ag < 112.5)
            {
                _flip = true;
                return EWCGAnimDirection.RIGHT;
            }
            else if (ag < 157.5)
            {
                _flip = true;
                return EWCGAnimDirection.DOWN_RIGHT;
            }
            else
            {
                _flip = true;
                return EWCGAnimDirection.DOWN;
            }
        }
        else if (f < 0)
        {
            // Straight up and straight down use flip true on both sides, so only the three
            // diagonal and side sectors differ by side.
            if (ag < 22.5)
            {
                _flip = true;
                return EWCGAnimDirection.UP;
            }
            else if (ag < 67.5)
            {
                _flip = false;
                return EWCGAnimDirection.UP_RIGHT;
            }
            else if (ag < 112.5)
            {
                _flip = false;
                return EWCGAnimDirection.RIGHT;
            }
            else if (ag < 157.5)
            {
                _flip = false;
                return EWCGAnimDirection.DOWN_RIGHT;
            }
            else
            {
                _flip = true;
                return EWCGAnimDirection.DOWN;
            }
        }
        else
        {
            // A zero cross y means the direction is parallel to the camera forward, so only ahead
            // (UP) or behind (DOWN) is possible.
            if (ag < 90f)
            {
                _flip = true;
                return EWCGAnimDirection.UP;
            }
            else
            {
                _flip = true;
                return EWCGAnimDirection.DOWN;
            }
        }
    }

    /// <summary>
    /// Inverse of GetDirection: turns a sprite direction and flip back into a yaw around y. The
    /// camera's yaw from world forward (ag) is added to a sector offset whose sign comes from flip.
    /// </summary>
    private Quaternion DirectionToRotation(EWCGAnimDirection direction, bool flip)
    {
        Vector3 v1 = WCGCameraController.instance.controlCamera.transform.forward; v1.y = 0;
        // Vector3.Angle is unsigned, so ag runs from 0 to 180 degrees whichever way the camera is
        // turned.
        float ag = Vector3.Angle(v1, Vector3.forward);
        switch (direction)
        {
            case EWCGAnimDirection.NONE:
                return Quaternion.identity;
            case EWCGAnimDirection.DOWN:
                return Quaternion.Euler(0, ag - 180, 0);
            case EWCGAnimDirection.DOWN_RIGHT:
                return flip ? Quaternion.Euler(0, ag + 135, 0) : Quaternion.Euler(0, ag - 135, 0);
            case EWCGAnimDirection.RIGHT:
                // For example, with the camera facing +z (ag = 0), RIGHT with flip true gives yaw
                // 90, which faces +x, matching the GetDirection example, and flip false gives yaw
                // −90, which faces −x.
                return flip ? Quaternion.Euler(0, ag + 90, 0) : Quaternion.Euler(0, ag - 90, 0);
            case EWCGAnimDirection.UP_RIGHT:
                return flip ? Quaternion.Euler(0, ag + 45, 0) : Quaternion.Euler(0, ag - 45, 0);
            case EWCGAnimDirection.UP:
                return Quaternion.Euler(0, ag, 0);
            case EWCGAnimDirection.UP_LEFT:
                return flip ? Quaternion.Euler(0, ag + 45, 0) : Quaternion.Euler(0, ag - 45, 0);
            case EWCGAnimDirection.LEFT:
                return flip ? Quaternion.Euler(0, ag + 90, 0) : Quaternion.Euler(0, ag - 90, 0);
            case EWCGAnimDirection.DOWN_LEFT:
                return flip ? Quaternion.Euler(0, ag + 135, 0) : Quaternion.Euler(0, ag - 135, 0);
            default:
                break;
        }
        return Quaternion.identity;
    }

    /// <summary>
    /// The 2D model takes priority over the 3D model; with neither the rotation becomes identity.
    /// </summary>
    private void calcRotation()
    {
        if (null != _m_a2DModel)
        {
            _m_qRotation = DirectionToRotation(_m_a2DModel.FSM.direction, _m_a2DModel.FSM.flip);
        }
        else if (null != _m_a3DModel)
        {
            _m_qRotation = _m_a3DModel.getDestRotation();
        }
        else
        {
            _m_qRotation = Quaternion.identity;
        }
    }

    #endregion

    /// <summary>
    /// The progress bar shows for non-enemy actors with a real (non-temporary) operation running,
    /// when the actor is allied or its team or operation is shared. While it shows, the operation
    /// grid is hidden; otherwise the bar is returned to its pool.
    /// </summary>
    private void OperationProgressPos(Vector2 _uiPos)
    {
        #region 快速操作进度条 新版
        if (_m_eGroupType != EWCGRelationType.ENEMY && _m_sLogic != null
            && ((_m_eGroupType == EWCGRelationType.ALLY || _m_sLogic.BelongTeam.IsShareTeam || _m_sLogic.OperationInfo.IsShareOp) && _m_sLogic.OperationInfo.isOpIng && !_m_sLogic.OperationInfo.isTempOpIng))
        {
            _showOperationProgress();
            HideOperationGrid();

            if (_m_opOperationProgress != null)
            {
                ALUGUICommon.setUIPos(_m_opOperationProgress.rectTransform, _uiPos);
                _m_opOperationProgress.refreshOpProgress();
            }
        }
        else
        {
            _discardOperationProgress();
        }
        #endregion
    }

    /// <summary>
    /// ShowBloodBar may fail to get a bar from the pool, so both the reference and the shown flag
    /// are checked before placing and refreshing it.
    /// </summary>
    private void ShowAndRefreshBloodBar(Vector2 _uiPos)
    {
        ShowBloodBar();
        if (_m_bbBloodBar == null)
        {
            return;
        }
        if (!_m_bIsBloodShow)
        {
            return;
        }
        ALUGUICommon.setUIPos(_m_bbBloodBar.rectTransform, _uiPos);
        _m_bbBloodBar.refreshBarValue(_m_sLogic);
    }

    /// <summary>
    /// Only moves the grid; which entries it contains is decided by the timed RefreshOpGridItems.
    /// </summary>
    private void ShowAndRefreshOpGrid(Vector2 _uiPos)
    {
        if (_m_ogOperationGrid == null)
        {
            return;
        }
        if (!_m_bIsOperationGridShow)
        {
            return;
        }
        ALUGUICommon.setUIPos(_m_ogOperationGrid.rectTransform, _uiPos);
    }

    /// <summary>
    /// Moves the skill release grid and refreshes its cooldown progress every frame, while its
    /// content is set by the timed refresh.
    /// </summary>
    private void RefreshSkillReleaseGrid(Vector2 _uiPos)
    {
        if (_m_srgActorSkillReleaseGrid == null)
        {
            return;
        }
        if (!_m_bIsSkillReleaseGridShow)
        {
            return;
        }
        ALUGUICommon.setUIPos(_m_srgActorSkillReleaseGrid.rectTransform, _uiPos);
        _m_srgActorSkillReleaseGrid.refreshCDProgress();
    }

    /// <summary>
    /// Only widgets currently shown are rescaled, because hidden widgets are held at scale 0 and
    /// rescaling them would make them visible.
    /// </summary>
    public void setTDUIScale(float _scale)
    {
        if (_m_bbBloodBar != null && _m_bIsBloodShow)
        {
            _m_bbBloodBar.setScale(_scale);
        }

        if (_m_ogOperationGrid != null && _m_bIsOperationGridShow)
        {
            _m_ogOperationGrid.setScale(_scale);
        }

        if (_m_opOperationProgress != null && _m_bIsOperationProgressShow)
        {
            _m_opOperationProgress.setScale(_scale);
        }

        if (_m_srgActorSkillReleaseGrid != null && _m_bIsSkillReleaseGridShow)
        {
            _m_srgActorSkillReleaseGrid.setScale(_scale);
        }

        if (_m_wClockTip != null && _m_bIsShowClockTip)
        {
            _m_wClockTip.setScale(_scale);
        }

        if (_m_wTimeLineTip != null && _m_bIsShowTimeLineTip)
        {
            _m_wTimeLineTip.setScale(_scale);
        }

        if (_m_wSkillReleaseTip != null && _m_bIsSHowSkillReleaseShowTip)
        {
            _m_wSkillReleaseTip.setScale(_scale);
        }
    }

    /// <summary>
    /// Hides the grid when the operation window is disabled, the actor is an enemy, it is neither
    /// allied nor on a shared team, or an operation is already running. Otherwise the list is
    /// rebuilt from the logic, and an empty or failed query returns the grid to the pool.
    /// </summary>
    private void RefreshOpGridItems()
    {
        #region 快速操作格子 老版
        if (!_m_sLogic.BelongTeam.BattleMgr.judgeWndEnable(EWCGWndType.OPERATION)
            || _m_eGroupType == EWCGRelationType.ENEMY
            || _m_sLogic == null || ((_m_eGroupType != EWCGRelationType.ALLY && !_m_sLogic.BelongTeam.IsShareTeam) || _m_sLogic.OperationInfo.isTempOpIng || _m_sLogic.OperationInfo.isOpIng)
            )
        {
            HideOperationGrid();
        }
        else
        {
            if (!_m_bNeedShowOperationGrid)
            {
                return;
            }
            // Shared-team actors take their list from the shared-team query; others use their own
            // operation list. Both queries fill the two reusable buffers.
            if (_m_sLogic.BelongTeam.IsShareTeam)
            {
                if (!_m_sLogic.OutCombat_GetShareTeamOperationList(_m_lTmpOperationList, _m_lTmpOperationEnableList, 0))
                {
                    discardOperationGrid();
                    return;
                }
            }
            else if (!_m_sLogic.getOperationList(_m_lTmpOperationList, _m_lTmpOperationEnableList, 0))
            {
                discardOperationGrid();
                return;
            }
            ShowOperationGrid();

            if (_m_ogOperationGrid != null)
            {
                _m_ogOperationGrid.setOperationGrid(_m_lTmpOperationList, _m_lTmpOperationEnableList);
            }
        }
        #endregion
    }

    /// <summary>
    /// Runs only for actors with hero skills. With no usable skill the grid is hidden, any pending
    /// skill use is cancelled and the blood bar's notice is removed; otherwise the notice is shown
    /// and the grid is filled when the hero window allows it.
    /// </summary>
    private void _refreshSkillGridItems()
    {
        if (!_m_bHasHeroSkill)
        {
            return;
        }

        WCGActorUseSkillInfo skillInfo = _m_sLogic.SkillMgr.getCanUseSkillInfo();
        if (skillInfo == null)
        {
            _hideSkillReleaseGrid();
            WCGSingleton<WCGUseHeroSkill>.instance.cancelUseSkill(_m_sLogic);
            if (_m_bbBloodBar != null)
            {
                _m_bbBloodBar.hideSkillNotice();
            }
            return;
        }
        else
        {
            if (_m_bbBloodBar != null)
            {
                _m_bbBloodBar.showSkillNotice();
            }
        }
        if (!_m_sLogic.BelongTeam.BattleMgr.judgeWndEnable(EWCGWndType.HERO_OPERATION)
            || _m_eGroupType == EWCGRelationType.ENEMY
            || (_m_eGroupType != EWCGRelationType.ALLY && !_m_sLogic.BelongTeam.IsShareTeam))
        {
            _discardSkillReleaseGrid();
        }
        else
        {
            // The skill grid shares the operation grid's need flag, so it is not filled while the
            // actor is off screen or dying.
            if (!_m_bNeedShowOperationGrid)
            {
                return;
            }
            _showSkillReleaseGrid();

            if (_m_srgActorSkillReleaseGrid != null)
            {
                _m_srgActorSkillReleaseGrid.setSkillInfo(skillInfo);
            }
        }
    }

    /// <summary>
    /// On first show a grid is popped from the pool for this actor's data. Later shows only
    /// re-enable the pooled grid and rescale it to the camera's inverse proportion.
    /// </summary>
    private void ShowOperationGrid()
    {
        if (_m_ogOperationGrid == null)
        {
            _m_ogOperationGrid = WCGGGUIWndBlood.instance.popWCGGGUIWndActorOperationGrid(_m_sLogic.ActorRef);
            if (_m_ogOperationGrid != null)
            {
                _m_ogOperationGrid.showWnd();
                _m_ogOperationGrid.setScale(WCGCameraController.instance.inverseProportion);
                _m_ogOperationGrid.setActor(_m_sLogic);
                _m_bIsOperationGridShow = true;
            }
        }
        else if (!_m_bIsOperationGridShow)
        {
            _m_bIsOperationGridShow = true;
            if (_m_ogOperationGrid != null)
            {
                _m_ogOperationGrid.showWnd();
                _m_ogOperationGrid.setScale(WCGCameraController.instance.inverseProportion);
            }
        }
    }

    /// <summary>
    /// Hiding scales the window to zero instead of returning it, so the grid keeps its content and
    /// can be shown again cheaply.
    /// </summary>
    private void HideOperationGrid()
    {
        if (!_m_bIsOperationGridShow)
        {
            return;
        }
        _m_bIsOperationGridShow = false;

        if (_m_ogOperationGrid != null)
        {
            ALUGUICommon.setUIObjScale(_m_ogOperationGrid.wnd, 0f);
        }
    }

    /// <summary>
    /// Operation grids are pooled by actor data, so pushing back needs _m_sLogic. If it is null,
    /// the error is logged and nothing is pushed.
    /// </summary>
    private void discardOperationGrid()
    {
        HideOperationGrid();
        if (_m_ogOperationGrid != null && _m_sLogic == null)
        {
            Debug.LogError("discard operation grid err!");
            return;
        }
        if (_m_ogOperationGrid != null)
        {
            WCGGGUIWndBlood.instance.pushWCGGGUIWndActorOperationGrid(_m_ogOperationGrid, _m_sLogic.ActorRef);
        }
        _m_ogOperationGrid = null;
        _m_bIsOperationGridShow = false;
    }

    private void _showSkillReleaseGrid()
    {
        if (_m_srgActorSkillReleaseGrid == null)
        {
            _m_srgActorSkillReleaseGrid = WCGGGUIWndBlood.instance.popWCGGGUIWndActorSkillReleaseGrid();
            if (_m_srgActorSkillReleaseGrid != null)
            {
                _m_srgActorSkillReleaseGrid.showWnd();
                _m_srgActorSkillReleaseGrid.setScale(WCGCameraController.instance.inverseProportion);
                _m_bIsSkillReleaseGridShow = true;
            }
        }
        else if (!_m_bIsSkillReleaseGridShow)
        {
            _m_bIsSkillReleaseGridShow = true;
            if (_m_srgActorSkillReleaseGrid != null)
            {
                _m_srgActorSkillReleaseGrid.showWnd();
                _m_srgActorSkillReleaseGrid.setScale(WCGCameraController.instance.inverseProportion);
            }
        }
    }

    /// <summary>
    /// Hiding the skill grid also cancels any skill use in progress for this actor.
    /// </summary>
    private void _hideSkillReleaseGrid()
    {
        if (!_m_bIsSkillReleaseGridShow)
        {
            return;
        }
        _m_bIsSkillReleaseGridShow = false;

        if (_m_srgActorSkillReleaseGrid != null)
        {
            ALUGUICommon.setUIObjScale(_m_srgActorSkillReleaseGrid.wnd, 0f);
        }

        WCGSingleton<WCGUseHeroSkill>.instance.cancelUseSkill(_m_sLogic);
    }

    /// <summary>
    /// A missing grid returns at once; otherwise the grid is hidden (which cancels skill use) and
    /// pushed back to the pool.
    /// </summary>
    private void _discardSkillReleaseGrid()
    {
        if (_m_srgActorSkillReleaseGrid == null)
        {
            return;
        }

        _hideSkillReleaseGrid();

        if (_m_srgActorSkillReleaseGrid != null)
        {
            WCGGGUIWndBlood.instance.pushWCGGGUIWndActorSkillReleaseGrid(_m_srgActorSkillReleaseGrid);
        }
        _m_srgActorSkillReleaseGrid = null;
        _m_bIsSkillReleaseGridShow = false;
    }

    /// <summary>
    /// On first show the progress bar is bound to the actor, with a flag that is true only for
    /// ALLY, and its current op icon is set. A later re-show refreshes the icon again because the
    /// operation may have changed while the bar was hidden.
    /// </summary>
    private void _showOperationProgress()
    {
        if (_m_opOperationProgress == null)
        {
            _m_opOperationProgress = WCGGGUIWndBlood.instance.popWCGGGUIWndOperationProgress();
            if (_m_opOperationProgress != null)
            {
                _m_opOperationProgress.showWnd();
                _m_opOperationProgress.setActor(_m_sLogic, _m_eGroupType == EWCGRelationType.ALLY);
                _m_opOperationProgress.refreshCurOpIcon();
                _m_opOperationProgress.setScale(WCGCameraController.instance.inverseProportion);
                _m_bIsOperationProgressShow = true;
            }
        }
        else if (!_m_bIsOperationProgressShow)
        {
            _m_bIsOperationProgressShow = true;
            _m_opOperationProgress.refreshCurOpIcon();
            if (_m_opOperationProgress != null)
            {
                _m_opOperationProgress.setScale(WCGCameraController.instance.inverseProportion);
            }
        }
    }

    private void _hideOperationProgress()
    {
        if (!_m_bIsOperationProgressShow)
        {
            return;
        }
        _m_bIsOperationProgressShow = false;
        if (_m_opOperationProgress != null)
        {
            _m_opOperationProgress.setScale(0);
        }
    }

    /// <summary>
    /// A missing bar returns at once; otherwise the bar is hidden and pushed back to the pool with
    /// its reference cleared.
    /// </summary>
    private void _discardOperationProgress()
    {
        if (_m_opOperationProgress == null)
        {
            return;
        }

        _hideOperationProgress();

        if (_m_opOperationProgress != null)
        {
            WCGGGUIWndBlood.instance.pushWCGGGUIWndOperationProgress(_m_opOperationProgress);
        }
        _m_opOperationProgress = null;
        _m_bIsOperationProgressShow = false;
    }

    /// <summary>
    /// The blood bar is pooled by actor type and relation, and its values are set once when it is
    /// popped; ShowAndRefreshBloodBar refreshes them each frame afterwards.
    /// </summary>
    private void ShowBloodBar()
    {
        if (_m_bbBloodBar == null)
        {
            _m_bbBloodBar = WCGGGUIWndBloodNoOp.instance.popWCGGGUIWndBloodBar(_m_sLogic.ActorRef.actor_type, _m_eGroupType);
            if(_m_bbBloodBar != null)
            {
                _m_bbBloodBar.showWnd();
                _m_bbBloodBar.setScale(WCGCameraController.instance.inverseProportion);
                _m_bbBloodBar.setBarValue(_m_sLogic);
                _m_bIsBloodShow = true;
            }
        }
        else if(!_m_bIsBloodShow)
        {
            _m_bIsBloodShow = true;
            if (_m_bbBloodBar != null)
            {
                _m_bbBloodBar.showWnd();
                _m_bbBloodBar.setScale(WCGCameraController.instance.inverseProportion);
            }
        }
    }
    
    private void HideBloodBar()
    {
        if (!_m_bIsBloodShow)
        {
            return;
        }
        _m_bIsBloodShow = false;
        if(_m_bbBloodBar != null)
        {
            _m_bbBloodBar.setScale(0);
        }
    }

    /// <summary>
    /// Blood bars are pushed back by actor type, which comes from _m_sLogic. Without it the error
    /// is logged and nothing is pushed.
    /// </summary>
    private void discardBloodBar()
    {
        HideBloodBar();
        if(_m_bbBloodBar != null && _m_sLogic == null)
        {
            Debug.LogError("discard blood bar err!");
            return;
        }
        if(_m_bbBloodBar != null)
        {
            WCGGGUIWndBloodNoOp.instance.pushWCGGGUIWndBloodBar(_m_sLogic.ActorRef.actor_type, _m_bbBloodBar);
        }
        _m_bbBloodBar = null;
        _m_bIsBloodShow = false;
    }

    /// <summary>
    /// Does nothing unless the logic asks for a clock. On first show the item is styled by
    /// relation, and each call then moves it to the blood anchor.
    /// </summary>
    private void _tryShowClockTipBar(Vector2 _uiPos)
    {
        if (!_m_sLogic.tipInfo.needShowClock)
        {
            return;
        }

        if (_m_wClockTip == null)
        {
            _m_wClockTip = WCGGGUIWndBloodNoOp.instance.popWCGGGUIWndClockTipItem();
            if (_m_wClockTip != null)
            {
                _m_wClockTip.showWnd();
                _m_wClockTip.setClickTipItem(_m_eGroupType);
                _m_wClockTip.setScale(WCGCameraController.instance.inverseProportion);
                _m_bIsShowClockTip = true;
            }
        }
        else if (!_m_bIsShowClockTip)
        {
            _m_bIsShowClockTip = true;
            if (_m_wClockTip != null)
            {
                _m_wClockTip.showWnd();
                _m_wClockTip.setScale(WCGCameraController.instance.inverseProportion);
            }
        }

        if (_m_wClockTip != null)
        {
            ALUGUICommon.setUIPos(_m_wClockTip.rectTransform, _uiPos);
        }
    }

    private void hideClockTip()
    {
        if (!_m_bIsShowClockTip)
        {
            return;
        }
        _m_bIsShowClockTip = false;
        if (_m_wClockTip != null)
        {
            _m_wClockTip.setScale(0);
        }
    }

    /// <summary>
    /// Called from outside with the battle time. It updates the clock only while it is shown, with
    /// the fraction that getClockProcess returns.
    /// </summary>
    public void refreshClockTip(double _time)
    {
        if (!_m_bIsShowClockTip)
        {
            return;
        }

        float processValue = _m_sLogic.tipInfo.getClockProcess(_time);

        if (_m_wClockTip != null)
        {
            _m_wClockTip.refresh(processValue);
        }
    }

    /// <summary>
    /// G/28921  技能刷新时间条
    /// </summary>
    /// <param name="_time"></param>
    public void refreshSkillRefreshTip(double _time)
    {
        if (!_m_bIsSHowSkillReleaseShowTip)
        {
            return;
        }

        // The bar counts down: a progress of 0.25 is drawn as 0.75. The number shown beside it
        // comes from the same tip info at the same time.
        float processValue = 1 - _m_sLogic.tipInfo.getSkillReleaseShowProcess(_time);

        if (_m_wSkillReleaseTip != null)
        {
            _m_wSkillReleaseTip.refresh(processValue,_m_sLogic.tipInfo.getSkillReleaseShowNum(_time));
        }
    }

    /// <summary>
    /// Unlike the blood bar and operation grid, this pool is not keyed by actor, so the clock is
    /// still pushed back after the error is logged when there is no logic.
    /// </summary>
    public void discardClockTip()
    {
        if (_m_wClockTip == null)
        {
            return;
        }
        hideClockTip();

        if (_m_wClockTip != null && _m_sLogic == null)
        {
            Debug.LogError("discard clock tip err!");
        }
        if (_m_wClockTip != null)
        {
            WCGGGUIWndBloodNoOp.instance.pushWCGGGUIWndClockTipItem(_m_wClockTip);
        }
        _m_wClockTip = null;
        _m_bIsShowClockTip = false;
    }

    /// <summary>
    /// G/28921
    /// 技能刷新提示
    /// </summary>
    private void _tryShowSkillReleaseShowTip(Vector2 _uiPos)
    {
        if (!_m_sLogic.tipInfo.needShowSkillRelease)
        {
            return;
        }

        if (_m_wSkillReleaseTip == null)
        {
            _m_wSkillReleaseTip = WCGGGUIWndBloodNoOp.instance.popWCGGGUIWnSkillReleaseShowTipItem();
            if (_m_wSkillReleaseTip != null)
            {
                _m_wSkillReleaseTip.setSkillReleaseShowTipUI(_m_eGroupType, _m_sLogic.tipInfo.RollingTimeType, null);
                _m_wSkillReleaseTip.showWnd();
                _m_wSkillReleaseTip.setScale(WCGCameraController.instance.inverseProportion);
                _m_bIsSHowSkillReleaseShowTip = true;
            }
        }
        else if (!_m_bIsSHowSkillReleaseShowTip)
        {
            _m_bIsSHowSkillReleaseShowTip = true;
            if (_m_wSkillReleaseTip != null)
            {
                _m_wSkillReleaseTip.showWnd();
                _m_wSkillReleaseTip.setScale(WCGCameraController.instance.inverseProportion);
            }
        }

        if (_m_wSkillReleaseTip != null)
        {
            ALUGUICommon.setUIPos(_m_wSkillReleaseTip.rectTransform, _uiPos);
        }
    }

    /// <summary>
    /// On first show the timeline item takes its values from the logic; each call then moves it to
    /// the blood anchor.
    /// </summary>
    private void _tryShowTimelineTip(Vector2 _uiPos)
    {
        if (!_m_sLogic.tipInfo.needShowTimeline)
        {
            return;
        }

        if (_m_wTimeLineTip == null)
        {
            _m_wTimeLineTip = WCGGGUIWndBloodNoOp.instance.popWCGGGUIWndTimeLineTipItem();
            if (_m_wTimeLineTip != null)
            {
                _m_wTimeLineTip.showWnd();
                _m_wTimeLineTip.setScale(WCGCameraController.instance.inverseProportion);
                _m_wTimeLineTip.setTimelineValue(_m_sLogic);
                _m_bIsShowTimeLineTip = true;
            }
        }
        else if (!_m_bIsShowTimeLineTip)
        {
            _m_bIsShowTimeLineTip = true;
            if (_m_wTimeLineTip != null)
            {
                _m_wTimeLineTip.showWnd();
                _m_wTimeLineTip.setScale(WCGCameraController.instance.inverseProportion);
            }
        }

        if (_m_wTimeLineTip != null)
        {
            ALUGUICommon.setUIPos(_m_wTimeLineTip.rectTransform, _uiPos);
        }
    }
    
    private void hideTimelineTip()
    {
        if (!_m_bIsShowTimeLineTip)
        {
            return;
        }
        _m_bIsShowTimeLineTip = false;
        if (_m_wTimeLineTip != null)
        {
            _m_wTimeLineTip.setScale(0);
        }
    }

    /// <summary>
    /// G/28921
    /// </summary>
    private void _hideSkillReleaseShowTip()
    {
        if (!_m_bIsSHowSkillReleaseShowTip)
        {
            return;
        }
        _m_bIsSHowSkillReleaseShowTip = false;
        if (_m_wSkillReleaseTip != null)
        {
            _m_wSkillReleaseTip.setScale(0);
        }
    }

    /// <summary>
    /// Updates the timeline bar only while it is shown, with the fraction that getTimelineProcess
    /// returns for the given time.
    /// </summary>
    public void refreshTimelineTip(double _time)
    {
        if (!_m_bIsShowTimeLineTip)
        {
            return;
        }

        float processValue = _m_sLogic.tipInfo.getTimelineProcess(_time);

        if (_m_wTimeLineTip != null)
        {
            _m_wTimeLineTip.refresh(processValue);
        }
    }

    /// <summary>
    /// Update discards this tip rather than hiding it whenever the actor is hidden or off screen,
    /// so it is popped again the next time it is needed.
    /// </summary>
    public void discardTimelineTip()
    {
        if (_m_wTimeLineTip == null)
        {
            return;
        }

        hideTimelineTip();

        if (_m_wTimeLineTip != null && _m_sLogic == null)
        {
            Debug.LogError("discard timeline tip err!");
        }
        if (_m_wTimeLineTip != null)
        {
            WCGGGUIWndBloodNoOp.instance.pushWCGGGUIWndTimeLineTipItem(_m_wTimeLineTip);
        }
        _m_wTimeLineTip = null;
        _m_bIsShowTimeLineTip = false;
    }

    /// <summary>
    /// G/28921
    /// </summary>
    public void showSkillBreakTip()
    {
        if (_m_wSkillReleaseTip == null)
        {
            return;
        }

        _m_wSkillReleaseTip.showSkillBreak();
    }

    /// <summary>
    /// G/15969 外部调用 根据皮肤类型，显示隐藏
    /// </summary>
    /// <param name="_show"></param>
    public void chgTeamSkillSelectShow(bool _show)
    {
        if (_m_bbBloodBar != null && _m_bIsBloodShow)
        {
            _m_bbBloodBar.chgTeamSkillSelectShow(_show);
        }
    }

    /// <summary>
    /// G/28921
    /// </summary>
    public void discardSkillReleaseShowTip()
    {
        if (_m_wSkillReleaseTip == null)
        {
            return;
        }

        _hideSkillReleaseShowTip();

        if (_m_wSkillReleaseTip != null && _m_sLogic == null)
        {
            Debug.LogError("discard skillRelease tip err!");
            return;
        }
        if (_m_wSkillReleaseTip != null)
        {
            WCGGGUIWndBloodNoOp.instance.pushWCGGGUIWnSkillReleaseShowTipItem(_m_wSkillReleaseTip);
        }
        _m_wSkillReleaseTip = null;
        _m_bIsSHowSkillReleaseShowTip = false;
    }

    /// <summary>
    /// Resource popups are shown only for ALLY actors, at the operation anchor in world space; the
    /// popup task receives raw coordinates.
    /// </summary>
    public void showResourceInfo(EWCGResourceTipType _tipType, EWCGResouceType _type, int _value, long _timeline)
    {
        if(_m_eGroupType != EWCGRelationType.ALLY)
        {
            return;
        }
        _m_vTempPos = _m_vRealPos;
        _m_vTempPos.y += _m_sLogic.ActorRef.operation_pos_y / 100f * _m_sLogic.modelScale;

        WCGStageShowResourceInfoMonoTask.dealAction(_tipType, _type, _value, _m_vTempPos.x, _m_vTempPos.y, _m_vTempPos.z, _timeline);
    }

    /// <summary>
    /// Team-based variant: shows the popup only when the given team is the local player's own team,
    /// whatever this view's relation is.
    /// </summary>
    public void showResourceInfo(WCGBattleTeam _team, EWCGResourceTipType _tipType, EWCGResouceType _type, int _value, long _timeline)
    {
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam != _team)
        {
            return;
        }
        _m_vTempPos = _m_vRealPos;
        _m_vTempPos.y += _m_sLogic.ActorRef.operation_pos_y / 100f * _m_sLogic.modelScale;

        WCGStageShowResourceInfoMonoTask.dealAction(_tipType, _type, _value, _m_vTempPos.x, _m_vTempPos.y, _m_vTempPos.z, _timeline);
    }

    /// <summary>
    /// Skipped while the actor is hidden; otherwise the stage shows the hurt info at the operation
    /// anchor.
    /// </summary>
    public void showSpeciHurtInfo(EWCGSpecialHurtTipType _type, string _showTip = null)
    {
        if (!_m_bVisable)
        {
            return;
        }

        _m_vTempPos = _m_vRealPos;
        _m_vTempPos.y += _m_sLogic.ActorRef.operation_pos_y / 100f * _m_sLogic.modelScale;

        _AWCGGStageBattle.instance.showSpeciHurtInfo(_type, _showTip, _m_vTempPos.x, _m_vTempPos.y, _m_vTempPos.z);
    }

    public void showSkillReleaseTip()
    {
    }

    /// <summary>
    /// Removes the skill-release tip outright if it is currently shown.
    /// </summary>
    public void showSkillReleaseBreake()
    {
        if (!_m_bIsSHowSkillReleaseShowTip)
        {
            return;
        }

        discardSkillReleaseShowTip();
    }

    /// <summary>
    /// The icon is shown when no buff suppresses it (ignoreMinimapIconCount at most 0) and the
    /// actor is visible, or is hidden but marked to show through fog; the hide test is exactly the
    /// opposite condition. Actors whose icon type is NONE, or a battle window without a minimap,
    /// are skipped.
    /// </summary>
    private void UpdateMiniMapIcon(bool _visable)
    {
        if (_m_sLogic == null)
        {
            return;
        }

        WCGActorRefObj refObj = _m_sLogic.ActorRef;

        WCGGGUIWndBattle wnd = WCGGGUIWndBattle.instance;
        if (wnd.miniMap == null || refObj.minimap_icon_type == EWCGMiniMapIconType.NONE || _m_sLogic == null)
        {
            return;
        }

        WCGActorBuffMgr buffMgr = _m_sLogic.BuffMgr;

        if (!_m_bIsMapIconShow)
        {
            if (((_visable && buffMgr.ignoreMinimapIconCount <= 0) || (!_visable && refObj.minimap_fog_show && buffMgr.ignoreMinimapIconCount <= 0)))
            {
                _showMinMapIcon();
            }
        }
        if (_m_bIsMapIconShow && ((!_visable || buffMgr.ignoreMinimapIconCount > 0) && (_visable || buffMgr.ignoreMinimapIconCount > 0 || !refObj.minimap_fog_show)))
        {
            _hideMinMapIcon();
        }

        if (_m_miMiniMapIcon != null && _m_bIsMapIconShow)
        {
            // Icon moves are throttled. For example, with the icon last placed at x = 10.0, moving
            // to 10.4 does nothing, and moving to 10.6 places the icon and records 10.6.
            if (Mathf.Abs(_m_vTempRealPos.x - _m_vRealPos.x) > 0.5f
                || Mathf.Abs(_m_vTempRealPos.y - _m_vRealPos.y) > 0.5f
                || Mathf.Abs(_m_vTempRealPos.z - _m_vRealPos.z) > 0.5f)
            {
                _m_vTempRealPos = _m_vRealPos;
                if (WCGGGUIWndBattle.instance.miniMap != null)
                {
                    wnd.miniMap.SetMiniMapIconPos(_m_miMiniMapIcon, _m_vRealPos);
                }
            }

            WCGMapGroupObj gobj = _m_sLogic.BelongTeam.GroupObj;
            // The icon was popped for a given relation and mid-group flag. If either changed, the
            // icon is returned under its old key and a matching one is popped.
            if (_m_eTempGroupType != _m_eGroupType || _m_bIsMidGroup != gobj.is_mid_group)
            {
                _discardMinMapIcon();
                _showMinMapIcon();
            }
        }
    }

    private void _showMinMapIcon()
    {
        if (_m_miMiniMapIcon == null)
        {
            // Resetting the stored position before popping makes the next update place the icon,
            // unless the actor is within 0.5 of the origin on every axis.
            resetMiniMapTempVar();
            if (WCGGGUIWndBattle.instance.miniMap != null)
            {
                _m_miMiniMapIcon = WCGGGUIWndBattle.instance.miniMap.PopMiniMapIcon(_m_sLogic.BelongTeam.GroupObj.id, _m_eGroupType, _m_sLogic.ActorRef, _m_sLogic.BelongTeam.GroupObj.is_mid_group);
            }
            if (_m_miMiniMapIcon != null)
            {
                _m_eTempGroupType = _m_eGroupType;
                _m_bIsMidGroup = _m_sLogic.BelongTeam.GroupObj.is_mid_group;
                ALUGUICommon.setUIObjScale(_m_miMiniMapIcon.wnd, 1f);
                _m_bIsMapIconShow = true;
            }
        }
        else if (!_m_bIsMapIconShow)
        {
            _m_bIsMapIconShow = true;
            if (_m_miMiniMapIcon != null)
            {
                ALUGUICommon.setUIObjScale(_m_miMiniMapIcon.wnd, 1f);
            }
        }
    }

    private void _hideMinMapIcon()
    {
        if (!_m_bIsMapIconShow)
        {
            return;
        }
        _m_bIsMapIconShow = false;
        if (_m_miMiniMapIcon != null)
        {
            ALUGUICommon.setUIObjScale(_m_miMiniMapIcon.wnd, 0f);
        }
    }

    /// <summary>
    /// Pushes the icon back with the relation and mid-group flag it was popped with, not the
    /// current ones. This needs _m_sLogic for the actor data, and without it the error is logged
    /// and nothing is pushed.
    /// </summary>
    private void _discardMinMapIcon()
    {
        _hideMinMapIcon();

        if (_m_miMiniMapIcon != null && _m_sLogic == null)
        {
            Debug.LogError("discard min map icon err!");
            return;
        }

        if (_m_miMiniMapIcon != null && WCGGGUIWndBattle.instance.miniMap != null)
        {
            WCGGGUIWndBattle.instance.miniMap.PushMiniMapIcon(_m_miMiniMapIcon, _m_sLogic.ActorRef, _m_eTempGroupType, _m_bIsMidGroup);
        }
        _m_miMiniMapIcon = null;
        _m_bIsMapIconShow = false;
    }

    /// <summary>
    /// Only 2D models take an alpha; a 3D model is left unchanged.
    /// </summary>
    public void setAlpha(float _alpha)
    {
        if(_m_a2DModel != null)
        {
            _m_a2DModel.setAlpha(_alpha);
        }
    }

    public void beSelectAnim()
    {
        animatorTrigger("selected");
    }

    public void unSelectOrUnAvailableAnim()
    {
        animatorTrigger("idle");
    }

    private void resetRotCalcVar()
    {
        _m_qRotation = Quaternion.identity;
    }

    private void resetMiniMapTempVar()
    {
        _m_vTempRealPos = default(Vector3);
        _m_eTempGroupType = EWCGRelationType.NONE;
        _m_bIsMidGroup = false;
    }

    /// <summary>
    /// 子弹源偏移
    /// </summary>
    public Vector3 getBulletSrcOffset()
    {
        if (null == _m_arActorRef || null == _m_sLogic)
        {
            return Vector3.zero;
        }

        return getRotation() * (_m_arActorRef.bullet_offset / 100f) * _m_sLogic.modelScale;
    }

    /// <summary>
    /// 子弹打击偏移
    /// </summary>
    public Vector3 getBulletTargetOffset()
    {
        if (null == _m_arActorRef || null == _m_sLogic)
        {
            return Vector3.zero;
        }
        return getRotation() * (_m_arActorRef.hit_offset / 100f) * _m_sLogic.modelScale;
    }

    /// <summary>
    /// Shared by every view. It starts at 1 and is advanced by refreshModelSerialize, at
    /// construction and on every clearModel.
    /// </summary>
    private static int _g_iSerialize = 1;
}
