/*
 * Shows a half-transparent preview of an actor on the battle map and sends the chosen spot to
 * WCGBattleInteract. selectActor stores the team, actor, level and count and prepares the preview.
 * refreshCreatePos turns each screen position into a ground cell and moves the preview, area tips
 * and segment guide there. confirmActor or confirmHero commits the current point, and clearSelect
 * returns the preview to the team's actor cache. The creation point stays null from selectActor
 * until the first refreshCreatePos that yields a new cell, so a confirm before then passes null.
 */
using UnityEngine;

public class WCGPutActor : WCGSingleton<WCGPutActor>
{
    /// <summary>
    /// Last rounded ground cell hit; calcInitScreenPos skips work while the pointer stays in this
    /// cell.
    /// </summary>
    private DLMapPos _m_vHitPos = new DLMapPos();

    private WCGActorRefObj _m_sActorRef;
    private int _m_iLevel;
    private WCGActorLevel _m_sActorLevel;
    private WCGBattleTeam _m_sTeam;
    private int _m_iCount;

    private WCGActorView _m_sCreateView;
    private DLMapPos _m_vCreatePoint;

    /// <summary>
    /// Places a single actor, as the count of 1 is passed on.
    /// </summary>
    public void selectActor(WCGBattleTeam _team
        , WCGActorRefObj _actor
        , int _level
        , WCGActorLevel _actorLevel)
    {
        selectActor(_team, _actor, _level, _actorLevel, 1);
    }

    /// <summary>
    /// The count steers confirmActor: above 0 it is checked against the team's cards, below 0 it is
    /// replaced by the whole visible stock, and 0 is passed through unchecked.
    /// </summary>
    public void selectActor(WCGBattleTeam _team
            , WCGActorRefObj _actor
            , int _level
            , WCGActorLevel _actorLevel
            , int _count)
    {
        _m_sTeam = _team;
        _m_sActorRef = _actor;
        _m_iLevel = _level;
        _m_sActorLevel = _actorLevel;
        _m_iCount = _count;

        // The preview is taken from the cache only when none is held, so popItem's actor, level
        // and skin apply at creation; a reselect without clearSelect reuses the old view and only
        // calls Init again.
        if (null == _m_sCreateView)
        {
            // The skin info is looked up only when the team has a Player; otherwise null is
            // passed.
            _m_sCreateView = _m_sTeam.BattleMgr.actorCacheMgr.popItem(_actor, _level, _m_sActorLevel,
                _m_sTeam.Player == null ? null : _actor.getSkinPropertyInfo(_m_sTeam.Player.getActorSkinID(_actor.id)));
        }
        _m_sCreateView.Init(_m_sActorRef, _m_sActorLevel);
        _m_sCreateView.setAlpha(0.5f);

        // With no point, RefreshActor returns at once, so the preview keeps its old place until
        // refreshCreatePos finds a cell; the (-100,-100) hit also makes the first pointer cell
        // count as new.
        _m_vCreatePoint = null;
        _m_vHitPos.set(-100, -100);
        WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
        RefreshActor();
    }

    private void RefreshActor()
    {
        if (_m_sCreateView == null || _m_vCreatePoint == null)
        {
            return;
        }
        _m_sCreateView.setPosition(_m_vCreatePoint);

        WCGActorRefObj refActorObj = _m_sActorRef;
        WCGBuildingAreaTipMgr.instance.changeAreaTips(refActorObj, _m_vCreatePoint, _m_sTeam.BattleMgr.Map.getShowPointHeight(_m_vCreatePoint) / 100f);

        WCGBattleSegmentGuideMgr.instance.refreshAllAreaGuideShow(
            _m_sTeam.BattleMgr.Map.getPutActorSegementGuideID(_m_vCreatePoint, _m_sTeam.GroupObj.id, refActorObj.move_type));
    }

    /// <summary>
    /// Returns null when no actor is selected or the cell is unchanged. Example: a ground hit at
    /// (12.4, 0, 7.6) rounds to (12, 8); if the last hit was (12, 8), null; otherwise the putable
    /// point from the expand-field dealer, or (12, 8) itself when it finds none.
    /// </summary>
    private DLMapPos calcInitScreenPos(Vector2 _pos)
    {
        if (null == _m_sActorRef)
        {
            return null;
        }
        Vector3 pos = GetPos(_pos);
        int px = DLCommon.roundToInt(pos.x);
        int pz = DLCommon.roundToInt(pos.z);
        if (_m_vHitPos.equals(px, pz))
        {
            return null;
        }
        _m_vHitPos.set(px, pz);
        DLMapPos tryPoint = WCGSingleton<WCGBattleMapUserOpExpandFieldDealer>.instance.tryGetPutAbleExpandEmptyPoint(_m_sTeam.BattleMgr.Map,
            px, pz, _m_sActorRef.move_type, _m_sTeam.GroupObj.id, 8);
        if (tryPoint != null)
        {
            return tryPoint;
        }
        return new DLMapPos(px, pz);
    }

    public void refreshCreatePos(Vector2 _uiPos)
    {
        DLMapPos hitDLpos = calcInitScreenPos(_uiPos);
        if (null == hitDLpos)
        {
            return;
        }
        _m_vCreatePoint = hitDLpos;
        RefreshActor();
    }

    private Vector3 GetPos(Vector2 _screenPos)
    {
        Ray ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_screenPos);
        return WCGCommon.castGround(ray);
    }

    public void confirmHero()
    {
        if (null == _m_sActorRef)
        {
            return;
        }
        WCGSingleton<WCGBattleInteract>.instance.PutHero(_m_vCreatePoint, _m_sActorRef.id, _m_sTeam);
    }

    public void confirmActor()
    {
        if (null == _m_sActorRef)
        {
            return;
        }
        // The visible card stock must be positive before any count check.
        WCGActorCardMgr.CardProduce produce = _m_sTeam.CardMgr.GetProduce(_m_sActorRef.id);
        if (null == produce || produce.ViewHaveCount <= 0)
        {
            _m_sTeam.BattleMgr.Stage.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*actor_product_count_zero", WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sActorRef.name)));
            return;
        }
        if (_m_iCount > 0)
        {
            if (!_m_sTeam.CardMgr.OperationHaveEnough(_m_sActorRef.id, _m_iCount))
            {
                _m_sTeam.BattleMgr.Stage.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*actor_product_count_zero", WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sActorRef.name)));
                return;
            }
        }
        // A negative count becomes the visible stock, e.g. -1 with ViewHaveCount 3 puts 3; the
        // field keeps the new value.
        if (_m_iCount < 0)
        {
            _m_iCount = produce.ViewHaveCount;
        }
        WCGSingleton<WCGBattleInteract>.instance.PutActor(_m_vCreatePoint, _m_sActorRef, _m_iLevel, _m_sTeam, _m_iCount);
    }

    /// <summary>
    /// Team, count and creation point are left as they are; only the view and actor data are
    /// released.
    /// </summary>
    public void clearSelect()
    {
        if (null != _m_sCreateView)
        {
            _m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem(_m_sCreateView);
        }
        _m_sCreateView = null;
        _m_sActorLevel = null;
        _m_sActorRef = null;
        WCGBattleSegmentGuideMgr.instance.refreshAllAreaGuideShow(0);
    }
    public WCGPutActor()
    {
    }
}
