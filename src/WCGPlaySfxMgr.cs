/*
 * Pools and plays battle visual effects. Each effect kind has its own pool, keyed by merging the
 * effect's sfx_index mainId and subId. popCacheGo and tryLoadCacheGo create that pool on first use
 * from the preload manager's source object, then pop an instance from it. PlaySfx places an
 * instance on or near an actor, and PlayTimerSfx places one at a world point. Both wrap the
 * instance in a WCGPlayerSfxObj, schedule a timed discard when duration is zero or more, play its
 * audio, pick a render layer and enable it. Discarding returns the instance to its pool through
 * AddToCache, removes it from the actors' follow managers and stops its connect task.
 */
using UnityEngine;
using System;
using GarvaFen;
using System.Collections.Generic;

/// <summary>
/// 记得销毁模型
/// </summary>
public class WCGPlaySfxMgr
{
    /// <summary>
    /// 播放的某个特效对象的信息
    /// </summary>
    public class WCGPlayerSfxObj
    {
        /// <summary>
        /// Owning manager, used by the discard methods to push the effect instance back into its
        /// pool.
        /// </summary>
        private WCGPlaySfxMgr _m_sSfxMgr = null;
        /// <summary>
        /// 特效唯一序列
        /// </summary>
        private long _m_lSfxSerialize = -1;
        /// <summary>
        /// 特效缓存index
        /// </summary>
        private long _m_lSfxIndex = -1;
        /// <summary>
        /// 特效ref对象
        /// </summary>
        private LANRARIASfxRefObj _m_srSfxRef = null;
        /// <summary>
        /// mono对象
        /// </summary>
        private WCGSfxMono _m_sfxMono = null;
        /// <summary>
        /// 要跟随的actor
        /// </summary>
        private WCGActorView _m_avActorView = null;
        /// <summary>
        /// 如果是飞行子弹，它的src对象
        /// </summary>
        private WCGActorView _m_avSrcActorView = null;
        /// <summary>
        /// Set only by setActorView, when connect_src is on and both the source and the target view
        /// are present; the discard methods stop it through exit.
        /// </summary>
        private WCGSfxConnectMonitorTask _m_mtConnectMonitorTask = null;
        /// <param name="_refObj">这个会放入内存缓存中，请勿缓存已经释放的特效对象</param>
        public WCGPlayerSfxObj(WCGPlaySfxMgr _mgr, LANRARIASfxRefObj _refObj, WCGSfxMono _go)
        {
            _m_sSfxMgr = _mgr;
            // Post-increment hands out the current shared counter and then advances it, so the
            // first object built gets 1 and the second gets 2. This happens even when _refObj is
            // null.
            _m_lSfxSerialize = _g_lSerialize++;
            if (null == _refObj)
            {
                // With no ref, the index stays -1 and the mono stays null, so both discard methods
                // and every setter return early.
                return;
            }
            _m_srSfxRef = _refObj;
            // Same merged key that popCacheGo uses, so AddToCache later finds the pool this
            // instance came from.
            _m_lSfxIndex = ALCommon.mergeInt(_m_srSfxRef.sfx_index.mainId, _m_srSfxRef.sfx_index.subId);
            _m_sfxMono = _go;

            _m_avActorView = null;
            _m_avSrcActorView = null;
            _m_mtConnectMonitorTask = null;
        }
        static private long _g_lSerialize = 1;

        public long sfxSerialize
        {
            get { return _m_lSfxSerialize; }
        }

        public LANRARIASfxRefObj sfxRef
        {
            get { return _m_srSfxRef; }
        }

        public WCGSfxMono sfxMono
        {
            get { return _m_sfxMono; }
        }

        /// <summary>
        /// Remembers the actors whose ActorFollowSfxMgr holds this object, so the discard methods
        /// can remove it from both. Reads sfxRef, so it expects an object built with a non-null
        /// ref.
        /// </summary>
        public void setActorView(WCGActorView _srcActorView, WCGActorView _actorView)
        {
            _m_avSrcActorView = _srcActorView;
            _m_avActorView = _actorView;
            if (_m_srSfxRef.connect_src
                && null != _m_avSrcActorView
                && null != _actorView)
            {
                // Starts the per-frame task that keeps the effect stretched between the two
                // actors.
                _m_mtConnectMonitorTask = new WCGSfxConnectMonitorTask(this);
                ALMonoTaskMgr.instance.addMonoTask(_m_mtConnectMonitorTask);
            }
        }

