/*
 * Builds and runs pools of world-space UI items for a battle view: health bars above actors,
 * floating resource and special-damage tips, click markers, timeline tips and skill-release tips.
 * A single window instance builds every pool in its init-done callback. Callers pop items from a
 * pool and push them back when done, while floating tips are pushed back by a delayed task once
 * their prefab's disable time has passed. Scale and refresh calls fan out over the tips currently
 * in use. The sub-window classes at the end drive single items: a click marker whose pointer turns
 * with progress, an operation progress bar bound to an actor, and a skill-release tip with a
 * countdown.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 业务类WCGGGUIWndBloodNoOp
/// </summary>
public class WCGGGUIWndBloodNoOp : _AWCGGGUIBasicWnd<WCGGGUIMonoBloodNoOp>
{
    //缓存类型.
    public class WCGRescourseUICahceData
    {
        /// <summary>
        /// Copied from the prefab, and paired with resType as the lookup key in _getResUICahceData.
        /// </summary>
        public EWCGResourceTipType tipType;
        public EWCGResouceType resType;
        public WCGResourceTipUICache tipUICache;
        /// <summary>
        /// Delay passed to ALMonoTaskMgr.addMonoTask after a tip is shown; when it runs, the tip
        /// goes back to this entry's pool.
        /// </summary>
        public float disableTime;

        /// <summary>
        /// One entry is built for each pairing of resource tip prefab and resource type. The pool
        /// is parented under _trans and initialized from the prefab's resTipObj.
        /// </summary>
        public WCGRescourseUICahceData(Transform _trans, WCGGGUIMonoResTipUI _monoResTipUI,EWCGResouceType _resType)
        {
            tipType = _monoResTipUI.tip_type;
            resType = _resType;
            disableTime = _monoResTipUI.resTipObj.disableTime;
            tipUICache = new WCGResourceTipUICache(_trans, resType);
            tipUICache.init(_monoResTipUI.resTipObj);
        }

        /// <summary>
        /// Releases this entry's pool; called only from the window's _onDiscard.
        /// </summary>
        public void discard()
        {
            tipUICache.discard();
        }
        
    }

    /// <summary>
    /// Same as the resource entry, but keyed only by tip type, so each prefab in the list yields a
    /// single entry.
    /// </summary>
    public class WCGSpecialHurtUICahceData
    {
        public EWCGSpecialHurtTipType tipType;
        public WCGSpecialHurtTipUICache tipUICache;
        public float disableTime;

        public WCGSpecialHurtUICahceData(Transform _trans, WCGGGUIMonoSpecialHurtTipUI _monoSpecialHurtTipUI)
        {
            tipType = _monoSpecialHurtTipUI.tip_type;
            disableTime = _monoSpecialHurtTipUI.resTipObj.disableTime;
            tipUICache = new WCGSpecialHurtTipUICache(_trans);
            tipUICache.init(_monoSpecialHurtTipUI.resTipObj);
        }

        public void discard()
        {
            tipUICache.discard();
        }

    }

    #region 成员变量

    /// <summary>
    /// Created eagerly when the type initializes; the instance getter only builds a new one if this
    /// field has been set to null.
    /// </summary>
    static WCGGGUIWndBloodNoOp _g_instance = new WCGGGUIWndBloodNoOp();

    /// <summary>
    /// 头顶血条UI缓存
    /// </summary>
    Dictionary<EWCGBloodBarType, WCGBloodUICache> bloodUICacheMap;

    /// <summary>
    /// Pool for click marker items; stays null unless init finds clock_tip_ui, and the pop and push
    /// methods check for that.
    /// </summary>
    WCGClockTipUICache _m_ucClickTipCache;

    WCGTimeLineUICache _m_ucTimeLineCache;

    WCGSkillReleaseTipUICache _m_uSkillReleaseTipUICache;

    /// <summary>
    /// Filled in _onWndInitDone with two entries per resource tip prefab, one for GOLD and one for
    /// ROUGH, in list order.
    /// </summary>
    List<WCGRescourseUICahceData> _m_ucResTipCacheList = new List<WCGRescourseUICahceData>();

    List<WCGSpecialHurtUICahceData> _m_ucSpecialHurtTipCacheList = new List<WCGSpecialHurtUICahceData>();

    /// <summary>
    /// Only the ALL value lets showResourceInfo display tips; every other value makes it return
    /// early.
    /// </summary>
    EWCGBloodNoOpView _m_eBloodNoOpView;

    /// <summary>
    /// Last value given to scaleWnd; applied to each tip as it is shown, so tips popped after a
    /// scale change match those already on screen.
    /// </summary>
    float _m_fWndScale = 1f;

    /// <summary>
    /// Full width of the random horizontal jitter given to stacked resource tips.
    /// </summary>
    private float _m_fTmpResTipDelta = 0.5f;

    /// <summary>
    /// Subtracting half the width centres the jitter: Random.Range(0, 0.5) - 0.25 gives an offset
    /// between -0.25 and 0.25.
    /// </summary>
    private float _m_fTmpResTipHalfDelta = 0.5f / 2f;
    #endregion

    #region 构造函数、属性
    /// <summary>
    /// 构造函数
    /// </summary>
    protected WCGGGUIWndBloodNoOp()
        : base(EALUIWndLayer.GAME_WORLD_UI_NOOP)
    {
        // Bar types are looked up through the supplied comparer rather than the default one.
        bloodUICacheMap = new Dictionary<EWCGBloodBarType, WCGBloodUICache>(new EWCGBloodBarTypeComparer());
        // Starts at ALL, so resource tips show until bloodNoOpView is set to another value.
        _m_eBloodNoOpView = EWCGBloodNoOpView.ALL;
    }

    /// <summary>
    /// 实例
    /// </summary>
    public static WCGGGUIWndBloodNoOp instance
    {
        get
        {
            // Rebuilds the instance only when the static field was cleared; otherwise the same
            // object is returned every time.
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndBloodNoOp();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Write-only; the view mode is only read inside showResourceInfo.
    /// </summary>
    public EWCGBloodNoOpView bloodNoOpView
    {
        set
        {
            if (_m_eBloodNoOpView == value)
            {
                return;
            }
            _m_eBloodNoOpView = value;
        }
    }
    #endregion

    #region _AWCGGGUIBasicWnd
    /// <summary>
    /// 预制体文件路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get
        {
            // Prefab path and root name are read from static members of the mono class, so the
            // base window loads that prefab through _resourceCore.
            return WCGGGUIMonoBloodNoOp.assetPath;
        }
    }

    /// <summary>
    /// 预制体根节点的名字(文件名Hierarchy的名字) 
    /// </summary>
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoBloodNoOp.objName;
        }
    }
    /// <summary>
    /// 资源管理器
    /// </summary>
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    //UI界面创建的回调(打开界面的时候调用)
    protected override void _onShowWnd()
    {
    }

    //UI界面隐藏时候的回调
    protected override void _onHideWnd()
    {

    }

    /// <summary>
    /// 重置回调
    /// </summary>
    protected override void _onReset()
    {
    }

    //释放回调
    protected override void _onDiscard()
    {
        // Discards every pool and empties the containers. The single pools are then set to null,
        // so later pop calls return null instead of using released pools.
        foreach (WCGBloodUICache bl in bloodUICacheMap.Values)
        {
            bl.discard();
        }
        bloodUICacheMap.Clear();

        for (int i = 0; i < _m_ucResTipCacheList.Count; i++)
        {
            _m_ucResTipCacheList[i].discard();
        }
        _m_ucResTipCacheList.Clear();

        for (int i = 0; i < _m_ucSpecialHurtTipCacheList.Count; i++)
        {
            _m_ucSpecialHurtTipCacheList[i].discard();
        }
        _m_ucSpecialHurtTipCacheList.Clear();

        if (_m_ucClickTipCache != null)
        {
            _m_ucClickTipCache.discard();
        }
        // Nulled even when it was already null, so a second discard skips the discard call.
        _m_ucClickTipCache = null;

        if (_m_ucTimeLineCache != null)
        {
            _m_ucTimeLineCache.discard();
        }
        _m_ucTimeLineCache = null;

        if (_m_uSkillReleaseTipUICache != null)
        {
            _m_uSkillReleaseTipUICache.discard();
        }
        _m_uSkillReleaseTipUICache = null;
    }

    /// <summary>
    /// Falls back to the window's own transform when the prefab leaves a pool root unassigned.
    /// </summary>
    protected Transform _getCacheRoot(Transform _root)
    {
        if (null == _root)
        {
            return wnd.transform;
        }
        return _root;
    }

    //UI界面初始化的回调(打开界面的时候调用)，该回调所有的回调函数最后执行
    protected override void _onWndInitDone()
    {
        // Without the prefab instance no pool can be built, and every pop method will return null.
        if (null == wnd)
        {
            return;
        }

        // 血条相关
        if (null != wnd.monoBloodBarList)
        {
            WCGGGUIMonoBloodBarUI item = null;
            WCGBloodUICache bCache = null;
            // Null list entries are skipped, so a gap in the prefab list simply leaves that slot
            // without a pool.
            for (int i = 0; i < wnd.monoBloodBarList.Count; i++)
            {
                item = wnd.monoBloodBarList[i];
                if (item == null)
                {
                    continue;
                }
                // The two counts are passed unchanged to the WCGBloodUICache constructor. Every
                // bar type reaches a branch, so the 1 and 10 defaults never survive; for example
                // ENEMY_ARM_BLOOD gets 32 and 96, and any type not listed gets 4 and 16.
                int _maxCnt = 1;
                int _curCnt = 10;
                if (item.bar_type == EWCGBloodBarType.ARM_BLOOD)
                {
                    _maxCnt = 16;
                    _curCnt = 32;
                }
                else if (item.bar_type == EWCGBloodBarType.BUILDING_BLOOD)
                {
                    _maxCnt = 8;
                    _curCnt = 16;
                }
                else if (item.bar_type == EWCGBloodBarType.HERO_BLOOD)
                {
                    _maxCnt = 2;
                    _curCnt = 4;
                }
                else if (item.bar_type == EWCGBloodBarType.FRI_ARM_BLOOD)
                {
                    _maxCnt = 16;
                    _curCnt = 64;
                }
                else if (item.bar_type == EWCGBloodBarType.FRI_BUILDING_BLOOD)
                {
                    _maxCnt = 8;
                    _curCnt = 16;
                }
                else if (item.bar_type == EWCGBloodBarType.FRI_HERO_BLOOD)
                {
                    _maxCnt = 2;
                    _curCnt = 4;
                }
                else if (item.bar_type == EWCGBloodBarType.ENEMY_ARM_BLOOD)
                {
                    _maxCnt = 32;
                    _curCnt = 96;
                }
                else if (item.bar_type == EWCGBloodBarType.ENEMY_BUILDING_BLOOD)
                {
                    _maxCnt = 16;
                    _curCnt = 32;
                }
                else if (item.bar_type == EWCGBloodBarType.ENEMY_HERO_BLOOD)
                {
                    _maxCnt = 4;
                    _curCnt = 8;
                }
                else
                {
                    _maxCnt = 4;
                    _curCnt = 16;
                }

                bCache = new WCGBloodUICache(_getCacheRoot(wnd.bloodUIRoot), _maxCnt, _curCnt);
                bCache.init(item.monoBloodBar);
                // Dictionary.Add throws if a key is already present, so each bar_type may appear
                // only once in monoBloodBarList.
                bloodUICacheMap.Add(item.bar_type, bCache);
            }
        }

        // 消息tip相关
        if (null != wnd.res_tip_obj_List)
        {
            WCGGGUIMonoResTipUI resTip = null;
            for (int i = 0; i < wnd.res_tip_obj_List.Count; i++)
            {
                resTip = wnd.res_tip_obj_List[i];
                if (resTip == null)
                {
                    continue;
                }
                // Each prefab is registered twice, once for GOLD and once for ROUGH. Lookup
                // returns the first match, so a later prefab with a repeated tip_type is never
                // used.
                WCGRescourseUICahceData data0 = new WCGRescourseUICahceData(_getCacheRoot(wnd.resTipUIRoot), resTip, EWCGResouceType.GOLD);
                _m_ucResTipCacheList.Add(data0);

                WCGRescourseUICahceData data1 = new WCGRescourseUICahceData(_getCacheRoot(wnd.resTipUIRoot), resTip, EWCGResouceType.ROUGH);
                _m_ucResTipCacheList.Add(data1);
            }
        }

        // 暴击tip，上升，淡化消失
        _m_ucSpecialHurtTipCacheList = new List<WCGSpecialHurtUICahceData>();
        // Each special-damage prefab gets one entry; as with resource tips, the first entry with a
        // given tip_type is the one found.
        if (null != wnd.specialHurt_tip_obj_List)
        {
            WCGGGUIMonoSpecialHurtTipUI resTip = null;
            WCGSpecialHurtUICahceData data = null;
            for (int i = 0; i < wnd.specialHurt_tip_obj_List.Count; i++)
            {
                resTip = wnd.specialHurt_tip_obj_List[i];
                if (resTip == null)
                {
                    continue;
                }

                data = new WCGSpecialHurtUICahceData(_getCacheRoot(wnd.hurtTipUIRoot), resTip);
                _m_ucSpecialHurtTipCacheList.Add(data);
            }
        }

        //点击移动
        if (null != wnd.clock_tip_ui)
        {
            // Click markers, timeline tips and skill-release tips each get a single pool, built
            // only when their prefab reference is set; the counts are passed straight to each
            // pool's constructor.
            _m_ucClickTipCache = new WCGClockTipUICache(_getCacheRoot(wnd.clockTipUIRoot), 16, 32);
            _m_ucClickTipCache.init(wnd.clock_tip_ui);
        }

        //时间线
        if (null != wnd.time_line_tip)
        {
            _m_ucTimeLineCache = new WCGTimeLineUICache(_getCacheRoot(wnd.timelineTipUIRoot), 16, 32);
            _m_ucTimeLineCache.init(wnd.time_line_tip);
        }

        //技能多图施法
        if (null != wnd.skill_release_tip_UI)
        {
            _m_uSkillReleaseTipUICache = new WCGSkillReleaseTipUICache(_getCacheRoot(wnd.skillReleaseTipUIRoot), 8, 32);
            _m_uSkillReleaseTipUICache.init(wnd.skill_release_tip_UI);
        }
    }
    #endregion

    #region 血条相关

    /// <summary>
    /// Returns null when no bar prefab was registered for the type.
    /// </summary>
    WCGBloodUICache _getBloodUICache(EWCGBloodBarType _type)
    {
        WCGBloodUICache uCache = null;
        bloodUICacheMap.TryGetValue(_type, out uCache);
        return uCache;
    }

    /// <summary>
    /// Maps actor type and relation to a bar type. ENEMY and FRIEND pick the matching variant, and
    /// any other relation picks the plain one. Actor types other than NORMAL, BUILDING and HERO
    /// stay NONE, which only finds a pool if a prefab was registered under NONE.
    /// </summary>
    WCGBloodUICache _getBloodUICache(EWCGActorType _actorType, EWCGRelationType _relation)
    {
        EWCGBloodBarType _type = EWCGBloodBarType.NONE;
        if (_actorType == EWCGActorType.NORMAL)
        {
            if (_relation == EWCGRelationType.ENEMY)
            {
                _type = EWCGBloodBarType.ENEMY_ARM_BLOOD;
            }
            else if (_relation == EWCGRelationType.FRIEND)
            {
                _type = EWCGBloodBarType.FRI_ARM_BLOOD;
            }
            else
            {
                _type = EWCGBloodBarType.ARM_BLOOD;
            }
        }
        else if (_actorType == EWCGActorType.BUILDING)
        {
            if (_relation == EWCGRelationType.ENEMY)
            {
                _type = EWCGBloodBarType.ENEMY_BUILDING_BLOOD;
            }
            else if (_relation == EWCGRelationType.FRIEND)
            {
                _type = EWCGBloodBarType.FRI_BUILDING_BLOOD;
            }
            else
            {
                _type = EWCGBloodBarType.BUILDING_BLOOD;
            }
        }
        else if (_actorType == EWCGActorType.HERO)
        {
            if (_relation == EWCGRelationType.ENEMY)
            {
                _type = EWCGBloodBarType.ENEMY_HERO_BLOOD;
            }
            else if (_relation == EWCGRelationType.FRIEND)
            {
                _type = EWCGBloodBarType.FRI_HERO_BLOOD;
            }
            else
            {
                _type = EWCGBloodBarType.HERO_BLOOD;
            }
        }
        return _getBloodUICache(_type);
    }

    /// <summary>
    /// Stores the relation on the popped bar because pushWCGGGUIWndBloodBar reads it back to find
    /// the pool the bar came from. Returns null when no pool exists for the pair or the pool's
    /// popItem gives none.
    /// </summary>
    public WCGGGUIWndBloodBar popWCGGGUIWndBloodBar(EWCGActorType _actorType, EWCGRelationType _relation)
    {
        WCGBloodUICache _cahce = _getBloodUICache(_actorType, _relation);
        if (_cahce == null)
        {
            return null;
        }
        WCGGGUIWndBloodBar _bloodBarWnd = _cahce.popItem();
        if (_bloodBarWnd != null)
        {
            _bloodBarWnd.relation = _relation;
        }
        return _bloodBarWnd;
    }

    /// <summary>
    /// The pool is chosen from the caller's actor type plus the relation saved at pop time. Passing
    /// a different actor type than at pop sends the bar to another pool, or drops the return when
    /// that pool does not exist.
    /// </summary>
    public void pushWCGGGUIWndBloodBar(EWCGActorType _actorType, WCGGGUIWndBloodBar _bar)
    {
        if (_bar == null)
        {
            return;
        }
        WCGBloodUICache _cahce = _getBloodUICache(_actorType, _bar.relation);
        if (_cahce == null)
        {
            return;
        }
        _cahce.pushBackCacheItem(_bar);
    }
    #endregion

    #region 资源tip相关

    /// <summary>
    /// Ignores zero values and any view mode other than ALL. Tips at the same map point are stacked
    /// using the index from tryShowTipIndex. Integer division by 100 truncates toward zero: 250
    /// shows 2, -150 shows -1, and 99 shows 0.
    /// </summary>
    public void showResourceInfo(EWCGResourceTipType _tipType, Vector3 _worldPos, EWCGResouceType _resType, int _value, long _timeline)
    {
        if (_value == 0)
        {
            return;
        }
        if (_m_eBloodNoOpView != EWCGBloodNoOpView.ALL)
        {
            return;
        }

        //获取此位置打印的次数，并打印
        WCGPointInfo _pointInfo = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.BattleMgr.Map.GetPointInfo(DLCommon.toInt(_worldPos.x), DLCommon.toInt(_worldPos.z));
        if (_pointInfo == null)
        {
            return;
        }

        int _tmpIndex = _pointInfo.tryShowTipIndex(_timeline);
        // For a positive index the tip is raised by that many units and jittered sideways. For
        // example, index 2 adds 2 to y and between -0.25 and 0.25 to x and z, so stacked tips do
        // not overlap exactly.
        if (_tmpIndex > 0)
        {
            _worldPos.x += Random.Range(0f, _m_fTmpResTipDelta) - _m_fTmpResTipHalfDelta;
            _worldPos.y += _tmpIndex;
            _worldPos.z += Random.Range(0f, _m_fTmpResTipDelta) - _m_fTmpResTipHalfDelta; ;
        }

        _showResourceInfo(_tipType, _worldPos, _resType, _value / 100);
    }

    /// <summary>
    /// Takes the value as already scaled and skips the view-mode and stacking checks. It pops a tip
    /// from the pool for the tip type and resource type pair, then shows, positions and scales it.
    /// Finally it schedules a task that returns the tip after the entry's disableTime.
    /// </summary>
    public void _showResourceInfo(EWCGResourceTipType _tipType, Vector3 _worldPos, EWCGResouceType _resType, int _value)
    {
        WCGRescourseUICahceData _cache = _getResUICahceData(_tipType, _resType);
        if (_cache == null)
        {
            return;
        }
        // A null tip from popItem means nothing is shown for this call.
        WCGGGUIWndResourceTipItem tip = _cache.tipUICache.popItem();
        if (tip == null)
        {
            return;
        }

        tip.showWnd();
        tip.setInfo(_worldPos, _value);
        tip.setScale(_m_fWndScale);

        float _delayTime = _cache.disableTime;
        // The delegate captures this exact tip and its entry, so each delayed task returns the
        // item to the pool it was popped from.
        System.Action _delayAct = delegate()
        {
            if (_cache != null)
            {
                _cache.tipUICache.pushBackCacheItem(tip);
            }
        };

        // The return happens only through this task; nothing else in the window pushes resource
        // tips back.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_delayAct), _delayTime);
    }
    #endregion

    #region 特殊伤害tip相关
    /// <summary>
    /// Same show-then-return flow as _showResourceInfo, keyed by tip type alone and taking the text
    /// to display. refreshView runs right after setInfo so the new text is drawn at once.
    /// </summary>
    public void showSpecialHurtInfo(EWCGSpecialHurtTipType _type, Vector3 _worldPos, string _value)
    {
        WCGSpecialHurtUICahceData _cache = _getResUICahceData(_type);
        if (_cache == null)
        {
            return;
        }
        WCGGGUIWndSpecialHurtTipItem tip = _cache.tipUICache.popItem();
        if (tip == null)
        {
            return;
        }

        tip.showWnd();
        tip.setInfo(_worldPos, _value);
        tip.setScale(_m_fWndScale);
        tip.refreshView();

        float _delayTime = _cache.disableTime;

        System.Action _delayAct = delegate()
        {
            if (_cache != null)
            {
                _cache.tipUICache.pushBackCacheItem(tip);
            }
        };

        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_delayAct), _delayTime);
    }
    #endregion

    /// <summary>
    /// Does nothing while the window is hidden. Otherwise it redraws every in-use resource and
    /// special-damage tip; pooled items that are not in use are left alone.
    /// </summary>
    public void refreshWnd()
    {
        if (!isShow)
        {
            return;
        }

        WCGRescourseUICahceData _resDataCache = null;
        for (int i = 0; i < _m_ucResTipCacheList.Count; i++)
        {
            _resDataCache = _m_ucResTipCacheList[i];
            if (_resDataCache == null)
            {
                continue;
            }
            for (int j = 0; j < _resDataCache.tipUICache.usedItemList.Count; j++)
            {
                _resDataCache.tipUICache.usedItemList[j].refreshView();
            }
        }

        WCGSpecialHurtUICahceData _hurtDataCache = null;
        for (int i = 0; i < _m_ucSpecialHurtTipCacheList.Count; i++)
        {
            _hurtDataCache = _m_ucSpecialHurtTipCacheList[i];
            if (_hurtDataCache == null)
            {
                continue;
            }
            for (int j = 0; j < _hurtDataCache.tipUICache.usedItemList.Count; j++)
            {
                _hurtDataCache.tipUICache.usedItemList[j].refreshView();
            }
        }
    }

    /// <summary>
    /// Stores the scale first so tips shown later pick it up, then applies it to tips already in
    /// use. Click, timeline and skill-release items are not rescaled here.
    /// </summary>
    public void scaleWnd(float _scale)
    {
        _m_fWndScale = _scale;

        WCGRescourseUICahceData _resDataCache = null;
        if (_m_ucResTipCacheList != null)
        {
            for (int i = 0; i < _m_ucResTipCacheList.Count; i++)
            {
                _resDataCache = _m_ucResTipCacheList[i];
                if (_resDataCache == null)
                {
                    continue;
                }
                for (int j = 0; j < _resDataCache.tipUICache.usedItemList.Count; j++)
                {
                    _resDataCache.tipUICache.usedItemList[j].setScale(_scale);
                }
            }
        }

        WCGSpecialHurtUICahceData _hurtDataCache = null;
        if(_m_ucSpecialHurtTipCacheList != null)
        {
            for (int i = 0; i < _m_ucSpecialHurtTipCacheList.Count; i++)
            {
                _hurtDataCache = _m_ucSpecialHurtTipCacheList[i];
                if (_hurtDataCache == null)
                {
                    continue;
                }
                for (int j = 0; j < _hurtDataCache.tipUICache.usedItemList.Count; j++)
                {
                    _hurtDataCache.tipUICache.usedItemList[j].setScale(_scale);
                }
            }
        }
    }

    #region 缓存

    /// <summary>
    /// Linear search returning the first entry whose tip type and resource type both match, or null
    /// when none does.
    /// </summary>
    WCGRescourseUICahceData _getResUICahceData(EWCGResourceTipType _tipType, EWCGResouceType _resType)
    {
        WCGRescourseUICahceData uiBlCache = null;

        for (int i = 0; i < _m_ucResTipCacheList.Count; i++)
        {
            uiBlCache = _m_ucResTipCacheList[i];
            if (uiBlCache == null)
            {
                continue;
            }
            if (uiBlCache.tipType == _tipType && uiBlCache.resType == _resType)
            {
                return uiBlCache;
            }
        }

        return null;
    }

    /// <summary>
    /// Linear search on tip type only, returning the first match or null.
    /// </summary>
    WCGSpecialHurtUICahceData _getResUICahceData(EWCGSpecialHurtTipType _tipType)
    {
        WCGSpecialHurtUICahceData uiBlCache = null;

        for (int i = 0; i < _m_ucSpecialHurtTipCacheList.Count; i++)
        {
            uiBlCache = _m_ucSpecialHurtTipCacheList[i];
            if (uiBlCache == null)
            {
                continue;
            }
            if (uiBlCache.tipType == _tipType)
            {
                return uiBlCache;
            }
        }

        return null;
    }
    #endregion

    #region 点击相关
    /// <summary>
    /// Returns null when no click marker prefab was configured or after discard.
    /// </summary>
    public WCGGGUIWndClockTipItem popWCGGGUIWndClockTipItem()
    {
        if (_m_ucClickTipCache != null)
        {
            return _m_ucClickTipCache.popItem();
        }
        return null;
    }

    /// <summary>
    /// Null items, or pushes when the pool does not exist, are ignored.
    /// </summary>
    public void pushWCGGGUIWndClockTipItem(WCGGGUIWndClockTipItem _tipItem)
    {
        if (_tipItem == null)
        {
            return;
        }

        if (_m_ucClickTipCache != null)
        {
            _m_ucClickTipCache.pushBackCacheItem(_tipItem);
        }
    }
    #endregion

    #region 时间线相关

    /// <summary>
    /// Returns null when no timeline prefab was configured or after discard.
    /// </summary>
    public WCGGGUIWndTimeLineTipItem popWCGGGUIWndTimeLineTipItem()
    {
        if (_m_ucTimeLineCache != null)
        {
            return _m_ucTimeLineCache.popItem();
        }
        return null;
    }

    /// <summary>
    /// Null items, or pushes when the timeline pool does not exist, are ignored.
    /// </summary>
    public void pushWCGGGUIWndTimeLineTipItem(WCGGGUIWndTimeLineTipItem _tipItem)
    {
        if (_tipItem == null)
        {
            return;
        }

        if (_m_ucTimeLineCache != null)
        {
            _m_ucTimeLineCache.pushBackCacheItem(_tipItem);
        }
    }
    #endregion

    #region 技能多tip施法
    /// <summary>
    /// Returns null when no skill-release prefab was configured or after discard.
    /// </summary>
    public WCGGGUIWndSkillReleaseTipItem popWCGGGUIWnSkillReleaseShowTipItem()
    {
        if (_m_uSkillReleaseTipUICache != null)
        {
            return _m_uSkillReleaseTipUICache.popItem();
        }
        return null;
    }

    /// <summary>
    /// Null items, or pushes when the skill-release pool does not exist, are ignored.
    /// </summary>
    public void pushWCGGGUIWnSkillReleaseShowTipItem(WCGGGUIWndSkillReleaseTipItem _tipItem)
    {
        if (_tipItem == null)
        {
            return;
        }

        if (_m_uSkillReleaseTipUICache != null)
        {
            _m_uSkillReleaseTipUICache.pushBackCacheItem(_tipItem);
        }
    }
    #endregion

    //联机重置ALL
    public void resetALLView()
    {
    }
}

/// <summary>
/// 点击tip单元
/// </summary>
public class WCGGGUIWndClockTipItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoClockTipUI>
{
    /// <summary>
    /// Pointer of the relation-specific layout chosen in setClickTipItem; null means refresh has
    /// nothing to rotate.
    /// </summary>
    RectTransform _m_rtPointVec;

    public WCGGGUIWndClockTipItem(WCGGGUIMonoClockTipUI _wnd)
        : base(_wnd)
    {
        _m_rtPointVec = null;
    }

    //子窗口创建的回调(创建的时候调用)
    protected override void _onShowWnd()
    {

    }

    //子窗口隐藏时候的回调
    protected override void _onHideWnd()
    {

    }

    //释放回调
    protected override void _onReset()
    {
        _m_rtPointVec = null;
    }

    //释放回调
    protected override void _onDiscard()
    {
        _m_rtPointVec = null;
    }

    //子窗口初始化完毕的回调
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // Starts every new item at scale 1.
        setScale();
    }

    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="_process">倒数的比例</param>
    public void refresh(float _process)
    {
        if (null == wnd)
        {
            return;
        }
        if (null != _m_rtPointVec)
        {
            // Vector3.back is (0,0,-1), so the z angle is -360 times the progress; for example
            // 0.25 gives (0,0,-90), and 1 makes a full turn.
            _m_rtPointVec.localEulerAngles = Vector3.back * (360f * _process);
        }
    }

    /// <summary>
    /// 设置点击中心位置的信息
    /// </summary>
    /// <param name="_relation"></param>
    public void setClickTipItem(EWCGRelationType _relation)
    {
        if (null == wnd)
        {
            return;
        }

        // wnd.setRelation picks the layout for the relation. When it returns null the pointer is
        // cleared, so later refresh calls change nothing.
        WCGGGUIMonoClockTipUI.WCGGGUIMonoClockTipRelationInfo rInfo = wnd.setRelation(_relation);
        if (rInfo == null)
        {
            _m_rtPointVec = null;
        }
        else
        {
            _m_rtPointVec = rInfo.pointVec;
        }
    }

    /// <summary>
    /// 设置缩放
    /// </summary>
    /// <param name="_scale"></param>
    public void setScale(float _scale = 1f)
    {
        if (wnd == null)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, _scale);
    }
}


/// <summary>
/// 操作进度UI
/// </summary>
public class WCGGGUIWndOperationProgress : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoOperationProgress>
{
    private WCGGuiWndSprite _m_wtSpriteIconWnd;
    /// <summary>
    /// Tenths of a second last written to the time label; -1 forces the next refresh to rewrite it.
    /// </summary>
    int __m_iShowTimeTag = -1;
    private WCGActorLogic _m_sActor;

    public WCGGGUIWndOperationProgress(WCGGGUIMonoOperationProgress _wnd)
        : base(_wnd)
	{
	}
    //释放回调
    protected override void _onDiscard()
    {
        if (_m_wtSpriteIconWnd != null)
        {
            _m_wtSpriteIconWnd.discard();
        }
        _m_wtSpriteIconWnd = null;
        _m_sActor = null;
    }

    //子窗口隐藏时候的回调
    protected override void _onHideWnd()
    {
        // Resetting the tag on hide makes the label update again on the first refresh after the
        // bar is shown.
        __m_iShowTimeTag = -1;
    }

    //释放回调
    protected override void _onReset()
    {
        // Reset only drops the icon texture and keeps the sprite wrapper for reuse; _onDiscard is
        // what releases the wrapper itself.
        if (_m_wtSpriteIconWnd != null)
        {
            _m_wtSpriteIconWnd.discardTexture();
        }
        _m_sActor = null;
    }

    //子窗口创建的回调(创建的时候调用)
    protected override void _onShowWnd()
    {

    }

    //子窗口初始化完毕的回调
    protected override void _onWndInitDone()
    {
        if (null != wnd.icon)
        {
            // The icon wrapper is created only when the prefab has an icon, and both refresh paths
            // check for it.
            _m_wtSpriteIconWnd = new WCGGuiWndSprite(wnd.icon);
        }
        if (null != wnd.progressBar)
        {
            // The progress bar starts empty.
            ALUGUICommon.setSliderTransScale(wnd.progressBar, 0);
        }
        setScale();
        // Clicking the cancel button calls CancelOperation for whatever actor is bound at that
        // moment.
        ALUGUICommon.combineBtnClick(wnd.cancel, CancelOperation);
    }

    public void setScale(float _scale = 1f)
    {
        if (wnd == null)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, _scale);
    }

    /// <summary>
    /// 刷新操作进度
    /// </summary>
    public void refreshOpProgress()
    {
        // Returns early when no actor is bound or the actor is not in an operation, leaving the
        // bar as it was.
        if (wnd == null || _m_sActor == null || _m_sActor.OperationInfo.isOpIng == false)
        {
            return;
        }

        if (null != wnd.progressBar)
        {
            ALUGUICommon.setSliderTransScale(wnd.progressBar, _m_sActor.OperationInfo.curOperationDealedRate);
        }
        if (null != wnd.time)
        {
            // Operations with a delay_time of zero or less hide the time label and clear the tag.
            if (_m_sActor.OperationInfo.CurOperation.delay_time <= 0)
            {
                ALUGUICommon.setGameObjEnable(wnd.time, false);
                __m_iShowTimeTag = -1;
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.time, true);
                float _tmpCurOperationTimeLeft = _m_sActor.OperationInfo.curOperationTimeLeft;
                // The tag is the time left in tenths, truncated: 2.37 gives 23. The label is
                // rewritten only when the tag changes, so at most once per tenth, and F1 shows
                // "2.4S".
                int _tmpShowTimeTag = (int)(_tmpCurOperationTimeLeft * 10);
                if (__m_iShowTimeTag != _tmpShowTimeTag)
                {
                    __m_iShowTimeTag = _tmpShowTimeTag;
                    ALUGUICommon.setLabelTxt(wnd.time, string.Format("{0:F1}S", _tmpCurOperationTimeLeft));
                }
            }
        }
    }

    /// <summary>
    /// 设置宿主对象
    /// </summary>
    /// <param name="_actor"></param>
    /// <param name="_canCancel">是否允许取消操作的总开关，如果是本人设置为false</param>
    public void setActor(WCGActorLogic _actor, bool _canCancel = true)
    {
        // The actor is stored even when it is null or idle; the cancel button is only updated when
        // an operation is running.
        _m_sActor = _actor;
        if (_m_sActor == null || _m_sActor.OperationInfo.isOpIng == false)
        {
            return;
        }
        // The cancel button shows only when the caller allows cancelling and the current operation
        // has can_cancel set.
        ALUGUICommon.setGameObjEnable(wnd.cancel, _canCancel && _m_sActor.OperationInfo.CurOperation.can_cancel);
    }

    /// <summary>
    /// 刷新当前操作的图标
    /// </summary>
    public void refreshCurOpIcon()
    {
        if (_m_sActor == null)
        {
            return;
        }
        if (_m_wtSpriteIconWnd != null && _m_sActor.OperationInfo.CurOperation != null)
        {
            _m_wtSpriteIconWnd.setTexture(_m_sActor.OperationInfo.CurOperation.icon);
        }

        // Sets the cancel button from the battle manager's check for this window type, replacing
        // what setActor chose.
        chgCancelBtnShow(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.OPERATION_PROGRESS_CLOSTBTN));
    }

    private void CancelOperation(GameObject _go)
    {
        WCGSingleton<WCGBattleInteract>.instance.CancelOperation(_m_sActor);
    }

    /// <summary>
    /// 设置取消按钮是否可见
    /// 通过后台配置是否显示
    /// </summary>
    public void chgCancelBtnShow(bool _show)
    {
        if (wnd == null)
        {
            return;
        }
        ALUGUICommon.setGameObjEnable(wnd.cancel, _show);
    }
}

/// <summary>
/// 上层技能多图施法UI
/// </summary>
public class WCGGGUIWndSkillReleaseTipItem : _ATALBasicUISubWnd<WCGGGUIMonoSkillReleaseTipUI>
{
    /// <summary>
    /// Relation-specific layout returned by wnd.setRelation; null until setSkillReleaseShowTipUI
    /// finds one, and refresh does nothing while it is null.
    /// </summary>
    WCGGGUIMonoSkillReleaseTipUI.WCGGGUIMonoSkillReleaseShowRelationInfo _m_riReleaseInfo;

    WCGGuiWndSprite _m_wtIconSKill;

    RectTransform _m_rtPointVec;

    /// <summary>
    /// Countdown in tenths of a second last written to the label; -1 forces the next refresh to
    /// write it.
    /// </summary>
    int _m_iCountDownTickCount;

    protected override Texture _defaultReplaceTexture
    {
        get
        {
            return null;
        }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get
        {
            return null;
        }
    }

    public WCGGGUIWndSkillReleaseTipItem(WCGGGUIMonoSkillReleaseTipUI _wnd)
        : base(_wnd)
    {
        _m_riReleaseInfo = null;
        _m_rtPointVec = null;
        _m_wtIconSKill = null;
        _m_iCountDownTickCount = -1;
    }

  
    //子窗口创建的回调(创建的时候调用)
    protected override void _onShowWnd()
    {

    }

    //子窗口隐藏时候的回调
    protected override void _onHideWnd()
    {

    }

    //释放回调
    protected override void _onReset()
    {
        // Reset releases the skill icon wrapper and resets the layout, so a reused item starts
        // with no icon and no relation.
        if (_m_wtIconSKill != null)
        {
            _m_wtIconSKill.discard();
        }
        _m_wtIconSKill = null;
        _m_rtPointVec = null;
        _m_iCountDownTickCount = -1;
        if (_m_riReleaseInfo != null)
        {
            _m_riReleaseInfo.reset();
        }
        _m_riReleaseInfo = null;
    }

    //释放回调
    protected override void _onDiscard()
    {
        if(_m_wtIconSKill != null)
        {
            _m_wtIconSKill.discard();
        }
        _m_wtIconSKill = null;
        _m_riReleaseInfo = null;
        _m_rtPointVec = null;
        _m_iCountDownTickCount = -1;
    }

    //子窗口初始化完毕的回调
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        setScale();
    }

    /// <summary>
    /// 刷新时间进度
    /// </summary>
    /// <param name="_process">进度0-1</param>
    /// <param name="_countDownTime">剩余毫秒数</param>
    public void refresh(float _process, double _countDownTime)
    {
        if (_m_riReleaseInfo == null)
        {
            return;
        }
        // The slider is scaled by progress, in the 0 to 1 range its doc comment gives.
        ALUGUICommon.setSliderTransScale(_m_riReleaseInfo.rollingSld, _process);
        // Milliseconds to seconds: 1500 gives 1.5, tick 15, and the label "1.5S", written only
        // when the tick changes.
        double _countDownTimeSec = _countDownTime / 1000d;
        int _curCountDownTickCount = (int)(_countDownTimeSec * 10);
        if (_curCountDownTickCount != _m_iCountDownTickCount)
        {
            _m_iCountDownTickCount = _curCountDownTickCount;
            ALUGUICommon.setLabelTxt(_m_riReleaseInfo.rollingCountDownTimeText, string.Format("{0:F1}S", _countDownTimeSec));
        }

        if (null != _m_rtPointVec)
        {
            _m_rtPointVec.localEulerAngles = Vector3.back * (360f * _process);
        }
    }

    /// <summary>
    /// 设置技能多tip施法
    /// </summary>
    /// <param name="_relation"></param>
    /// <param name="_rollingTimeType">倒计时类型</param>
    /// <param name="_skillTextureIndex"></param>
    public void setSkillReleaseShowTipUI(EWCGRelationType _relation, EWCGSkillRollingTimeType _rollingTimeType, WCGGSpriteIndex _skillTextureIndex)
    {
        if (null == wnd)
        {
            return;
        }

        // Clears the previous icon and layout before applying the new relation, so a reused item
        // keeps nothing from its last use.
        if (_m_wtIconSKill != null)
        {
            _m_wtIconSKill.discard();
        }
        _m_wtIconSKill = null;
        if (_m_riReleaseInfo != null)
        {
            _m_riReleaseInfo.reset();
        }
        _m_riReleaseInfo = null;
        WCGGGUIMonoSkillReleaseTipUI.WCGGGUIMonoSkillReleaseShowRelationInfo rInfo = wnd.setRelation(_relation);
        if (rInfo != null)
        {
            _m_riReleaseInfo = rInfo;
            // Plays "start", makes the countdown slider visible, and sets the icon only when the
            // layout has a skill image.
            _chgShowState("start");
            ALUGUICommon.setUIObjScale(_m_riReleaseInfo.rollingSld, 1);
            if (null != _m_riReleaseInfo.skillImage)
            {
                _m_wtIconSKill = new WCGGuiWndSprite(_m_riReleaseInfo.skillImage);
                _m_wtIconSKill.setTexture(_skillTextureIndex);
            }
            _m_riReleaseInfo.chgShowWithRollingType(_rollingTimeType);
        }
    }

    /// <summary>
    /// 显示技能被打断
    /// </summary>
    public void showSkillBreak()
    {
        // Shows the stop marker, hides the countdown slider by scaling it to 0, and plays "stop".
        ALUGUICommon.setUIObjScale(wnd.stopTagGo, 1);
        if (_m_riReleaseInfo != null)
        {
            ALUGUICommon.setUIObjScale(_m_riReleaseInfo.rollingSld, 0);
        }
        _chgShowState("stop");
    }

    /// <summary>
    /// Does nothing without a layout or animator; otherwise plays the named state.
    /// </summary>
    void _chgShowState(string _key)
    {
        if (_m_riReleaseInfo == null || null == _m_riReleaseInfo.anim)
        {
            return;
        }
        _m_riReleaseInfo.anim.Play(_key);
    }

    /// <summary>
    /// 设置缩放
    /// </summary>
    /// <param name="_scale"></param>
    public void setScale(float _scale = 1f)
    {
        if (wnd == null)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, _scale);
    }
}
