/*
 * Base for UI windows that burst a batch of particles out of a source rect and fly them into a
 * target rect. init takes particles from a shared cache, then _particleBurst places each one at
 * the source and starts one frame-driven task per particle. Each task eases to a random point on a
 * ring around the source and calls burstDone. It then eases to the target, calls flyDone and
 * returns its particle to the cache. An operation serial, bumped on hide, reset, discard and every
 * new init, lets tasks from an earlier run stop silently.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
using System;

public abstract class WCGGGUIWndBaseParticle : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBaseParticle>
{
    /// <summary>
    /// Per-particle driver that re-queues itself each frame through ALMonoTaskMgr; it runs a burst
    /// phase and then a fly phase, each with its own pair of x and y fade controllers.
    /// </summary>
    protected class WCGMonoParticleBurstAndFlyTask : _IALBaseMonoTask
    {
        int _m_iSerialize;
        RectTransform _m_oParticleGo;
        WCGGGUIWndBaseParticle _m_wWnd;
        Vector2 _m_vSrcPos;
        Vector2 _m_vTargetBurstPos;
        Vector2 _m_vTargetFlyPos;
        float _m_fBurstTime;
        float _m_fTotalFlyTime;
        float _m_fBurstFristAccSpeedTimeScale;
        float _m_fFlyFristAccSpeedTimeScale;
        ALFloatFadeController _m_cBurstXcontroller;
        ALFloatFadeController _m_cBurstYcontroller;
        bool _m_bBurst;
        float _m_fEndTime;
        /// <summary>
        /// _detalTime is the particle's start stagger; it is added to the burst duration, so the
        /// first phase ends burst time plus delay after construction, in real time unaffected by
        /// Time.timeScale.
        /// </summary>
        public WCGMonoParticleBurstAndFlyTask(int _serialize,WCGGGUIWndBaseParticle _wnd, RectTransform _particle, Vector2 _resVec,Vector2 _burstVec,Vector2 _flyVec,float _totalBurstTime,float _totalFlyTime,float _fristBurstAccSpeedTimeScale,float _fristFlyAccSpeedTimeScale,float _detalTime)
        {
            _m_iSerialize = _serialize;
            _m_wWnd = _wnd;
            _m_fEndTime = Time.realtimeSinceStartup + _totalBurstTime + _detalTime;
            _m_fTotalFlyTime = _totalFlyTime;
            _m_fFlyFristAccSpeedTimeScale = _fristFlyAccSpeedTimeScale;
            _m_fBurstFristAccSpeedTimeScale = _fristBurstAccSpeedTimeScale;
            _m_vSrcPos = _resVec;
            _m_vTargetBurstPos = _burstVec;
            _m_vTargetFlyPos = _flyVec;
            _m_oParticleGo = _particle;
            _m_fBurstTime = _totalBurstTime;
            _m_bBurst = true;
        }

        public void deal()
        {
            // A task whose captured serial no longer matches the window's belongs to a superseded
            // run; it returns without re-queueing, so it ends and never calls burstDone or
            // flyDone.
            if (null == _m_wWnd || _m_iSerialize != _m_wWnd.opSerialize)
            {
                return;
            }

            // Controllers are created on the first deal, not in the constructor. The last fade
            // argument is the phase duration times the first-acceleration scale, e.g. a 0.5 s
            // burst with scale 0.4 gives 0.2.
            if (null == _m_cBurstXcontroller || null == _m_cBurstYcontroller)
            {
                _m_cBurstXcontroller = new ALFloatFadeController(_m_vSrcPos.x, _m_vTargetBurstPos.x, 0, _m_fBurstTime, _m_fBurstTime * _m_fBurstFristAccSpeedTimeScale);
                _m_cBurstYcontroller = new ALFloatFadeController(_m_vSrcPos.y, _m_vTargetBurstPos.y, 0, _m_fBurstTime, _m_fBurstTime * _m_fBurstFristAccSpeedTimeScale);
                // 显现气泡
                ALUGUICommon.setGameObjEnable(_m_oParticleGo);
            }
            if (Time.realtimeSinceStartup >= _m_fEndTime)
            {
                // When the burst phase ends, burstDone is called and the fly controllers start
                // from the particle's current local position rather than the planned burst point.
                // The end time becomes now plus fly time.
                if (_m_bBurst)
                {
                    if (null != _m_wWnd)
                    {
                        _m_wWnd.burstDone();
                    }

                    _m_bBurst = false;

                    _m_fEndTime = Time.realtimeSinceStartup + _m_fTotalFlyTime;
                    _m_cBurstXcontroller = new ALFloatFadeController(_m_oParticleGo.transform.localPosition.x, _m_vTargetFlyPos.x, 0, _m_fTotalFlyTime, _m_fTotalFlyTime * _m_fFlyFristAccSpeedTimeScale);
                    _m_cBurstYcontroller = new ALFloatFadeController(_m_oParticleGo.transform.localPosition.y, _m_vTargetFlyPos.y, 0, _m_fTotalFlyTime, _m_fTotalFlyTime * _m_fFlyFristAccSpeedTimeScale);
                    ALMonoTaskMgr.instance.addNextFrameTask(this);
                }
                else
                {
                    // When the fly phase ends, it notifies the window and hands the particle back
                    // to the cache through removeParticle.
                    if (null != _m_wWnd)
                    {
                        _m_wWnd.flyDone();
                        _m_wWnd.removeParticle(_m_oParticleGo);                        
                    }
                }
            }
            else if (null != _m_oParticleGo.gameObject &&_m_oParticleGo.gameObject.activeSelf)
            {
                _m_oParticleGo.anchoredPosition = new Vector3(_m_cBurstXcontroller.curValue, _m_cBurstYcontroller.curValue, 0);
                ALMonoTaskMgr.instance.addNextFrameTask(this);
            }
        }
    }
    /// <summary>
    /// Screen position of the particle parent, computed once at construction; every source, burst
    /// and fly position is expressed relative to it.
    /// </summary>
    Vector2 _m_vUiRootVec;
    WCGParticleCache _m_cParticleCache;
    Transform _m_tPaticleParent;
    List<RectTransform> _m_lParticleList = new List<RectTransform>();
    /// <summary>
    /// Operation serial: starts at 1 and only increases; each task compares its captured copy
    /// against it every frame.
    /// </summary>
    int _m_iOpSerialize = 1;
    public WCGGGUIWndBaseParticle(WCGGGUIMonoBaseParticle _wnd, WCGParticleCache _cache, Transform _paticleParent)
        :
        base(_wnd)
    {
        _m_cParticleCache = _cache;
        _m_tPaticleParent = _paticleParent; 
        _m_vUiRootVec = _AALMonoMain.instance.swapUIVector(RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, _m_tPaticleParent.position));
    }
    protected int opSerialize
    {
        get { return _m_iOpSerialize; }
    }

    public abstract void flyDone();
    public abstract void burstDone();

    protected override void _onDiscard()
    {
        _m_cParticleCache = null;
        _m_iOpSerialize++;
    }

    protected override void _onHideWnd()
    {
        _m_iOpSerialize++;
    }

    protected override void _onReset()
    {
        _m_iOpSerialize++;
        reset();
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
    }

    /// <summary>
    /// _initParticle runs first so the tasks started by the burst capture the freshly bumped
    /// serial; the returned count comes from _initNum.
    /// </summary>
    protected int init(int _initNum, RectTransform _srcRectTrans, RectTransform _targetRectTrans)
    {
        int num = _initParticle(_initNum);
        _particleBurst(_srcRectTrans, _targetRectTrans);
        return num;
    }

    public int calParticleNum(int _num)
    {
        // Integer division, e.g. 25 with initScale 10 gives 2 particles; the remainder is dropped.
        return _num / wnd.initScale;
    }
    public int _initParticle(int _num)
    {
        if (null == wnd || null == _m_lParticleList)
        {
            return 0;
        }

        // Returns the previous run's particles to the cache before bumping the serial, so stale
        // tasks stop and the new run starts from an empty list.
        reset();
        _m_iOpSerialize++;
        if (null != _m_cParticleCache)
        {
            RectTransform particle;
            int num = calParticleNum(_num);
            for (int index = 0; index < num; index++)
            {
                particle = popParticle();
                if (null == particle)
                {                    
                    // A failed pop is skipped, but the returned count is still the computed one,
                    // so it can be larger than the number of particles actually listed.
                    continue;
                }
                // 气泡 
                _m_lParticleList.Add(particle);
            }
            return num;
        } 
        return 0;
    }

    public void reset()
    {
        if (null == _m_lParticleList ||null == _m_cParticleCache)
        {
            return;
        }

        RectTransform particle;
        for (int index = 0; index < _m_lParticleList.Count; index++)
        {
            particle = _m_lParticleList[index];
            if (null == particle)
            {
                continue;
            }
            
            pushBackParticle(particle);
        }

        _m_lParticleList.Clear();
    }

    protected void removeParticle(RectTransform _particle)
    {
        if (null == _particle)
        {
            return;
        } 
        // Removes the particle from the active list first, so a later reset does not push the same
        // particle back a second time.
        _m_lParticleList.Remove(_particle);
        pushBackParticle(_particle);
    }

    protected void pushBackParticle(RectTransform _particle)
    {
        if (null != _m_cParticleCache)
        {
            _m_cParticleCache.pushBackCacheItem(_particle);
        }

    }

    protected RectTransform popParticle()
    { 
        if (null != _m_cParticleCache)
        {
            return _m_cParticleCache.popItem();
        }
        return null;
    }
    void _particleBurst(RectTransform _srcRectTrans, RectTransform _targetRectTrans)
    {

        if (null == _m_lParticleList || null == wnd || null == _srcRectTrans)
        {
            return;
        }

        RectTransform particle;
        for (int index = 0; index < _m_lParticleList.Count; index++)
        {

            particle = _m_lParticleList[index];
            if (null == particle)
            {
                continue;
            }

            // 设置随机散布位置 先random极角度和极径 要保证一定最小值 和两倍一定范围的随机极径
            particle.transform.SetParent(_m_tPaticleParent);
            particle.transform.localPosition = Vector3.zero;
            particle.transform.localScale = Vector3.one;
            float initRndAngle = UnityEngine.Random.Range(0F, 360F);
            float initRad = initRndAngle / 180F * Mathf.PI;
            // Ring radius: the lower bound is random in [radius, middle], the upper bound random
            // in [middle, maxR], then initR is drawn between them. With radius 100 and maxR 200,
            // middle is 150, the bounds fall in 100..150 and 150..200, and initR lies in 100..200.
            float middleR = (wnd.maxR + wnd.radius) / 2;
            float initRMultipliedMin = UnityEngine.Random.Range(1, middleR / wnd.radius);
            float initRMultipliedMax = UnityEngine.Random.Range(middleR / wnd.maxR, 1);
            float initR = UnityEngine.Random.Range(wnd.radius * initRMultipliedMin, wnd.maxR * initRMultipliedMax);

            // Source, burst point and fly target are all screen points taken relative to the
            // parent's stored position.
            Vector2 resVec = _AALMonoMain.instance.swapUIVector(RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, _srcRectTrans.transform.position)) - _m_vUiRootVec;
            Vector2 burstMIDVec = new Vector2(resVec.x + initR * Mathf.Cos(initRad),
                                              resVec.y + initR * Mathf.Sin(initRad));

            // Each particle is staggered by singleParticleInitTime times its index, e.g. 0.05 s at
            // index 3 gives 0.15 s; the same delay goes both to the task and to addMonoTask.
            ALMonoTaskMgr.instance.addMonoTask(new WCGMonoParticleBurstAndFlyTask(opSerialize,this, _m_lParticleList[index], resVec,
                                                                        burstMIDVec,
                                                                        _AALMonoMain.instance.swapUIVector(RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, _targetRectTrans.transform.position)) - _m_vUiRootVec,                                                                       
                                                                        wnd.burstTime,
                                                                        wnd.flyTime,
                                                                        wnd.firstBurstAccSpeedTimeScale,
                                                                        wnd.firstFlyAccSpeedTimeScale,
                                                                        wnd.singleParticleInitTime * index), wnd.singleParticleInitTime * index);
        }



    }
}