        /// <summary>
        /// Releases only effects with a negative duration; timed ones are left to forceDiscard.
        /// </summary>
        public void discardNoTiming()
        {
            // Effects with a zero or positive duration are kept here; only forceDiscard, run by
            // the timer or an explicit call, returns them to the pool.
            if (null == _m_sfxMono || _m_srSfxRef.duration >= 0)
            {
                return;
            }
            // The instance is pooled before the field is cleared, so a second discard call sees
            // null and cannot push the same instance twice.
            _m_sSfxMgr.AddToCache(_m_lSfxIndex, _m_sfxMono);
            _m_sfxMono = null;
            if (null != _m_mtConnectMonitorTask)
            {
                // exit only sets a flag; the task drops out the next time it runs, instead of
                // being removed at once.
                _m_mtConnectMonitorTask.exit();
            }
            if (null != _m_avActorView)
            {
                _m_avActorView.ActorFollowSfxMgr.removeSfx(this);
            }
            _m_avActorView = null;
            if (null != _m_avSrcActorView)
            {
                _m_avSrcActorView.ActorFollowSfxMgr.removeSfx(this);
            }
            _m_avSrcActorView = null;
        }
        /// <summary>
        /// Same teardown as discardNoTiming without the duration check. WCGSfxMonitorTask calls it
        /// when an effect's duration ends.
        /// </summary>
        public void forceDiscard()
        {
            if (null == _m_sfxMono)
            {
                return;
            }
            _m_sSfxMgr.AddToCache(_m_lSfxIndex, _m_sfxMono);
            _m_sfxMono = null;
            if (null != _m_mtConnectMonitorTask)
            {
                _m_mtConnectMonitorTask.exit();
            }
            if (null != _m_avActorView)
            {
                _m_avActorView.ActorFollowSfxMgr.removeSfx(this);
            }
            _m_avActorView = null;
            if (null != _m_avSrcActorView)
            {
                _m_avSrcActorView.ActorFollowSfxMgr.removeSfx(this);
            }
            _m_avSrcActorView = null;
        }

        public void setRotation(Vector3 _direction)
        {
            if (null == _m_sfxMono)
            {
                return;
            }
            _m_sfxMono.setRotation(_direction);
        }

        /// <summary>
        /// Turns and stretches the effect toward the source. Local forward is aimed along the
        /// vector from the target's bullet point to the source's, and the uniform scale is set to
        /// that distance. Example: with source point (0,0,10) and target point (0,0,4), srcVec is
        /// (0,0,6), the rotation is identity and the scale becomes (6,6,6).
        /// </summary>
        public void pointToSrc()
        {
            if (null == _m_sfxMono)
            {
                return;
            }
            if (null == _m_sfxMono.transform
                || null == _m_avSrcActorView
                || null == _m_avActorView)
            {
                return;
            }
            Vector3 srcBulletPos = _m_avSrcActorView.RealPos + _m_avSrcActorView.getBulletSrcOffset();
            Vector3 targetBulletPos = _m_avActorView.RealPos + _m_avActorView.getBulletTargetOffset();
            Vector3 srcVec = srcBulletPos - targetBulletPos;
            float newLen = srcVec.magnitude;
            _m_sfxMono.transform.rotation = Quaternion.FromToRotation(Vector3.forward, srcVec);
            Vector3 tmpScale = _m_sfxMono.transform.localScale;
            tmpScale.Set(newLen, newLen, newLen);
            _m_sfxMono.transform.localScale = tmpScale;
        }

        public void setLayer(int _layer)
        {
            if (null == _m_sfxMono)
            {
                return;
            }
            _m_sfxMono.setLayer(_layer);
        }

        public void setParent(Transform _parent)
        {
            if (null == _parent || null == _m_sfxMono || null == _m_sfxMono.transform)
            {
                return;
            }
            _m_sfxMono.transform.SetParent(_parent);
        }

        /// <summary>
        /// Overwrites any earlier scale, including the length that pointToSrc sets.
        /// </summary>
        public void setScale(float _scale)
        {
            if (null == _m_sfxMono)
            {
                return;
            }
            _m_sfxMono.transform.localScale = Vector3.one * _scale;
        }
    }

    /// <summary>
    /// 特效连接监视器
    /// </summary>
    public class WCGSfxConnectMonitorTask : _IALBaseMonoTask
    {
        /// <summary>
        /// Once set, deal stops re-queueing, so the task ends after at most one more frame.
        /// </summary>
        private bool _m_bExit = false;
        private WCGPlayerSfxObj _m_sfxObj = null;

