/*
 * Holds the state every bullet shares: its config, caster, target, sender, start time, and its
 * scene object with attached effects. CreateBullet picks a subclass by bullet type, then queues
 * dealCreateBulletView, which calls the subclass's _beforeCreateBullet before building the scene
 * object and attaching effects from a cache or from an asynchronous load. Subclasses supply the
 * logic tick (CheckEnd), the view motion (TickFrame) and their own byte state. toBulletInfo and
 * fromBulletInfo write and read the shared fields around that state. New and Delete pair up
 * reference counts on the actors involved, and the position setters keep visibility in step with
 * map cells.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class WCGBasicBullet
{
    /// <summary>
    /// Scene root for the bullet; the effects are parented under it. Delete and the view methods
    /// check it for null.
    /// </summary>
    protected GameObject _m_gBulletRootObj = null;

    protected LANRARIABulletRefObj _m_sBulletRef = null;
    protected WCGActorLogic _m_sCaster = null;
    protected _AWCGAIBasicTarInfo _m_sTarget = null;

    protected WCGActorLogic _m_lActorSender;

    protected long _m_lBeginTime;

    protected Vector3 _m_vViewBeginPos;
    protected Vector3 _m_vViewEndPos;
    /// <summary>
    /// Effects attached through addSfx. relaseAllSfx returns them to the cache and empties the
    /// list.
    /// </summary>
    protected List<WCGBulletSfxInfo> _m_srSfxRef = new List<WCGBulletSfxInfo>();
    protected DLMapPos _m_vBeginPos = DLMapPos.createZero;
    protected bool _m_bVisiable = true;
    /// <summary>
    /// Map cell compared against in the position setters, to skip the visibility work when the cell
    /// has not changed.
    /// </summary>
    protected DLMapPos _m_vBulletCurMapPos = new DLMapPos();
    protected WCGPointInfo _m_piBulletPosInfo;
    /// <summary>
    /// Cell before the last change, kept so the bullet stays visible for one cell after leaving a
    /// visible area.
    /// </summary>
    protected WCGPointInfo _m_piBulletPrePosInfo;

    public _AWCGAIBasicTarInfo targetInfo
    {
        get
        {
            return _m_sTarget;
        }
    }

    public LANRARIABulletRefObj bulletRef
    {
        get
        {
            return _m_sBulletRef;
        }
    }

    /// <summary>
    /// Adds one reference each to the caster, the target actor if there is one, and the sender;
    /// Delete must release the same set. It then plays each attached effect's audio at the root
    /// position.
    /// </summary>
    public void New()
    {
        _m_sCaster.AddReference();
        if (_m_sTarget.tarInstance != null)
        {
            _m_sTarget.tarInstance.AddReference();
        }
        if (_m_lActorSender != null)
        {
            _m_lActorSender.AddReference();
        }

        if (null == _m_srSfxRef)
        {
            return;
        }
        WCGBulletSfxInfo _sfxInfo = null;
        LANRARIASfxRefObj _sfxRef = null;
        List<long> _actionIDList = new List<long>();
        for (int i = 0; i < _m_srSfxRef.Count; i++)
        {
            _actionIDList.Clear();
            _sfxInfo = _m_srSfxRef[i];
            if (null == _sfxInfo)
            {
                continue;
            }
            _sfxRef = _sfxInfo.sfxRef;
            if (null == _sfxRef)
            {
                continue;
            }

            // Effects are only added by addSfx, which parents them under the root, so a non-empty
            // list implies the root existed.
            WCGBattlePlayAudioMonoTask.dealAction(_sfxRef.audio_id, null, _m_gBulletRootObj.transform.position, _m_sCaster.SkinPropertyInfo);
        }
    }

    /// <summary>
    /// Releases the references taken in New, then drops the scene root and returns the effects to
    /// the cache.
    /// </summary>
    public void Delete()
    {
        _m_sCaster.DelReference();
        if (_m_sTarget.tarInstance != null)
        {
            _m_sTarget.tarInstance.DelReference();
        }
        if (_m_lActorSender != null)
        {
            _m_lActorSender.DelReference();
        }

        GarvaFen.ALCommon.releaseGameObj(_m_gBulletRootObj);
        _m_gBulletRootObj = null;
        relaseAllSfx();
    }

    public void relaseAllSfx()
    {
        // Discarding each entry nulls its object, so entries still held elsewhere cannot be cached
        // twice.
        for (int i = 0; i < _m_srSfxRef.Count; i++)
        {
            _m_srSfxRef[i].discard();
        }
        _m_srSfxRef.Clear();
    }

    /// <summary>
    /// Places and orients the root toward _lookAtPos. Visibility is only recomputed when the
    /// position rounds to a different map cell than _m_vBulletCurMapPos.
    /// </summary>
    public void setBulletPos(Vector3 _pos, Vector3 _lookAtPos)
    {
        if (null == _m_gBulletRootObj || null == _m_gBulletRootObj.transform)
        {
            return;
        }
        _m_gBulletRootObj.transform.position = _pos;
        _m_gBulletRootObj.transform.LookAt(_lookAtPos);
        int _iNewMapPosX = DLCommon.toInt(_pos.x);
        int _iNewMapPosZ = DLCommon.toInt(_pos.z);
        if (_iNewMapPosX == _m_vBulletCurMapPos.x && _iNewMapPosZ == _m_vBulletCurMapPos.z)
        {
            return;
        }

        _m_piBulletPrePosInfo = _m_piBulletPosInfo;
        _m_piBulletPosInfo = _AWCGGStageBattle.instance.BattleMgr.Map.GetPointInfo(_iNewMapPosX, _iNewMapPosZ);
        // The bullet is shown if either the new cell or the previous cell is seeable. Moving from
        // a seeable cell into a hidden one therefore keeps it visible for that step.
        if ((null != _m_piBulletPosInfo && _m_piBulletPosInfo.seeAble) || (null != _m_piBulletPrePosInfo && _m_piBulletPrePosInfo.seeAble))
        {
            setVisable(true);
        }
        else
        {
            setVisable(false);
        }
    }

    /// <summary>
    /// Same as setBulletPos but leaves the rotation unchanged.
    /// </summary>
    public void setBulletPosAndRotation(Vector3 _pos)
    {
        if (null == _m_gBulletRootObj || null == _m_gBulletRootObj.transform)
        {
            return;
        }
        _m_gBulletRootObj.transform.position = _pos;
        int _iNewMapPosX = DLCommon.toInt(_pos.x);
        int _iNewMapPosZ = DLCommon.toInt(_pos.z);
        if (_iNewMapPosX == _m_vBulletCurMapPos.x && _iNewMapPosZ == _m_vBulletCurMapPos.z)
        {
            return;
        }

        _m_piBulletPrePosInfo = _m_piBulletPosInfo;
        _m_piBulletPosInfo = _AWCGGStageBattle.instance.BattleMgr.Map.GetPointInfo(_iNewMapPosX, _iNewMapPosZ);
        if ((null != _m_piBulletPosInfo && _m_piBulletPosInfo.seeAble) || (null != _m_piBulletPrePosInfo && _m_piBulletPrePosInfo.seeAble))
        {
            setVisable(true);
        }
        else
        {
            setVisable(false);
        }
    }

    /// <summary>
    /// Sets an explicit rotation instead of looking at a point; otherwise the same as setBulletPos.
    /// </summary>
    public void setBulletPosAndRotation(Vector3 _pos, UnityEngine.Quaternion _rotation)
    {
        if (null == _m_gBulletRootObj || null == _m_gBulletRootObj.transform)
        {
            return;
        }
        _m_gBulletRootObj.transform.position = _pos;
        _m_gBulletRootObj.transform.rotation = _rotation;
        int _iNewMapPosX = DLCommon.toInt(_pos.x);
        int _iNewMapPosZ = DLCommon.toInt(_pos.z);
        if (_iNewMapPosX == _m_vBulletCurMapPos.x && _iNewMapPosZ == _m_vBulletCurMapPos.z)
        {
            return;
        }

        _m_piBulletPrePosInfo = _m_piBulletPosInfo;
        _m_piBulletPosInfo = _AWCGGStageBattle.instance.BattleMgr.Map.GetPointInfo(_iNewMapPosX, _iNewMapPosZ);
        if ((null != _m_piBulletPosInfo && _m_piBulletPosInfo.seeAble) || (null != _m_piBulletPrePosInfo && _m_piBulletPrePosInfo.seeAble))
        {
            setVisable(true);
        }
        else
        {
            setVisable(false);
        }
    }

    /// <summary>
    /// Returns early when nothing changes, so the layers are only rewritten on a real transition.
    /// </summary>
    public void setVisable(bool _visable)
    {
        if (_m_bVisiable == _visable)
        {
            return;
        }
        _m_bVisiable = _visable;
        for (int i = 0; i < _m_srSfxRef.Count; i++)
        {
            _m_srSfxRef[i].setVisable(_m_bVisiable);
        }
    }

    /// <summary>
    /// A null effect object is ignored. Otherwise the effect is attached at the root's origin with
    /// zero rotation and takes the bullet's current visibility before it is tracked.
    /// </summary>
    public void addSfx(LANRARIASfxRefObj _sfxRef, WCGSfxMono _sfxGo)
    {
        if (null == _sfxGo)
        {
            return;
        }
        WCGBulletSfxInfo _sfxInfo = new WCGBulletSfxInfo(_sfxRef, _sfxGo);
        _sfxInfo.setParent(_m_gBulletRootObj.transform);
        _sfxInfo.setVisable(_m_bVisiable);
        _sfxGo.setEnable();
        _m_srSfxRef.Add(_sfxInfo);
    }

    /// <summary>
    /// Pairs an effect's config with its pooled scene instance.
    /// </summary>
    public class WCGBulletSfxInfo
    {
        public LANRARIASfxRefObj sfxRef;
        public WCGSfxMono sfxGo;
        public WCGBulletSfxInfo(LANRARIASfxRefObj _ref, WCGSfxMono _go)
        {
            sfxRef = _ref;
            sfxGo = _go;
        }

        public void setParent(Transform _parent)
        {
            if (null == _parent || null == sfxGo || null == sfxGo.transform)
            {
                return;
            }
            sfxGo.transform.SetParent(_parent);
            sfxGo.transform.localPosition = Vector3.zero;
            sfxGo.transform.localEulerAngles = Vector3.zero;
        }

        /// <summary>
        /// Hides the effect by moving it to the ignore layer instead of disabling it.
        /// </summary>
        public void setVisable(bool _visable)
        {
            if (_visable)
            {
                sfxGo.setLayer(WCGResCommon.WCG_C_LAYER_UNIT);
            }
            else
            {
                sfxGo.setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
            }
        }

        public void discard()
        {
            if (null == sfxGo)
            {
                return;
            }
            // Returned to the cache under its sfx_index, then nulled so a second discard does
            // nothing.
            _AWCGGStageBattle.instance.BattleMgr.SfxMgr.AddToCache(sfxRef.sfx_index, sfxGo);

            sfxGo = null;
        }
    }
    /// <summary>
    /// Returns null, after logging an error, when no bullet config has this id.
    /// </summary>
    public static WCGBasicBullet CreateBullet(long _bulletId, WCGActorLogic _caster, _AWCGAIBasicTarInfo _target, DLMapPos _createBulletPos, WCGActorLogic _sender, long _timeline)
    {
        LANRARIABulletRefObj _bulletRef = WCGSingleton<WCGRefCoreMgr>.instance.bulletMap.getRef(_bulletId);
        if (_bulletRef == null)
        {
            Debug.LogError("子弹数据没有找到 id:" + _bulletId);
            return null;
        }
        return CreateBullet(_bulletRef, _caster, _target, _createBulletPos, _sender, _timeline);
    }

    public static WCGBasicBullet CreateBullet(LANRARIABulletRefObj _bulletRef, WCGActorLogic _caster, _AWCGAIBasicTarInfo _target, DLMapPos _createBulletPos, WCGActorLogic _sender, long _timeline)
    {
        WCGBasicBullet _basic = null;
        if (_bulletRef == null)
        {
            return null;
        }
        switch (_bulletRef.bullet_type)
        {
            case EWCGBulletType.LINE:
                _basic = WCGLineBullet.CreateLineBullet(_bulletRef, _caster, _target, _createBulletPos, _sender, _timeline);
                break;
            case EWCGBulletType.PARABOLA:
                _basic = WCGParabolaBullet.CreateParabolaBullet(_bulletRef, _caster, _target, _createBulletPos, _sender, _timeline);
                break;
            case EWCGBulletType.DIRECTION:
                _basic = WCGDirectionBullet.CreateDirectionBullet(_bulletRef, _caster, _target, _createBulletPos, _sender, _timeline);
                break;
            case EWCGBulletType.BACKFORTH:
                _basic = WCGBackForthBullet.CreateBackForthBullet(_bulletRef, _caster, _target, _createBulletPos, _sender, _timeline);
                break;
            // An unknown bullet type yields null, and no view is queued.
            default:
                _basic = null;
                break;
        }
        if (null == _basic)
        {
            return null;
        }
        // View creation is queued as an action instead of run inline, so the logic object exists
        // before its scene object does.
        WCGCommonActionMonoTask.dealAction(_basic.dealCreateBulletView);
        return _basic;
    }

    public void dealCreateBulletView()
    {
        // Runs first because it computes _m_vViewBeginPos, which the root placement below uses.
        _beforeCreateBullet();

        if (_m_sBulletRef == null)
        {
            return;
        }
        _m_gBulletRootObj = new GameObject();
        setBulletPos(_m_vViewBeginPos, _m_sTarget.tarViewPos);
        _m_gBulletRootObj.name = "bullet";

        LANRARIASfxRefObj _sfxRef = null;
        WCGSfxMono _sfxGo = null;
        for (int i = 0; i < _m_sBulletRef.sfx_id.Count; i++)
        {
            _sfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sBulletRef.sfx_id[i]);
            if (_sfxRef == null)
            {
                continue;
            }
            // Tries the cache first. On a miss it loads asynchronously and attaches the effect
            // when the load finishes.
            _sfxGo = _m_sCaster.BelongTeam.BattleMgr.SfxMgr.popCacheGo(_sfxRef);
            if(null != _sfxGo)
            {
                addSfx(_sfxRef, _sfxGo);
            }
            else
            {
                // A per-iteration copy for the callback. _sfxRef is declared outside the loop and
                // changes with each pass, so capturing it directly would see a later value.
                LANRARIASfxRefObj _loadSfxRef = _sfxRef;
                _m_sCaster.BelongTeam.BattleMgr.SfxMgr.tryLoadCacheGo(_loadSfxRef, (WCGSfxMono _go) => 
                {
                    if (null == _go)
                    {
                        return;
                    }
                    // If the bullet was deleted before the load finished, the new object goes back
                    // to the cache instead of being attached to a missing root.
                    if(null == _m_gBulletRootObj)
                    {
                        _AWCGGStageBattle.instance.BattleMgr.SfxMgr.AddToCache(_loadSfxRef.sfx_index, _go);
                        return;
                    }
                    addSfx(_loadSfxRef, _go);
                    return;
                });
            }
        }
    }

    /// <summary>
    /// Applies the bullet's active effects to the target and its position effects at the target's
    /// position, each with its configured delay.
    /// </summary>
    protected void _triggerEffect(_AWCGAIBasicTarInfo _tarInfo, long _timeline)
    {
        EffectCommand.dealEffectList(_m_sCaster, _tarInfo, _m_sBulletRef.active_effect_list, _m_sBulletRef.active_effect_delay_time, 0, _timeline);
        PosEffectCommand.dealEffectList(_m_sCaster, _tarInfo.tarPos, _m_sBulletRef.active_pos_effect_list, _m_sBulletRef.active_pos_effect_delay_time, 0, _timeline);
    }

    /// <summary>
    /// Plays the hit effect only when the bullet is visible and its target is still enabled. In
    /// every case where a root exists, it then releases the attached effects.
    /// </summary>
    protected void _dealEndSfx()
    {
        if (_m_gBulletRootObj == null)
        {
            return;
        }
        if (_m_bVisiable && targetInfo.enable())
        {
            // With a caster, the hit effect id first passes through the caster's skin replacement.
            LANRARIASfxRefObj _ref = _m_sCaster == null ? WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sBulletRef.hit_sfx_id) : WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sCaster.getReplaceSfxIDForSkin(_m_sBulletRef.hit_sfx_id));
            if (_ref != null)
            {
                _AWCGGStageBattle.instance.BattleMgr.SfxMgr.PlayTimerSfx(_m_gBulletRootObj.transform.position, _ref, null);
            }
        }
        relaseAllSfx();
    }

    /// <summary>
    /// Packs the shared fields into the protocol message and appends the subclass byte state from
    /// toByteBuff.
    /// </summary>
    public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Bullet toBulletInfo()
    {
        ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Bullet _bullet = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Bullet();
        _bullet.setBulletId(_m_sBulletRef.id);
        _bullet.setCasterSid(_m_sCaster.Sid);
        _bullet.setTargetInfo(_m_sTarget.toTarInfo());
        _bullet.setBeginPos(WCGBattleCommon.toMapPos(_m_vBeginPos));
        // A bullet without a sender leaves the sender sid unset.
        if (_m_lActorSender != null)
        {
            _bullet.setSendBulletSid(_m_lActorSender.Sid);
        }
        _bullet.setBeginTime(_m_lBeginTime);
        _bullet.setBulletBuff(toByteBuff());
        return _bullet;
    }

    protected abstract void _beforeCreateBullet();
    public abstract bool CheckEnd(long _timeLine);
    public abstract void TickFrame(double _frameTime);

    protected abstract byte[] toByteBuff();
    protected abstract void fromByteBuff(byte[] _buff);

    /// <summary>
    /// Rebuilds a bullet from a message. The shared fields are set before fromByteBuff, because
    /// subclasses read the caster and sender while restoring.
    /// </summary>
    public static WCGBasicBullet fromBulletInfo(WCGBattleMgr _mgr, ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Bullet _info)
    {
        LANRARIABulletRefObj _bulletRef = WCGSingleton<WCGRefCoreMgr>.instance.bulletMap.getRef(_info.getBulletId());
        if (_bulletRef == null)
        {
            Debug.LogError("Can not find bullet: " + _info.getBulletId());
            return null;
        }
        WCGBasicBullet _bullet = null;
        if (_bulletRef.bullet_type == EWCGBulletType.LINE)
        {
            _bullet = new WCGLineBullet();
        }
        else if (_bulletRef.bullet_type == EWCGBulletType.PARABOLA)
        {
            _bullet = new WCGParabolaBullet();
        }
        else if (_bulletRef.bullet_type == EWCGBulletType.DIRECTION)
        {
            _bullet = new WCGDirectionBullet();
        }
        else if (_bulletRef.bullet_type == EWCGBulletType.BACKFORTH)
        {
            _bullet = new WCGBackForthBullet();
        }
        _bullet._m_sBulletRef = _bulletRef;
        _bullet._m_sCaster = _mgr.GetActor(_info.getCasterSid());
        _bullet._m_sTarget = _AWCGAIBasicTarInfo.readTarInfo(_mgr, _info.getTargetInfo());
        _bullet._m_sBulletRef = _bulletRef;
        _bullet._m_vBeginPos = new DLMapPos(_info.getBeginPos().getX(), _info.getBeginPos().getZ());
        _bullet._m_lActorSender = _mgr.GetActor(_info.getSendBulletSid());
        _bullet._m_lBeginTime = _info.getBeginTime();
        _bullet.fromByteBuff(_info.getBulletBuff());
        return _bullet;
    }

    /// <summary>
    /// Returns zero when there is no sender, or the sender lacks a view or config.
    /// </summary>
    protected Vector3 calcCurrentSendBulletOffset()
    {
        if (_m_lActorSender == null || _m_lActorSender.ActorView == null || _m_lActorSender.ActorRef == null)
        {
            return Vector3.zero;
        }
        return _m_lActorSender.ActorView.getBulletSrcOffset();
    }

    /// <summary>
    /// Returns zero when the target has no actor, or the actor lacks a view or config, so a plain
    /// position target aims at its exact point.
    /// </summary>
    protected Vector3 calcCurrentHitOffset()
    {
        if (_m_sTarget == null || _m_sTarget.tarInstance == null || _m_sTarget.tarInstance.ActorView == null || _m_sTarget.tarInstance.ActorRef == null)
        {
            return Vector3.zero;
        }
        return _m_sTarget.tarInstance.ActorView.getBulletTargetOffset();
    }
}
