/*
 * Runs the battle minimap window. It projects world X/Z positions onto the minimap and back, using
 * two world corners from the map reference and the raw image's rect, which _onWndInitDone computes
 * once. It pools hero and building icons, notices, map remarks and battle-trigger tips, and shows
 * and recycles them. Drags and presses on the map or on the player's own view box move the battle
 * camera, while teammates' view boxes glide to reported positions. _onWndInitDone must run before
 * any positioning call, because it fills the shared coordinate fields and subscribes to battle
 * triggers; _onDiscard releases the pools and unsubscribes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GarvaFen;

public class WCGGGUIWndBattleMiniMap : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleMiniMap>
{
    //------------------------------------
    //外部设置的参数
    private float _m_fScale = 1.0f;
    //------------------------------------

    private float _m_fMainCameraRotationSize = 0f;
    /// <summary>
    /// Uniform window scale that RotationMiniMapWnd derives from the yaw's remainder modulo 90 and
    /// the window's diagonal.
    /// </summary>
    private float _m_fMiniMapWndRatio;

    private WCGGuiWndTexture _m_wMiniMapTexture = null;

    private WCGGMiniMapViewInfo _m_vSelfMiniMapViewInfo = null;

    private List<WCGGMiniMapViewInfo> _m_lFriendMiniMapViewInfoList = null;

    /// <summary>
    /// Current size of a view box after SetBattleMiniMapVisualBoxSize caps it to the window.
    /// SetBattleMiniMapVisualBoxPosV3 uses it as the clamp margin so the whole box stays inside the
    /// map.
    /// </summary>
    private float _m_fVisualSpriteWidth = 0;
    private float _m_fVisualSpriteHeight = 0;

    /// <summary>
    /// Authored size of the own view box, read once at init. It is the base that zoom scales
    /// multiply and the divisor in checkScale.
    /// </summary>
    private float _m_fDefaultVisualSpriteWidth = 0;
    private float _m_fDefaultVisualSpriteHeight = 0;

    /// <summary>
    /// World position the own view box currently stands for. SetViewWorldPos moves the camera by
    /// the difference from this value, so it must be kept current after every move.
    /// </summary>
    private Vector3 _m_vVisualSpriteCurPos;

    /// <summary>
    /// Map parent rect: zoom scales it, and onDragBattleRemarkDeal hit-tests against it.
    /// </summary>
    private RectTransform _m_rMapRectTransform;

    /// <summary>
    /// One icon pool per icon type. When the window lists a type twice, only the first entry is
    /// stored.
    /// </summary>
    private Dictionary<EWCGMiniMapIconType, WCGBattleMiniMapIconCache> _m_dMiniMapIconCacheDic = null;
    // All notice
    private WCGBattleTriggerTipCache _m_BattleTriggerTipCache = null;
    /// <summary>
    /// Trigger tips that report getIsJump, kept so a click near one can snap onto it;
    /// pushBackBattleTrggerTip removes entries.
    /// </summary>
    private List<WCGGGUIWndBattleTriggerTip> _m_lBattleTriggerTipList = null;
    // MiniMap Type
    private Dictionary<EWCGMiniMapNoticeType, WCGBattleMiniMapNoticeCache> _m_dMiniMapNoticeUICacheDic = null;
    /// <summary>
    /// One remark pool per remark type, looked up by _getMiniMapRemarkCache when showing and
    /// returning remarks.
    /// </summary>
    private Dictionary<EWCGMapRemark, WCGBattleMiniMapRemarkCache> _m_dMapRemarkUICacheDic;
    /// <summary>
    /// Notices that report getIsJump, kept for click snapping the same way as the trigger tips.
    /// </summary>
    private List<WCGGGUIWndBattleMiniMapNotice> _m_lMiniMapNoticeList = null;

    private float _m_fMiniMapWndWidth;
    private float _m_fMiniMapWndHeight;

    /// <summary>
    /// World-space corner A of the playable map; the "y" fields hold world z, because projection is
    /// top-down.
    /// </summary>
    private float _m_fMapAx;
    private float _m_fMapAy;
    private float _m_fMapBx;
    private float _m_fMapBy;

    /// <summary>
    /// Precomputed world spans B−A. Both projections divide by them, so the two world corners must
    /// differ on each axis.
    /// </summary>
    private float _m_fMapBx_MapAx;
    private float _m_fMapBy_MapAy;

    /// <summary>
    /// Minimap corners in the raw image's local space, taken as centred on its origin: A = (−w/2,
    /// −h/2), B = (w/2, h/2).
    /// </summary>
    private float _m_fMiniMapAx;
    private float _m_fMiniMapAy;
    private float _m_fMiniMapBx;
    private float _m_fMiniMapBy;

    /// <summary>
    /// Precomputed minimap spans, equal to the raw image's width and height.
    /// </summary>
    private float _m_fMiniMapBx_MiniMapAx;
    private float _m_fMiniMapBy_MiniMapAy;

    /// <summary>
    /// World Euler angles of the window at init. Pooled items get these angles so they keep that
    /// orientation even after RotationMiniMapWnd turns the window.
    /// </summary>
    private Vector3 _m_vWndEulerAngles;

    /// <summary>
    /// Press callback, which receives the screen position. _onWndInitDone clears it, so assign it
    /// after init.
    /// </summary>
    public Action<Vector2> onClickMiniMapWnd = null;

    /// <summary>
    /// When true, switchMiniMapView ignores drags and clicks.
    /// </summary>
    private bool _m_bLockOperation = false;

    private Vector2 _m_vTempVec = new Vector2();
    private WCGBattleWndViewTypeGOInfo _m_dTempViewTypeGoInfo = null;

    /// <summary>
    /// Animates a teammate's view box from its current position and size to a target over 0.3
    /// seconds, re-queuing itself every frame until it finishes.
    /// </summary>
    protected class WCGBattleTeamMateViewChgTask : _IALBaseMonoTask
    {
        private Vector2 _m_vTargetPos = new Vector2();
        private float _m_fProcessTime = 0;
        private Vector2 _m_PrePos = new Vector2();
        private RectTransform _m_eRec = null;
        private float _m_fScale = 0;
        private float _m_fPreScale = 0;
        private WCGGGUIWndBattleMiniMap _m_wMiniMap = null;
 
        /// <summary>
        /// Captures the start position and start scale at construction. With a null rect, both stay
        /// zero.
        /// </summary>
        public WCGBattleTeamMateViewChgTask(WCGGGUIWndBattleMiniMap _miniMap, RectTransform _rec, int _x, int _y, float _scale)
        {
            _m_vTargetPos = new Vector2(_x, _y);
            _m_fScale = _scale;
            _m_eRec = _rec;
            _m_wMiniMap = _miniMap;

            if (_m_eRec != null)
            {
                _m_PrePos = _m_eRec.anchoredPosition;
                // The start scale comes from checkScale, which measures the box relative to the
                // own box's default size; the same base is used when scaling during the animation.
                _m_fPreScale = _m_wMiniMap.checkScale(_rec);
            }
            _m_fProcessTime = 0;
        }

        public void deal()
        {
            // Unscaled time keeps the animation length independent of Time.timeScale.
            _m_fProcessTime += Time.unscaledDeltaTime;
            if (_m_fProcessTime < 0.3f)
            {
                // Multiplying by 3.3333333 equals dividing by 0.3, so the factor runs linearly
                // from 0 to 1. At 0.15 seconds the box sits halfway between start and target.
                ALUGUICommon.setUIPos(_m_eRec, _m_PrePos + (_m_vTargetPos - _m_PrePos) * (_m_fProcessTime * 3.3333333f));
                if (_m_wMiniMap != null)
                {
                    _m_wMiniMap.setBattleMiniMapVisualBoxScale(_m_eRec, _m_fPreScale + (_m_fScale - _m_fPreScale) * (_m_fProcessTime * 3.3333333f));
                }
                // Re-queuing for the next frame is what keeps the animation going; the else branch
                // ends it by not re-queuing.
                ALMonoTaskMgr.instance.addNextFrameTask(this);

            }
            else
            {
                // The final frame snaps exactly to the target, since the elapsed time has passed
                // 0.3 and interpolating further would overshoot.
                ALUGUICommon.setUIPos(_m_eRec, _m_vTargetPos);
                if (_m_wMiniMap != null)
                {
                    _m_wMiniMap.setBattleMiniMapVisualBoxScale(_m_eRec, _m_fScale);
                }
            }
        }

    }

	public WCGGGUIWndBattleMiniMap(WCGGGUIMonoBattleMiniMap _wnd) : base(_wnd){}

    /// <summary>
    /// Write-only switch for _m_bLockOperation.
    /// </summary>
    public bool LockOperation
    {
        set { _m_bLockOperation = value; }
    }
    /// <summary>
    /// Discards the texture, every pool and the view boxes, clears the delegate and tracking lists,
    /// and detaches from the battle trigger event.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wMiniMapTexture != null)
        {
            _m_wMiniMapTexture.discard();
        }
        _m_wMiniMapTexture = null;

        // Icon
        if (_m_dMiniMapIconCacheDic != null)
        {
            _discardMiniMapIconDicItem(_m_dMiniMapIconCacheDic);
        }
        _m_dMiniMapIconCacheDic = null;

        // All notice 
        if (_m_dMiniMapNoticeUICacheDic != null)
        {
            _discardDicItem(_m_dMiniMapNoticeUICacheDic);
        }
        _m_dMiniMapNoticeUICacheDic = null;

        if (_m_dMapRemarkUICacheDic != null)
        {
            _discardRemarkDicItem(_m_dMapRemarkUICacheDic);
        }
        _m_dMapRemarkUICacheDic.Clear();

        if (_m_BattleTriggerTipCache != null)
        {
            _m_BattleTriggerTipCache.discard();
        }
        _m_BattleTriggerTipCache = null;

        if (_m_vSelfMiniMapViewInfo != null)
        {
            _m_vSelfMiniMapViewInfo.discard();
            _m_vSelfMiniMapViewInfo = null;
        }
        if (_m_lFriendMiniMapViewInfoList != null)
        {
            for (int i = 0; i < _m_lFriendMiniMapViewInfoList.Count; i++)
            {
                WCGGMiniMapViewInfo vViewInfo = _m_lFriendMiniMapViewInfoList[i];

                if (vViewInfo == null)
                {
                    continue;
                }
                vViewInfo.discard();
                vViewInfo = null;
            }
        }
        _m_lFriendMiniMapViewInfoList = null;

        onClickMiniMapWnd = null;

        _m_lMiniMapNoticeList = null;
        _m_lBattleTriggerTipList = null;

        // Removes the handler added at the end of _onWndInitDone, but only while the battle stage
        // still exists.
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.BattleTrigger.onBattleTrigger -= _onBattleTrigger;
        }
    }

    /// <summary>
    /// The fog-of-view manager gets the minimap mask only while the window is shown: it is
    /// registered on show and unregistered on hide.
    /// </summary>
    protected override void _onHideWnd()
    {
        WCGFieldOfViewMgr.instance.UnregMiniMap();
    }

    /// <summary>
    /// Reset drops the loaded texture and forgets tracked tips and notices, but keeps the pools
    /// themselves.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wMiniMapTexture != null)
        {
            _m_wMiniMapTexture.discardTexture();
        }

        if (_m_lBattleTriggerTipList != null)
        {
            _m_lBattleTriggerTipList.Clear();
        }

        if (_m_lMiniMapNoticeList != null)
        {
            _m_lMiniMapNoticeList.Clear();
        }
    }

    protected override void _onShowWnd()
    {
        WCGFieldOfViewMgr.instance.RegMiniMap(wnd.miniMapMask);
    }

    /// <summary>
    /// Builds every pool and the coordinate mapping from the window's configured lists and the
    /// battle's map reference, wires input, and subscribes to battle triggers.
    /// </summary>
    protected override void _onWndInitDone()
    {
        // The dictionaries are created before the null-window check, so later lookups find empty
        // dictionaries even when init exits early.
        _m_dMiniMapNoticeUICacheDic = new Dictionary<EWCGMiniMapNoticeType, WCGBattleMiniMapNoticeCache>(new EWCGMiniMapNoticeTypeComparer());
        _m_dMiniMapIconCacheDic = new Dictionary<EWCGMiniMapIconType, WCGBattleMiniMapIconCache>(new EWCGMiniMapIconTypeComparer());
        _m_dMapRemarkUICacheDic = new Dictionary<EWCGMapRemark, WCGBattleMiniMapRemarkCache>(new EWCGMapRemarkComparer());

        if (null == wnd)
        {
            return;
        }

        _m_fScale = 1f;

        _m_vWndEulerAngles = new Vector3(
            wnd.transform.eulerAngles.x,
            wnd.transform.eulerAngles.y,
            wnd.transform.eulerAngles.z
        );

        // 小地图背景
        if (null != wnd.miniMapRawImage)
        {
            // All three drag phases and the press are routed through the same handlers as the view
            // box, so any touch on the map moves the camera.
            _m_wMiniMapTexture = new WCGGuiWndTexture(wnd.miniMapRawImage);
            // MiniMapWnd
            ALUGUICommon.combineBtnPress(wnd.miniMapRawImage.gameObject, ClickMiniMapWnd);
            ALUGUICommon.combineBeginDrag(wnd.miniMapRawImage.gameObject, DragBeginMiniMapWnd);
            ALUGUICommon.combineDrag(wnd.miniMapRawImage.gameObject, DragMiniMapWnd);
            ALUGUICommon.combineEndDrag(wnd.miniMapRawImage.gameObject, DragEndMiniMapWnd);
        }

        // The own view box is built from the self team's view prefab under the window; the load
        // callback sets its TarRectTransform.
        _m_vSelfMiniMapViewInfo = new WCGGMiniMapViewInfo(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.minimap_view_prefab, wnd.transform, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id);
        _m_vSelfMiniMapViewInfo.load(_m_vSelfMiniMapViewInfo.setTarRectTransform);
        //可视区域方框
        if (_m_vSelfMiniMapViewInfo != null && (UnityEngine.Object)_m_vSelfMiniMapViewInfo.ShowGO != null)
        {
            if (_m_vSelfMiniMapViewInfo.TarRectTransform != null)
            {
                // The size is stored twice: the current size, which zoom later changes, and the
                // default size, which stays fixed as the base for scaling.
                _m_fVisualSpriteWidth = _m_vSelfMiniMapViewInfo.TarRectTransform.rect.width;
                _m_fVisualSpriteHeight = _m_vSelfMiniMapViewInfo.TarRectTransform.rect.height;

                _m_fDefaultVisualSpriteWidth = _m_vSelfMiniMapViewInfo.TarRectTransform.rect.width;
                _m_fDefaultVisualSpriteHeight = _m_vSelfMiniMapViewInfo.TarRectTransform.rect.height;
            }

            if ((UnityEngine.Object)_m_vSelfMiniMapViewInfo.ShowGO != null)
            {
                // The view box sits on top of the map image, so it forwards drags and presses
                // itself; without this, touching the box would not move the camera.
                ALUGUICommon.combineBeginDrag(_m_vSelfMiniMapViewInfo.ShowGO, DragBeginMiniMapWnd);
                ALUGUICommon.combineDrag(_m_vSelfMiniMapViewInfo.ShowGO, DragMiniMapWnd);
                ALUGUICommon.combineEndDrag(_m_vSelfMiniMapViewInfo.ShowGO, DragEndMiniMapWnd);
                ALUGUICommon.combineBtnPress(_m_vSelfMiniMapViewInfo.ShowGO, ClickMiniMapWnd);
            }
        }

        _m_lFriendMiniMapViewInfoList = new List<WCGGMiniMapViewInfo>();

        // 角色Icon
        if (null != wnd.iconList)
        {
            for (int i = 0; i < wnd.iconList.Count; i++)
            {
                if (null == wnd.iconList || null == wnd.iconList[i])
                {
                    continue;
                }
                GameObject noticeParentGo = null;
                // The parent is chosen by icon type, so buildings, heroes and all other icons live
                // under separate parents.
                if (wnd.iconList[i].iconType == EWCGMiniMapIconType.BUILDING_MINI || wnd.iconList[i].iconType == EWCGMiniMapIconType.BUILDING_MID || wnd.iconList[i].iconType == EWCGMiniMapIconType.BUILDING_BIG)
                {
                    noticeParentGo = wnd.iconBuildParent;
                }
                else if (wnd.iconList[i].iconType == EWCGMiniMapIconType.HERO)
                {
                    noticeParentGo = wnd.iconHeroParent;
                }
                else
                {
                    noticeParentGo = wnd.iconParent;
                }
                WCGBattleMiniMapIconCache iconCache = new WCGBattleMiniMapIconCache(noticeParentGo);
                iconCache.init(wnd.iconList[i], wnd.colorList);
                // When a type repeats, an error is logged and the duplicate's cache is built but
                // never stored.
                if (_m_dMiniMapIconCacheDic.ContainsKey(wnd.iconList[i].iconType))
                {
                    Debug.LogError("Multiple Icon Type: " + wnd.iconList[i].iconType);
                }
                else
                {
                    _m_dMiniMapIconCacheDic.Add(wnd.iconList[i].iconType, iconCache);
                }
            }
        }

        // 读图提示
        if (null != wnd.miniMapNoticeList)
        {
            WCGBattleMiniMapNoticeCache noticeCache = null;
            MiniMapNoticeItem noticeItem = null;
            GameObject noticeParentGo = null;

            for (int i = 0; i < wnd.miniMapNoticeList.Count; i++)
            {
                noticeItem = wnd.miniMapNoticeList[i];
                if (noticeItem == null)
                {
                    continue;
                }
                // Notices flagged visible go under the notice parent, and the rest under the icon
                // parent.
                noticeParentGo = noticeItem.isVisible ? wnd.noticeParentGo : wnd.iconParent;
                noticeCache = new WCGBattleMiniMapNoticeCache(noticeParentGo, noticeItem.min_cache_count, noticeItem.max_cache_count);
                noticeCache.init(noticeItem.noticeMono);
                // Dictionary.Add throws on a repeated notice type, unlike the icon loop, which
                // only logs.
                _m_dMiniMapNoticeUICacheDic.Add(noticeItem.noticeType, noticeCache);
            }
        }

        // mapremark提示
        if (null != wnd.remarkList)
        {
            WCGBattleMiniMapRemarkCache remarkNoticCache = null;
            MiniMapRemarkItem miniMapRemarkItem = null;
            for (int i = 0; i < wnd.remarkList.Count; i++)
            {
                miniMapRemarkItem = wnd.remarkList[i];
                if (miniMapRemarkItem == null)
                {
                    continue;
                }
                // Every remark pool gets the fixed counts 1 and 5, in the same argument positions
                // the notice pools use for min and max cache counts.
                remarkNoticCache = new WCGBattleMiniMapRemarkCache(wnd.remarkParentGo, 1, 5);
                remarkNoticCache.init(miniMapRemarkItem.remarkMono);
                _m_dMapRemarkUICacheDic.Add(miniMapRemarkItem.remarkType, remarkNoticCache);
            }
        }

        // 警告提示
        if (null != wnd.battleTriggerTip)
        {
            // Trigger tips fall back to the window transform when no dedicated parent is set.
            _m_BattleTriggerTipCache = new WCGBattleTriggerTipCache(wnd.battleTriggerTipParent == null ? wnd.transform : wnd.battleTriggerTipParent, 10, 20);
            _m_BattleTriggerTipCache.init(wnd.battleTriggerTip);
        }


        // Only the x and z of the two reference corners are used, so the mapping ignores height.
        WCGMapRefObj vMapRef = _AWCGGStageBattle.instance.BattleMgr.MapRef;

        if (vMapRef != null)
        {
            // 小地图计算公式
            _m_fMapAx = vMapRef.pos_a.x;
            _m_fMapAy = vMapRef.pos_a.z;
            _m_fMapBx = vMapRef.pos_b.x;
            _m_fMapBy = vMapRef.pos_b.z;

            _m_fMapBx_MapAx = _m_fMapBx - _m_fMapAx;
            _m_fMapBy_MapAy = _m_fMapBy - _m_fMapAy;

            // 加载小地图图片

            SetBattleMiniMapRawImage(vMapRef.minimap);
        }

        // The raw image's rect defines the minimap extents; every projection and clamp relies on
        // these values.
        RectTransform vMiniMapWndRect = wnd.miniMapRawImage.rectTransform;

        if (null != vMiniMapWndRect)
        {
            _m_fMiniMapWndWidth = vMiniMapWndRect.rect.width;
            _m_fMiniMapWndHeight = vMiniMapWndRect.rect.height;

            _m_fMiniMapAx = -_m_fMiniMapWndWidth / 2;
            _m_fMiniMapAy = -_m_fMiniMapWndHeight / 2;
            _m_fMiniMapBx = _m_fMiniMapWndWidth / 2;
            _m_fMiniMapBy = _m_fMiniMapWndHeight / 2;

            _m_fMiniMapBx_MiniMapAx = _m_fMiniMapBx - _m_fMiniMapAx;
            _m_fMiniMapBy_MiniMapAy = _m_fMiniMapBy - _m_fMiniMapAy;
        }

        if (wnd.parentGo != null)
        {
            _m_rMapRectTransform = wnd.parentGo.GetComponent<RectTransform>();
        }

        onClickMiniMapWnd = null;

        // Pairs with the removal in _onDiscard.
        _AWCGGStageBattle.instance.BattleMgr.BattleTrigger.onBattleTrigger += _onBattleTrigger;

        _setScale(_m_fScale);
        _m_bLockOperation = false;

        // 主角头像位置 和 小地图可视方框位置
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(delegate
            {
                _m_vVisualSpriteCurPos = WCGCameraController.instance.curFocusPos;
                SetBattleMiniMapVisualBoxPosV3(_m_vVisualSpriteCurPos);
            }
        ));

        //Remark拖拽显示的内容设置为隐藏
        if (wnd.remarkDragShowInfoList != null)
        {
            // Drag previews start hidden at scale 0; onDragBattleRemarkDeal scales the active one
            // to 1.
            for (int i = 0; i < wnd.remarkDragShowInfoList.Count; i++)
            {
                MiniMapDragRemarkShowInfo item = wnd.remarkDragShowInfoList[i];
                if (item == null)
                {
                    continue;
                }
                ALUGUICommon.setUIObjScale(item.dragRemarkGo, 0);
            }
        }
    }


    /**************************************
    * 函数名： checkScale
    * 函数描述： 检查缩放
    ***************************/
    // --------------------------------------------------------------------
    public float checkScale(RectTransform _rect)
    {
        if (_rect == null)
        {
            return 1;
        }
        float vWidthScale = 0;
        float vHeightScale = 0;
        vWidthScale = _rect.rect.width / _m_fDefaultVisualSpriteWidth;
        vHeightScale = _rect.rect.height / _m_fDefaultVisualSpriteHeight;

        return vWidthScale > vHeightScale ? vWidthScale : vHeightScale;
    }

    /**************************************
    * 函数名： onTeamMateViewChg
    * 函数描述： 队友镜头变化事件
    ***************************/
    // --------------------------------------------------------------------
    public void onTeamMateViewChg(int _groupID, int _centerX, int _centerY, float _scale)
    {
        WCGGMiniMapViewInfo vMateMiniMapViewInfo = getFriendViewInfo(_groupID);

        if (vMateMiniMapViewInfo == null)
        {
            return;
        }

        ALMonoTaskMgr.instance.addMonoTask(new WCGBattleTeamMateViewChgTask(this, vMateMiniMapViewInfo.TarRectTransform, _centerX, _centerY, _scale));
    }

    /// <summary>
    /// Finds a teammate's view box, creating it from that team's friend prefab on first request.
    /// Later calls for the same group return the same instance, and an unknown team returns null.
    /// </summary>
    private WCGGMiniMapViewInfo getFriendViewInfo(int _groupID)
    {
        if (_m_lFriendMiniMapViewInfoList == null)
        {
            return null;
        }
        for (int i = 0; i < _m_lFriendMiniMapViewInfoList.Count; i++)
        {
            WCGGMiniMapViewInfo vViewInfo = _m_lFriendMiniMapViewInfoList[i];
            if (vViewInfo == null)
            {
                continue;
            }
            if (vViewInfo.GroupID == _groupID)
            {
                return vViewInfo;
            }
        }
        WCGBattleTeam vTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_groupID);

        if (vTeam == null)
        {
            return null;
        }

        WCGGMiniMapViewInfo vMiniMapViewInfo = new WCGGMiniMapViewInfo(vTeam.GroupObj.minimap_friend_view_prefab, wnd.transform, _groupID);
        vMiniMapViewInfo.load(vMiniMapViewInfo.setTarRectTransform);

        _m_lFriendMiniMapViewInfoList.Add(vMiniMapViewInfo);
        return vMiniMapViewInfo;
    }

    /**************************************
    * 函数名： _discardDicItem
    * 函数描述：销毁字典对象
    ***************************/

    private void _discardDicItem(Dictionary<EWCGMiniMapNoticeType, WCGBattleMiniMapNoticeCache> _dic)
    {
        foreach (WCGBattleMiniMapNoticeCache vis in _dic.Values)
        {
            if (vis != null)
                vis.discard();
        }
        _dic.Clear();
    }

    /**************************************
     * 函数名： _discardMiniMapIconDicItem
     * 函数描述：销毁字典对象
     ***************************/

    private void _discardMiniMapIconDicItem(Dictionary<EWCGMiniMapIconType, WCGBattleMiniMapIconCache> _dic)
    {
        foreach (WCGBattleMiniMapIconCache vis in _dic.Values)
        {
            if (vis != null)
                vis.discard();
        }
        _dic.Clear();
    }

    /****************************
     * 函数名： _discardRemarkDicItem
     * 函数描述：销毁字典对象
     ***************************/

    private void _discardRemarkDicItem(Dictionary<EWCGMapRemark, WCGBattleMiniMapRemarkCache> _dic)
    {
        foreach (WCGBattleMiniMapRemarkCache vis in _dic.Values)
        {
            if (vis != null)
                vis.discard();
        }
        _dic.Clear();
    }

    /**************************************
     * 函数名： _getMiniMapNotice
     * 函数描述： 获取MiniMapNotice
     ***************************/
    private WCGGGUIWndBattleMiniMapNotice _getMiniMapNotice(EWCGMiniMapNoticeType _noticeType)
    {
        if (null == _m_dMiniMapNoticeUICacheDic)
        {
            return null;
        }
        if (!_m_dMiniMapNoticeUICacheDic.ContainsKey(_noticeType))
        {
            Debug.LogError("Do not have NoticeMono for Type: " + _noticeType);
            return null;
        }
        return _m_dMiniMapNoticeUICacheDic[_noticeType].popItem();
    }

    /****************************
     * 函数名： _getMiniMapRemarkCache
     * 函数描述：获取地图上的反馈缓存
     ***************************/
    private WCGBattleMiniMapRemarkCache _getMiniMapRemarkCache(EWCGMapRemark _remarkType)
    {
        WCGBattleMiniMapRemarkCache vremarkCache = null;
        _m_dMapRemarkUICacheDic.TryGetValue(_remarkType, out vremarkCache);
        return vremarkCache;
    }

    /***********************
     * 函数名： _getMiniMapRemark
     * 函数描述： 获取MiniMapRemark
     ***************************/
    private WCGGGUIWndBattleMiniMapRemark _getMiniMapRemark(EWCGMapRemark _remarkType)
    {
        if (_m_dMapRemarkUICacheDic == null || _m_dMapRemarkUICacheDic.Count == 0)
        {
            return null;
        }
        WCGBattleMiniMapRemarkCache _remarkCache = _getMiniMapRemarkCache(_remarkType);
        if (_remarkCache != null)
        {
            return _remarkCache.popItem();
        }
        return null;

    }

    /**************************
     * 函数名： _pushMiniMapRemarkBack
     * 函数描述： 推送MiniMapRemark回去
     ***************************/
    private void _pushMiniMapRemarkBack(WCGGGUIWndBattleMiniMapRemark _miniMapRemarkItem)
    {
        if (_miniMapRemarkItem == null || _m_dMapRemarkUICacheDic == null)
        {
            return;
        }

        WCGBattleMiniMapRemarkCache _remarkCache = _getMiniMapRemarkCache(_miniMapRemarkItem.wnd.remarkType);
        if (_remarkCache != null)
        {
            _remarkCache.pushBackCacheItem(_miniMapRemarkItem);
        }
    }

    /**************************************
     * 函数名： showMiniMapNotice
     * 函数描述： 展示小地图通知
     ***************************/
    public void showMiniMapNotice(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType)
    {
        WCGGGUIWndBattleMiniMapNotice vNotice = _getMiniMapNotice(_noticeType);
        if (vNotice == null)
        {
            return;
        }
        vNotice.showWnd();

        if (_m_lMiniMapNoticeList == null)
        {
            _m_lMiniMapNoticeList = new List<WCGGGUIWndBattleMiniMapNotice>();
        }
        if (vNotice.getIsJump())
        {
            // Only jumping notices are tracked, so only they can capture a click in
            // CheckClickPositionIsTipRegion.
            _m_lMiniMapNoticeList.Add(vNotice);
        }
        setMapItemWndEulerAngles(vNotice.go.transform);
        // With zero width and height, the clamp only keeps the notice's centre inside the window.
        Vector2 vTipPos = GetMiniMapPos(_worldPos, 0, 0);
        vNotice.setUIPositon(vTipPos);
        vNotice.animationPlay(true);
        vNotice.PushTipItemDelegate = _pushMiniMapNoticeBack;
        ALUGUICommon.setUIObjScale(vNotice.wnd, 1);

        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate
            {
                _pushMiniMapNoticeBack(vNotice);
            }
        ), vNotice.wnd.autoCloseDelayTime);
    }

    /**************************************
      * 函数名： showMiniMapRemark
      * 函数描述： 展示小地图反馈提示
      ***************************/
    public void showMiniMapRemark(long _groupID, Vector3 _worldPos, EWCGMapRemark _remarkType)
    {
        WCGGGUIWndBattleMiniMapRemark vRemarkItem = _getMiniMapRemark(_remarkType);
        if (vRemarkItem == null)
        {
            return;
        }
        vRemarkItem.showWnd();
        setMapItemWndEulerAngles(vRemarkItem.go.transform);
        Vector2 vTipPos = GetMiniMapPos(_worldPos, 0, 0);
        ALUGUICommon.setUIPos(vRemarkItem.go, vTipPos);
        vRemarkItem.setGroupColor(_groupID);
        vRemarkItem.showRemark();

        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate
            {
                _pushMiniMapRemarkBack(vRemarkItem);
            }
        ), vRemarkItem.wnd.autoCloseDelayTime);
    }

    /**************************************
     * 函数名： _pushMiniMapNoticeBack
     * 函数描述： 推送MiniMapNotice回去
     ***************************/
    private void _pushMiniMapNoticeBack(WCGGGUIWndBattleMiniMapNotice _miniMapNoticeItem)
    {
        if (null == _m_dMiniMapNoticeUICacheDic)
        {
            return;
        }
        if (_miniMapNoticeItem != null)
        {
            if (_m_lMiniMapNoticeList != null && _m_lMiniMapNoticeList.Contains(_miniMapNoticeItem))
            {
                _m_lMiniMapNoticeList.Remove(_miniMapNoticeItem);
            }
            if (!_m_dMiniMapNoticeUICacheDic.ContainsKey(_miniMapNoticeItem.wnd.noticeType))
            {
                Debug.LogError("Do not have MiniMapNoticeCache for Type: " + _miniMapNoticeItem.wnd.noticeType);
                return;
            }
            _m_dMiniMapNoticeUICacheDic[_miniMapNoticeItem.wnd.noticeType].pushBackCacheItem(_miniMapNoticeItem);
        }
    }

    /*************************************
     * 函数名： GetMiniMapIconCache
     * 函数描述： 获取MiniMap上Icon的缓存
     ***************************/
    private WCGBattleMiniMapIconCache GetMiniMapIconCache(WCGActorRefObj _actorRefobj)
    {
        if (null == _m_dMiniMapIconCacheDic || _actorRefobj == null)
        {
            return null;
        }

        EWCGMiniMapIconType vActorType = _actorRefobj.minimap_icon_type;

        if (_m_dMiniMapIconCacheDic.ContainsKey(vActorType))
        {
            return _m_dMiniMapIconCacheDic[vActorType];
        }


        Debug.LogError("小地图Icon类型没有配置,导致小地图不显示该actor的Icon,类型:" + vActorType.ToString() + ",需要找策划配置");
        return null;
    }

    /****************************
     * 函数名： CheckMiniMapPos
     * 函数描述： 检查小地图位置
     ***************************/
    private Vector2 CheckMiniMapPos(Vector2 _miniMapPos, float _width, float _height)
    {
        if (_miniMapPos.x > _m_fMiniMapBx - _width / 2)
        {
            _miniMapPos.x = _m_fMiniMapBx - _width / 2;
        }
        if (_miniMapPos.x < _m_fMiniMapAx + _width / 2)
        {
            _miniMapPos.x = _m_fMiniMapAx + _width / 2;
        }
        if (_miniMapPos.y > _m_fMiniMapBy - _height / 2)
        {
            _miniMapPos.y = _m_fMiniMapBy - _height / 2;
        }
        if (_miniMapPos.y < _m_fMiniMapAy + _height / 2)
        {
            _miniMapPos.y = _m_fMiniMapAy + _height / 2;
        }
        return _miniMapPos;
    }

    /****************************
     * 函数名： RotationMiniMapWnd
     * 函数描述： 小地图面板的旋转设置
     * 旋转功能：△
     * 需求来自：第二版气泡小地图
     * 功能来源：第二版气泡小地图 
     ***************************/
    public void RotationMiniMapWnd()
    {
        float vCameraRotationSize = WCGCameraController.instance.cameraRotation.eulerAngles.y; // 获取主摄像机角度大小

        if (vCameraRotationSize == 0)
        {
            return;
        }

        if (_m_fMainCameraRotationSize == vCameraRotationSize)
        {
            return;
        }

        _m_fMiniMapWndRatio = 1;

        _m_fMainCameraRotationSize = vCameraRotationSize; // 保存角度改变前的角度

        wnd.transform.eulerAngles = new Vector3(
            wnd.transform.eulerAngles.x,
            wnd.transform.eulerAngles.y,
            _m_fMainCameraRotationSize
        ); // 设置小地图面板的旋转
        // 小地图视角旋转
        if (_m_vSelfMiniMapViewInfo != null && _m_vSelfMiniMapViewInfo.TarRectTransform != null)
        {
            Transform vViewTransform = _m_vSelfMiniMapViewInfo.TarRectTransform.transform;
            // The box is a child of the window, so negating the yaw here cancels the window's turn
            // for the box.
            vViewTransform.localEulerAngles = new Vector3(vViewTransform.localEulerAngles.x, vViewTransform.localEulerAngles.y, -_m_fMainCameraRotationSize);
        }

        // At exact multiples of 90 the method returns here, so localScale is not rewritten.
        float vRemainder = _m_fMainCameraRotationSize % 90;

        if (vRemainder == 0)
        {
            return;
        }
        else
        {
            // θ = asin(h / diagonal) is the diagonal's angle. The new height is h / sin(remainder
            // + θ), and the ratio is that height divided by the diagonal.
            float vDiagonalLine = Mathf.Sqrt(_m_fMiniMapWndWidth * _m_fMiniMapWndWidth + _m_fMiniMapWndHeight * _m_fMiniMapWndHeight);

            if (vRemainder == 0)
            {
                _m_fMiniMapWndRatio = _m_fMiniMapWndHeight / _m_fMiniMapWndWidth;
            }
            else
            {
                float vSin = _m_fMiniMapWndHeight / vDiagonalLine;

                vRemainder += Mathf.Asin(vSin) * 180 / Mathf.PI;

                float vNewHeight = _m_fMiniMapWndHeight / Mathf.Sin(vRemainder * Mathf.PI / 180);

                // Worked example: for a 100×100 window at yaw 45, the diagonal is 141.4 and θ is
                // 45°, so sin(90°) = 1, the new height is 100, and the ratio is about 0.707.
                _m_fMiniMapWndRatio = vNewHeight / vDiagonalLine; // 算出不溢出的放大比例
            }
            wnd.transform.localScale = new Vector3(
                _m_fMiniMapWndRatio,
                _m_fMiniMapWndRatio,
                wnd.transform.localScale.z
            );
        }
    }

    /****************************
     * 函数名： GetMiniMapPos
     * 函数描述： 获取小地图的位置
     ***************************/
    public Vector2 GetMiniMapPos(Vector3 _mapPos, float _width = 0, float _height = 0)
    {
        Vector2 vMiniMapPos = new Vector2(_m_fMiniMapAx, _m_fMiniMapAy);

        vMiniMapPos.x = ((_mapPos.x - _m_fMapAx) / _m_fMapBx_MapAx) * _m_fMiniMapBx_MiniMapAx + _m_fMiniMapAx;
        vMiniMapPos.y = ((_mapPos.z - _m_fMapAy) / _m_fMapBy_MapAy) * _m_fMiniMapBy_MiniMapAy + _m_fMiniMapAy;

        return CheckMiniMapPos(vMiniMapPos, _width, _height); // 返回
    }

    /// <summary>
    /// Integer overload with the same mapping, used for battle-trigger positions.
    /// </summary>
    public Vector2 GetMiniMapPos(int _x, int _z, float _width = 0, float _height = 0)
    {
        Vector2 vMiniMapPos = new Vector2(_m_fMiniMapAx, _m_fMiniMapAy);

        vMiniMapPos.x = ((_x - _m_fMapAx) / _m_fMapBx_MapAx) * _m_fMiniMapBx_MiniMapAx + _m_fMiniMapAx;
        vMiniMapPos.y = ((_z - _m_fMapAy) / _m_fMapBy_MapAy) * _m_fMiniMapBy_MiniMapAy + _m_fMiniMapAy;

        return CheckMiniMapPos(vMiniMapPos, _width, _height); // 返回
    }

    /****************************
     * 函数名： GetWorldPos
     * 函数描述： 获取世界坐标
     ***************************/
    private Vector3 GetWorldPos(Vector2 _miniMapPos)
    {
        Vector2 vMapPos = new Vector2(_m_fMapAx, _m_fMapAy);

        vMapPos.x = ((_miniMapPos.x - _m_fMiniMapAx) / _m_fMiniMapBx_MiniMapAx) * _m_fMapBx_MapAx + _m_fMapAx;
        vMapPos.y = ((_miniMapPos.y - _m_fMiniMapAy) / _m_fMiniMapBy_MiniMapAy) * _m_fMapBy_MapAy + _m_fMapAy;

        if (vMapPos.x < _m_fMapAx)
        {
            vMapPos.x = _m_fMapAx;
        }
        if (vMapPos.y < _m_fMapAy)
        {
            vMapPos.y = _m_fMapAy;
        }
        if (vMapPos.x > _m_fMapBx)
        {
            vMapPos.x = _m_fMapBx;
        }
        if (vMapPos.y > _m_fMapBy)
        {
            vMapPos.y = _m_fMapBy;
        }

        return new Vector3(vMapPos.x, 0, vMapPos.y); // 返回
    }

    /****************************
     * 函数名： SetViewWorldPos
     * 函数描述： 设置视角的世界坐标
     ***************************/
    private void SetViewWorldPos(Vector2 _miniMapPos)
    {
        Vector3 vWorldPos = GetWorldPos(_miniMapPos);

        WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
        WCGSingleton<WCGBattleCameraControl>.instance.MoveDelta(_m_vVisualSpriteCurPos - vWorldPos);

        _m_vVisualSpriteCurPos = vWorldPos;
    }

    /****************************
     * 函数名： ClickMiniMapWnd
     * 函数描述： 再小地图上点击
     ***************************/
    private void ClickMiniMapWnd(bool _isDown, PointerEventData _pointerEventData)
    {
        if (!_isDown || _pointerEventData == null)
        {
            return;
        }

        onClickMiniMapWnd(_pointerEventData.position);
    }
    /// <summary>
    /// Converts a screen point into the raw image's local space through the full canvas camera. For
    /// clicks, it can snap the point onto a nearby tip before moving the camera there.
    /// </summary>
    public void switchMiniMapView(Vector2 _uiPos, bool _isClickEvent = false)
    {
        if (_m_bLockOperation)
        {
            return;
        }
        Vector2 _dragMiniMapPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.miniMapRawImage.rectTransform, _uiPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out _dragMiniMapPos);
        if (_isClickEvent)
        {
            _dragMiniMapPos = CheckClickPositionIsTipRegion(_dragMiniMapPos);
        }
        SetViewWorldPos(_dragMiniMapPos);


    }
    /// <summary>
    /// Screen point to world position through the same conversion as switchMiniMapView, clamped to
    /// the map rectangle.
    /// </summary>
    public Vector3 getBattleReamrkWorldPos(Vector2 _uiPos)
    {
        Vector2 _dragMiniMapPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.miniMapRawImage.rectTransform, _uiPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out _dragMiniMapPos);
        return GetWorldPos(_dragMiniMapPos);
    }

    /// <summary>
    /// Begin, drag and end all call switchMiniMapView, so the camera follows the finger on every
    /// phase.
    /// </summary>
    private void DragBeginMiniMapWnd(Vector2 _position)
    {
        switchMiniMapView(_position);
    }

    private void DragMiniMapWnd(Vector2 _position)
    {
        switchMiniMapView(_position);
    }

    /****************************
     * 函数名： DragEndMiniMapWnd
     * 函数描述： 结束拖拽小地图
     ***************************/

    private void DragEndMiniMapWnd(Vector2 _position)
    {
        switchMiniMapView(_position);
    }

    /****************************
     * 函数名： SetBattleMiniMapRawImage
     * 函数描述： 设置小地图图片
     ***************************/

    public void SetBattleMiniMapRawImage(WCGGTextureIndex _textureIndex)
    {
        if (_m_wMiniMapTexture != null && _textureIndex != null)
        {
            _m_wMiniMapTexture.setTexture(_textureIndex);
        }
    }

    /****************************
     * 函数名： SetBattleMiniMapVisualBoxPosV3
     * 函数描述： 设置小地图可视区域位置
     ***************************/

    public void SetBattleMiniMapVisualBoxPosV3(Vector3 _worldPos)
    {
        _m_vVisualSpriteCurPos = _worldPos;
        
        _m_vTempVec = GetMiniMapPos(_worldPos, _m_fVisualSpriteWidth, _m_fVisualSpriteHeight);
        if (_m_vSelfMiniMapViewInfo != null)
        {
            ALUGUICommon.setUIPos(_m_vSelfMiniMapViewInfo.ShowGO, _m_vTempVec);
        }

        WCGBattleTeamMatesPerspectiveMgr.instance.viewPosChg(_m_vTempVec);
    }

	 /**************************************
     * 函数名： setBattleMiniMapVisualBoxScale
     * 函数描述： 设置地图缩放
     ***************************/
	// --------------------------------------------------------------------
    public void setBattleMiniMapVisualBoxScale(float _scale)
    {
        if (_m_vSelfMiniMapViewInfo != null)
        {
            SetBattleMiniMapVisualBoxSize(_m_vSelfMiniMapViewInfo.TarRectTransform, _scale);
        }
    }

	 /**************************************
     * 函数名： setBattleMiniMapVisualBoxScale
     * 函数描述： 设置地图缩放
     ***************************/
	// --------------------------------------------------------------------
    public void setBattleMiniMapVisualBoxScale(RectTransform _rect, float _scale)
    {
        SetBattleMiniMapVisualBoxSize(_rect, _scale);
    }


	 /**************************************
     * 函数名： getBattleMiniMapVisualBoxPosV3
     * 函数描述： 获取小地图可视区域头像位置
     ***************************/
	// --------------------------------------------------------------------
    public Vector2 getBattleMiniMapVisualBoxPosV3()
    {
        if (_m_vSelfMiniMapViewInfo == null || _m_vSelfMiniMapViewInfo.TarRectTransform == null)
        {
            return Vector2.zero;
        }
        return _m_vSelfMiniMapViewInfo.TarRectTransform.anchoredPosition;
    }

	 /**************************************
     * 函数名： SetBattleMiniMapVisualBoxSize
     * 函数描述：设置小地图可视区域大小
     ***************************/
	// --------------------------------------------------------------------
    public void SetBattleMiniMapVisualBoxSize(RectTransform _rect, float _scale)
    {
        if (null == _rect)
        {
            return;
        }

        if (_m_fDefaultVisualSpriteWidth * _scale > _m_fMiniMapWndWidth)
        {
            _m_fVisualSpriteWidth = _m_fMiniMapWndWidth;
        }
        else
        {
            _m_fVisualSpriteWidth = _m_fDefaultVisualSpriteWidth * _scale;
        }

        if (_m_fDefaultVisualSpriteHeight * _scale > _m_fMiniMapWndHeight)
        {
            _m_fVisualSpriteHeight = _m_fMiniMapWndHeight;
        }
        else
        {
            _m_fVisualSpriteHeight = _m_fDefaultVisualSpriteHeight * _scale;
        }

        _rect.sizeDelta = new Vector2(_m_fVisualSpriteWidth, _m_fVisualSpriteHeight);
    }

    /***************
     * 函数名： PopMiniMapIcon
     * 函数描述： 设置MiniMap上的Icon
     *************************/
    public WCGGGUIWndBattleMiniMapIcon PopMiniMapIcon(int _groupID, EWCGRelationType _groupType, WCGActorRefObj _actorRefobj, bool _isMid)
    {
        if (null == wnd || _actorRefobj == null)
        {
            return null;
        }
        WCGBattleMiniMapIconCache vIconCache = GetMiniMapIconCache(_actorRefobj);

        if (vIconCache == null)
        {
            return null;
        }
        WCGBattleMiniMapIconRelateCache vRelateTypeCache = vIconCache.getCache(_groupType, _isMid);

        if (vRelateTypeCache == null)
        {
            return null;
        }
        WCGGGUIWndBattleMiniMapIcon vWnd = vRelateTypeCache.popItem();

        if (vWnd == null)
        {
            return null;
        }
        //重新设置fowview's icon的父节点
        if (_actorRefobj.minimap_fog_show && null != wnd.iconParentForFogView)
        {
            vWnd.getGameObj().transform.SetParent(wnd.iconParentForFogView.transform);
        }
        SetMiniMapHeroIcon(vWnd, _groupType, _actorRefobj);
        setMapItemWndEulerAngles(vWnd.go.transform);
        vWnd.showWnd();

        return vWnd;
    }

    /// <summary>
    /// Sets world angles, not local ones, so items keep the window's initial orientation even while
    /// the window rotates.
    /// </summary>
    private void setMapItemWndEulerAngles(Transform _transform)
    {
        if (wnd == null || wnd.transform == null)
        {
            return;
        }
        _transform.eulerAngles = _m_vWndEulerAngles;
    }

    /***************
   * 函数名： PushMiniMapIcon
   * 函数描述：回收MiniMap上的Icon
   *************************/
    public void PushMiniMapIcon(WCGGGUIWndBattleMiniMapIcon _iconItem, WCGActorRefObj _actorRefobj, EWCGRelationType _groupType, bool _isMid)
    {
        if (_iconItem == null || _actorRefobj == null)
        {
            return;
        }
        WCGBattleMiniMapIconCache vIconCache = GetMiniMapIconCache(_actorRefobj);

        if (vIconCache == null)
        {
            return;
        }
        WCGBattleMiniMapIconRelateCache vRelateTypeCache = vIconCache.getCache(_groupType, _isMid);

        if (vRelateTypeCache == null)
        {
            return;
        }
        if (vIconCache != null)
        {
            vRelateTypeCache.pushBackCacheItem(_iconItem);
        }
    }

    /****************************
   * 函数名： SetMiniMapIconPos
   * 函数描述： 设置Icon位置
   ***************************/
    public void SetMiniMapIconPos(WCGGGUIWndBattleMiniMapIcon _iconItem, Vector3 _mapPos)
    {
        if (_iconItem == null)
        {
            return;
        }
        ALUGUICommon.setUIPos(_iconItem.go, GetMiniMapPos(_mapPos, _iconItem.MiniMapIconWidth, _iconItem.MiniMapIconHeight));
    }

    /************************
    * 函数名： SetMiniMapHeroIcon
    * 函数描述：设置英雄ICon
    ***************************/
    public void SetMiniMapHeroIcon(WCGGGUIWndBattleMiniMapIcon _iconItem, EWCGRelationType _groupType, WCGActorRefObj _actorRefobj)
    {
        if (_iconItem == null || null == wnd || _actorRefobj == null)
        {
            return;
        }
        _iconItem.SetHeroIcon(_actorRefobj.small_icon);
    }

    /// <summary>
    /// 显示战场触发提示
    /// </summary>
    /// <param name="_pos"></param>
    public void showBattleTrggerTip(Vector2 _pos)
    {
        if (_m_BattleTriggerTipCache == null)
        {
            return;
        }
        WCGGGUIWndBattleTriggerTip vTriggerTip = _m_BattleTriggerTipCache.popItem();
        if (vTriggerTip == null)
        {
            return;
        }
        if (_m_lBattleTriggerTipList == null)
        {
            _m_lBattleTriggerTipList = new List<WCGGGUIWndBattleTriggerTip>();
        }
        if (vTriggerTip.getIsJump())
        {
            _m_lBattleTriggerTipList.Add(vTriggerTip);
        }
        vTriggerTip.setUIPos(_pos);
        setMapItemWndEulerAngles(vTriggerTip.go.transform);
        vTriggerTip.showTrigger(pushBackBattleTrggerTip);

        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate
            {
                pushBackBattleTrggerTip(vTriggerTip);
            }
        ), wnd.battleTriggerTip.disableTime);
    }

    /// <summary>
    /// 回收战场触发提示
    /// </summary>
    /// <param name="_tip"></param>
    public void pushBackBattleTrggerTip(WCGGGUIWndBattleTriggerTip _tip)
    {
        if (_tip == null)
        {
            return;
        }
        if (_m_lBattleTriggerTipList != null && _m_lBattleTriggerTipList.Contains(_tip))
        {
            _m_lBattleTriggerTipList.Remove(_tip);
        }
        if (_m_BattleTriggerTipCache != null)
        {
            _m_BattleTriggerTipCache.pushBackCacheItem(_tip);
        }
    }

    /// <summary>
    /// 响应战场触发信号
    /// </summary>
    /// <param name="_triggerPos"></param>
    private void _onBattleTrigger(WCGBattleTriggerMgr.TriggerPos _triggerPos)
    {
        Vector2 tipUiPos = GetMiniMapPos(_triggerPos.x, _triggerPos.z);
        showBattleTrggerTip(tipUiPos);
    }

    /// <summary>
    /// Zooming in uses the window's configured scale when it is positive, otherwise 2; zooming out
    /// always returns to 1.
    /// </summary>
    public void setScale(bool _zoonIn)
    {
        _m_fScale = _zoonIn ? (wnd.scale > 0 ? wnd.scale : 2) : 1;

        _setScale(_m_fScale);
    }

    /// <summary>
    /// Scales all three axes of the map parent.
    /// </summary>
    private void _setScale(float _scale)
    {
        if (_m_rMapRectTransform != null)
        {
            _m_rMapRectTransform.localScale = Vector3.one * _scale;
        }
    }
    /// <summary>
    /// 判断是否点击在气泡和提示上
    /// </summary>
    /// <param name="_position"></param>
    /// <returns></returns>
    public Vector2 CheckClickPositionIsTipRegion(Vector2 _position)
    {
        if (_m_lBattleTriggerTipList != null)
        {
            Vector2 vOffset, vUiPos;
            float vTipRange = 0;
            for (int i = 0; i < _m_lBattleTriggerTipList.Count; i++)
            {
                if (_m_lBattleTriggerTipList[i] == null)
                {
                    continue;
                }
                vUiPos = _m_lBattleTriggerTipList[i].getUIPos();
                vOffset = _position - vUiPos;
                vTipRange = _m_lBattleTriggerTipList[i].getTipRange();
                if (vTipRange >= Math.Abs(vOffset.x) && vTipRange >= Math.Abs(vOffset.y))
                {
                    _m_lBattleTriggerTipList[i].releaseTip();
                    return vUiPos;
                }
            }
        }
        if (_m_lMiniMapNoticeList != null)
        {
            Vector2 vOffset, vUiPos;
            float vTipRange = 0;
            for (int i = 0; i < _m_lMiniMapNoticeList.Count; i++)
            {
                if (_m_lMiniMapNoticeList[i] == null)
                {
                    continue;
                }
                vUiPos = _m_lMiniMapNoticeList[i].getUIPos();
                vOffset = _position - vUiPos;
                vTipRange = _m_lMiniMapNoticeList[i].getTipRange();
                if (vTipRange >= Math.Abs(vOffset.x) && vTipRange >= Math.Abs(vOffset.y))
                {
                    _m_lMiniMapNoticeList[i].releaseTip();
                    return vUiPos;
                }
            }
        }
        return _position;
    }

    /// <summary>
    /// For each view-type group, enables or disables all of its objects according to the battle
    /// manager's judgeWndEnable for that type.
    /// </summary>
    public void refreshViewWithWndType()
    {
        if (wnd == null || wnd.viewTypeGoInfoList == null)
        {
            return;
        }

        for (int i = 0; i < wnd.viewTypeGoInfoList.Count; i++)
        {
            _m_dTempViewTypeGoInfo = wnd.viewTypeGoInfoList[i];
            if (_m_dTempViewTypeGoInfo == null)
            {
                continue;
            }

            bool vIsEnable = false;

            // A null group entry is skipped, and a group with no object list is left untouched.
            if (_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(_m_dTempViewTypeGoInfo.type))
            {
                vIsEnable = true;
            }

            if (_m_dTempViewTypeGoInfo.GoList != null)
            {
                for (int j = 0; j < _m_dTempViewTypeGoInfo.GoList.Count; j++)
                {
                    ALUGUICommon.setGameObjEnable(_m_dTempViewTypeGoInfo.GoList[j], vIsEnable);
                }
            }
        }
    }

    /// <summary>
    /// Preview object of the current remark drag. It is fetched on the first frame inside the map
    /// and reused until reset.
    /// </summary>
    private GameObject dragRemarkShowGo = null;

    /// <summary>
    /// Hides the preview and forgets it, so the next drag fetches a fresh one for its remark type.
    /// </summary>
    public void resetRemarkGoDragShow()
    {
        ALUGUICommon.setUIObjScale(dragRemarkShowGo, 0);
        dragRemarkShowGo = null;
    }

    /// <summary>
    /// While the screen point is inside the map parent, moves the remark's preview to that point
    /// and returns true. Otherwise it hides and forgets the preview and returns false.
    /// </summary>
    public bool onDragBattleRemarkDeal(Vector2 _screenPos, WCGGGUIWndMapRemarkItem _item)
    {
        if (null == _item)
        {
            return false;
        }
        if (RectTransformUtility.RectangleContainsScreenPoint(_m_rMapRectTransform, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera))
        {
            if (wnd != null)
            {
                if (dragRemarkShowGo == null)
                {
                    dragRemarkShowGo = wnd.getDragRemarkShowGo(_item.BattleRemark.remarkType);
                }
                // The point goes screen to world to minimap, so it is clamped first to the map
                // rectangle and then to the window.
                ALUGUICommon.setUIPos(dragRemarkShowGo, GetMiniMapPos(getBattleReamrkWorldPos(_screenPos), 0, 0));
                setDragRemarkShowGoScale(1);
            }
            return true;
        }
        setDragRemarkShowGoScale(0);
        dragRemarkShowGo = null;
        return false;
    }

    public void setDragRemarkShowGoScale(float _value)
    {
        ALUGUICommon.setUIObjScale(dragRemarkShowGo, _value);
    }
}