        public WCGSfxConnectMonitorTask(WCGPlayerSfxObj _sfxObj)
        {
            _m_bExit = false;
            _m_sfxObj = _sfxObj;
        }
        public void exit()
        {
            _m_bExit = true;
        }
        /// <summary>
        /// Runs pointToSrc and then queues itself for the next frame, so the effect follows both
        /// actors every frame until exit is called.
        /// </summary>
        public void deal()
        {
            if (_m_bExit)
            {
                return;
            }
            if (null == _m_sfxObj)
            {
                return;
            }
            _m_sfxObj.pointToSrc();
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }

    /// <summary>
    /// One-shot task. PlaySfx and _playTimerSfx schedule it with a delay of duration/1000 seconds,
    /// and when it runs it force-discards the effect.
    /// </summary>
    public class WCGSfxMonitorTask : _IALBaseMonoTask
    {
        private WCGPlayerSfxObj _m_sfxObj = null;

        public WCGSfxMonitorTask(WCGPlayerSfxObj _sfxObj)
        {
            _m_sfxObj = _sfxObj;

        }
        public void deal()
        {
            if (null == _m_sfxObj)
            {
                return;
            }
            _m_sfxObj.forceDiscard();
        }
    }

    private WCGBattleMgr _m_sBattleMgr;
    /// <summary>
    /// One pool per merged effect index, filled lazily by popCacheGo and tryLoadCacheGo.
    /// </summary>
    private Dictionary<long, WCGSfxGoCache> _m_dicSfxCache;
    /// <summary>
    /// Parent for pooled instances. It is kept across scene loads, so only discard releases it.
    /// </summary>
    private GameObject _m_goRootGo;
    
    public WCGPlaySfxMgr(WCGBattleMgr _mgr)
    {
        _m_sBattleMgr = _mgr;
        _m_dicSfxCache = new Dictionary<long, WCGSfxGoCache>();
        _m_goRootGo = new GameObject();
        _m_goRootGo.name = "sfx_root";
        _m_goRootGo.transform.localScale = Vector3.one;
        // Puts the root 10000 units below the origin.
        _m_goRootGo.transform.position = Vector3.up * -10000.0f;
        GameObject.DontDestroyOnLoad(_m_goRootGo);
    }

    /// <summary>
    /// Synchronous fetch. It returns null when the ref or its index is missing, the source cannot
    /// be loaded or the pool has nothing to hand out.
    /// </summary>
    public WCGSfxMono popCacheGo(LANRARIASfxRefObj _ref)
    {
        if(null == _ref || null == _ref.sfx_index)
        {
            return null;
        }
        long mergeIndex = ALCommon.mergeInt(_ref.sfx_index.mainId, _ref.sfx_index.subId);
        WCGSfxGoCache cache = null;
        if (!_m_dicSfxCache.TryGetValue(mergeIndex, out cache))
        {
			WCGSfxMono sourceSfxGo;
			// When the source is not preloaded, a preload is requested with no callback and the
			// lookup is retried at once. The retry succeeds only if preLoadSfx has already made
			// the source available by the time it returns.
			if (!_m_sBattleMgr.PreloadMgr.GetSfx(_ref.sfx_index, out sourceSfxGo))
            {
                _m_sBattleMgr.PreloadMgr.preLoadSfx(_ref.sfx_index, null);
                if (!_m_sBattleMgr.PreloadMgr.GetSfx(_ref.sfx_index, out sourceSfxGo))
                {
                    return null;
                }
            }

            // The pool's maximum and minimum sizes come from the effect ref.
            cache = new WCGSfxGoCache(mergeIndex, _m_goRootGo.transform, _ref.max_cache_count, _ref.min_cache_count);
            _m_dicSfxCache.Add(mergeIndex, cache);
            
			if (null == sourceSfxGo)
            {
                return null;
            }
            cache.init(sourceSfxGo);
        }
        if (null == cache)
        {
            return null;
        }
        // The instance comes from the pool; init above gave the pool its source object.
        WCGSfxMono cacheSfxGo = cache.popItem();
        if (null == cacheSfxGo)
        {
            return null;
        }
        return cacheSfxGo;
    }

    /// <summary>
    /// 异步尝试加载go
    /// </summary>
    public void tryLoadCacheGo(LANRARIASfxRefObj _ref, Action<WCGSfxMono> _delegate)
    {
        if (null == _ref || null == _ref.sfx_index)
        {
            if (null != _delegate)
            {
                _delegate(null);
            }
            return;
        }
        long mergeIndex = ALCommon.mergeInt(_ref.sfx_index.mainId, _ref.sfx_index.subId);
        WCGSfxGoCache cache = null;
        if (!_m_dicSfxCache.TryGetValue(mergeIndex, out cache))
        {
			WCGSfxMono sourceSfxGo;
			if (!_m_sBattleMgr.PreloadMgr.GetSfx(_ref.sfx_index, out sourceSfxGo))
            {
                // When the source is not loaded yet, the method returns without calling the
                // delegate. The preload callback re-enters it, and the delegate is answered on
                // that later pass.
                _m_sBattleMgr.PreloadMgr.preLoadSfx(_ref.sfx_index, () => {
                    tryLoadCacheGo(_ref, _delegate);
                });
                return;
            }

            cache = new WCGSfxGoCache(mergeIndex, _m_goRootGo.transform, _ref.max_cache_count, _ref.min_cache_count);
            _m_dicSfxCache.Add(mergeIndex, cache);
            
			if (null == sourceSfxGo)
            {
                return;
            }
            cache.init(sourceSfxGo);
        }
        if (null == cache)
        {
            if (null != _delegate)
            {
                _delegate(null);
            }
            return;
        }
        WCGSfxMono cacheSfxGo = cache.popItem();
        if (null == cacheSfxGo)
        {
            if (null != _delegate)
            {
                _delegate(null);
            }
            return;
        }
        if (null != _delegate)
        {
            _delegate(cacheSfxGo);
        }
    }

    public void AddToCache(WCGGSfxIndex _sfxIndex, WCGSfxMono _sfxGo)
    {
        // Builds the same merged key as the long overload, for callers that hold the raw index.
        AddToCache(ALCommon.mergeInt(_sfxIndex.mainId, _sfxIndex.subId), _sfxGo);
    }

    public void AddToCache(long _mergeIndex, WCGSfxMono _sfxGo)
    {
        if(null == _sfxGo)
        {
            return;
        }
        // An instance whose index has no pool is left as it is and is not stored.
        if(!_m_dicSfxCache.ContainsKey(_mergeIndex))
        {
            return;
        }
        _m_dicSfxCache[_mergeIndex].pushBackCacheItem(_sfxGo);
    }

    public WCGPlayerSfxObj PlaySfx(WCGActorLogic _target, LANRARIASfxRefObj _sfxRef)
    {
        return PlaySfx(null, _target, _sfxRef);
    }

    /// <summary>
    /// 播放一个常规特效，这个特效可由角色移动刷新位置
    /// </summary>
    public WCGPlayerSfxObj PlaySfx(WCGActorLogic _src, WCGActorLogic _target, LANRARIASfxRefObj _sfxRef)
    {
        if (null == _sfxRef)
        {
            return null;
        }
        if (null == _target)
        {
            return null;
        }

        if(_sfxRef.break_actor_pos && null == _target.ActorView)
        {
            return null;
        }

        // 是飞行单位，这个特效要消失
        if(_sfxRef.fly_hide && EWCGMoveType.FLY == _target.ActorRef.move_type)
        {
            return null;
        }

        WCGSfxMono sfxGo = popCacheGo(_sfxRef);
        if (null == sfxGo)
        {
            return null;
        }
		//位置和容器调整放这里
		if (EWCGModelType.MODEL_CARTOON != _target.ActorLevel.model_type) {
			float tmp_skin_height = 0;
			// Heights in the actor ref are divided by 100. For example, a center_height of 150
			// gives 1.5, which becomes 3 units above the base when modelScale is 2.
			switch (_sfxRef.play_pos) {
			case EWCGPlayPos.FOOT:
				tmp_skin_height = _target.ActorRef.foot_height / 100.0f;
				break;
			case EWCGPlayPos.CENTER:
				tmp_skin_height = _target.ActorRef.center_height / 100.0f;
				break;
			case EWCGPlayPos.HEAD:
				tmp_skin_height = _target.ActorRef.head_height / 100.0f;
				break;
			default:
				break;
			}
			// With no view transform, the effect is placed once in world space at ViewPos plus the
			// height offset.
			if(null == _target.ActorView || null == _target.ActorView.Trans)
			{
				Vector3 playPos = _target.ViewPos;
				playPos.y += tmp_skin_height * _target.modelScale;
				sfxGo.transform.position = playPos;
				//最后可以执行这个
				if(_sfxRef.follow_actor_rotate && null != _target.ActorView 
					&& null != _target.ActorView.Trans &&
					null != _src && null != _src.ActorView)
				{
					sfxGo.transform.rotation = _src.ActorView.getRotation();
				}
			}
			else
			{
				
				// Attached effects are parented so they move with the actor: 2D effects go under
				// the view transform, and others go under the 3D model object.
				if(!_sfxRef.break_actor_pos)
				{
					if(_sfxRef.sfx_type == EWCGModelType.MODEL_2D)
					{
						sfxGo.transform.SetParent(_target.ActorView.Trans);
					}
					else
					{
						sfxGo.transform.SetParent(_target.ActorView.TDModelGo.transform);
					}
					// The height is applied as a local offset, so it stays fixed relative to the
					// parent while the actor moves.
					sfxGo.transform.localPosition = new Vector3(0.0f, tmp_skin_height * _target.modelScale, 0.0f);
					if(_sfxRef.follow_actor_rotate)
					{
						if(EWCGModelType.MODEL_2D == _target.ActorLevel.model_type
							&& null != _target.ActorView)
						{
							sfxGo.transform.rotation = _target.ActorView.getRotation();
						}
						else
						{
							// Zeroing the local angles makes the effect take on the model's own
							// rotation through parenting.
							sfxGo.transform.localEulerAngles = Vector3.zero;
						}
					}
				}
				else
				{
					// Detached effects are placed once in world space and do not follow later
					// movement.
					sfxGo.transform.position = _target.ActorView.Trans.position + new Vector3(0.0f, tmp_skin_height * _target.modelScale, 0.0f);
					if(_sfxRef.follow_actor_rotate)
					{
						sfxGo.transform.rotation = _target.ActorView.getRotation();
					}
				}
			}

			if(EWCGModelType.MODEL_2D == _sfxRef.sfx_type)
			{
				// 2D effects are pushed along the stage's normalized forward vector by
				// sfx_2d_delta_y.
				sfxGo.transform.position += _AWCGGStageBattle.instance.normalizeForward * _sfxRef.sfx_2d_delta_y;
			}
		}
        // 添加到监视队列
        WCGPlayerSfxObj tmpInfo = new WCGPlayerSfxObj(this, _sfxRef, sfxGo);
        // A duration of zero still schedules discard, with no delay; a negative duration means the
        // effect lives until forceDiscard or discardNoTiming is called elsewhere.
        if (_sfxRef.duration >= 0)
        {
            WCGSfxMonitorTask tmpTimeTask = new WCGSfxMonitorTask(tmpInfo);
            // Milliseconds are converted to seconds: a duration of 1500 fires the discard after
            // 1.5 seconds.
            ALMonoTaskMgr.instance.addMonoTask(tmpTimeTask, _sfxRef.duration / 1000.0f);
        }

        //根据sfx文件 播放音效
        WCGBattlePlayOneAudioRandomMonoTask.dealAction(tmpInfo.sfxRef.audio_id, null, sfxGo.transform.position,
            null == _src ? null : _src.SkinPropertyInfo);
        // Attached effects are registered with the target's follow manager. With connect_src and a
        // source view, they are also registered with the source, and setActorView starts the
        // connect task.
        if (!_sfxRef.break_actor_pos && null != _target.ActorView)
        {
            _target.ActorView.ActorFollowSfxMgr.AddSfxObj(tmpInfo);
            if (_sfxRef.connect_src
                && null != _src && null != _src.ActorView)
            {
                _src.ActorView.ActorFollowSfxMgr.AddSfxObj(tmpInfo);
                tmpInfo.setActorView(_src.ActorView, _target.ActorView);
            }
            else
            {
                // Passing the target view here lets the discard methods remove the object from the
                // target's follow manager.
                tmpInfo.setActorView(null, _target.ActorView);
            }
        }
        else
        {
            // A detached effect can still connect to its source when both views exist.
            if (null != _target.ActorView && _sfxRef.connect_src
                && null != _src && null != _src.ActorView)
            {

                _src.ActorView.ActorFollowSfxMgr.AddSfxObj(tmpInfo);
                tmpInfo.setActorView(_src.ActorView, _target.ActorView);
            }
            //没有actorView怎么办
            WCGPointInfo tmpPointInfo = _AWCGGStageBattle.instance.BattleMgr.Map.GetPointInfo(_target.CenterPos);
            if (null != tmpPointInfo)
            {
                if (tmpPointInfo.seeAble
                    || WCGBattleCommon.IsRelationship(_target.BelongTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, WCGResCommon.WCG_C_RELATION_ALLY_FRIEND))
                {
                    tmpInfo.setLayer(WCGResCommon.WCG_C_LAYER_UNIT);
                }
                else
                {
                    tmpInfo.setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
                }
            }
            else
            {
                if (WCGBattleCommon.IsRelationship(_target.BelongTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, WCGResCommon.WCG_C_RELATION_ALLY_FRIEND))
                {
                    tmpInfo.setLayer(WCGResCommon.WCG_C_LAYER_UNIT);
                }
                else
                {
                    tmpInfo.setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
                }
            }
        }
        // The instance is enabled only after its position, parent, layer and discard task are set.
        sfxGo.setEnable();
        return tmpInfo;
    }

    /// <summary>
    /// 播放持续性特效
    /// </summary>
    public WCGPlayerSfxObj PlayTimerSfx(Vector3 _pos, LANRARIASfxRefObj _sfxRef, WCGBattleTeam _playTeam)
    {
        if (null == _sfxRef)
        {
            return null;
        }
        // Negative durations are rejected here, so every effect played through this path gets a
        // timed discard.
        if (_sfxRef.duration < 0)
        {
            Debug.LogError("sfx is not a timer sfx! sfx id: " + _sfxRef.id);
            return null;
        }
        return _playTimerSfx(_pos, _sfxRef, _playTeam);
    }

    protected WCGPlayerSfxObj _playTimerSfx(Vector3 _pos, LANRARIASfxRefObj _sfxRef, WCGBattleTeam _playTeam)
    {
        if(null == _sfxRef || null == _sfxRef.sfx_index)
        {
            return null;
        }
        WCGSfxMono sfxGo = popCacheGo(_sfxRef);
        if (null == sfxGo)
        {
            return null;
        }
        

        //位置和容器调整放这里
        if(EWCGModelType.MODEL_2D == _sfxRef.sfx_type)
        {
            // 2D effects get the same forward shift by sfx_2d_delta_y that PlaySfx applies.
            sfxGo.transform.position = _pos + _AWCGGStageBattle.instance.normalizeForward * _sfxRef.sfx_2d_delta_y;
        }
        else
        {
            sfxGo.transform.position = _pos;
        }
        // 添加到监视队列
        WCGPlayerSfxObj tmpInfo = new WCGPlayerSfxObj(this, _sfxRef, sfxGo);
        if (_sfxRef.duration >= 0)
        {
            WCGSfxMonitorTask tmpTimeTask = new WCGSfxMonitorTask(tmpInfo);
            ALMonoTaskMgr.instance.addMonoTask(tmpTimeTask, _sfxRef.duration / 1000.0f);
        }

        //根据sfx文件 播放音效
        WCGBattlePlayAudioMgr.instance.playOneShotClip(tmpInfo.sfxRef.audio_id, null, sfxGo.transform.position, null);

        // The map point is looked up from x and z converted with DLCommon.toInt; y plays no part.
        WCGPointInfo tmpPointInfo = _AWCGGStageBattle.instance.BattleMgr.Map.GetPointInfo(DLCommon.toInt(_pos.x), DLCommon.toInt(_pos.z));
        if (null != tmpPointInfo)
        {
            if (tmpPointInfo.seeAble
                || WCGBattleCommon.IsRelationship(_playTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, WCGResCommon.WCG_C_RELATION_ALLY_FRIEND))
            {
                tmpInfo.setLayer(WCGResCommon.WCG_C_LAYER_UNIT);
            }
            else
            {
                tmpInfo.setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
            }
        }
        else
        {
            if (WCGBattleCommon.IsRelationship(_playTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, WCGResCommon.WCG_C_RELATION_ALLY_FRIEND))
            {
                tmpInfo.setLayer(WCGResCommon.WCG_C_LAYER_UNIT);
            }
            else
            {
                tmpInfo.setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
            }
        }
        sfxGo.setEnable();
        return tmpInfo;
    }

    /// <summary>
    /// Releases every pool, empties the dictionary and frees the root. Setting the root to null
    /// makes a second call skip the release.
    /// </summary>
    public void discard()
    {
        foreach(WCGSfxGoCache tmpCache in _m_dicSfxCache.Values)
        {
            tmpCache.discard();
        }
        _m_dicSfxCache.Clear();
        if(null != _m_goRootGo)
        {
            ALCommon.releaseGameObj(_m_goRootGo);
        }
        _m_goRootGo = null;
    }
}
