/*
 * Runs a loading overlay that cycles through a list of prefabs and mirrors the battle stage's load
 * progress. startLoadShow stores the prefab list, bumps a serial number and starts two
 * self-requeuing per-frame tasks. Each task copies the serial when it is built and stops once the
 * scene's serial changes. So a later startLoadShow, or a quit, ends the older tasks on their next
 * frame. Tips are copied on entry and cleared on quit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddScenePVELoadMist : _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>
{
    /// <summary>
    /// Per-frame task that swaps the displayed prefab every fade interval, measured in real time.
    /// </summary>
    protected class WCGMonoTaskShowPVELoadPrefab : _IALBaseMonoTask
    {
        private int _m_iSerialize;
        private float _m_fStartTime;
        private float _m_fFadeTime;

        public WCGMonoTaskShowPVELoadPrefab()
        {
            // This value is compared on every frame; once startLoadShow or a quit increments the
            // scene's serial, the task stops requeuing itself.
            _m_iSerialize = WCGGGUIAddScenePVELoadMist.instance._m_iShowSerialize;
            // Reads the fade time from the loaded window at construction, so the window must
            // already exist when startLoadShow is called.
            _m_fFadeTime = WCGGGUIWndPVELoadMist.instance.wnd.SinglePrefabfadeTime;
        }

        public void deal()
        {
            if(_m_iSerialize != WCGGGUIAddScenePVELoadMist.instance._m_iShowSerialize)
            {
                return;
            }

            if(null == WCGGGUIWndPVELoadMist.instance.wnd)
            {
                return;
            }

            // A start time of zero marks the first frame: the first prefab is shown immediately.
            // After that, with a fade time of 2, the next swap happens once at least 2 real
            // seconds have passed.
            if(_m_fStartTime == 0)
            {
                _m_fStartTime = Time.realtimeSinceStartup;
                WCGGGUIAddScenePVELoadMist.instance.chgPrefabShow();
            }
            else if (Time.realtimeSinceStartup - _m_fStartTime >= _m_fFadeTime)
            {
                _m_fStartTime = Time.realtimeSinceStartup;
                WCGGGUIAddScenePVELoadMist.instance.chgPrefabShow();
            }

            // Requeues itself for the next frame. The only exits are the serial and window checks
            // above.
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }

    }

    /// <summary>
    /// Per-frame task that pushes the battle stage's total load progress into the window while the
    /// window is shown.
    /// </summary>
    protected class WCGMonoTaskSetPVEPreLoadProcess : _IALBaseMonoTask
    {
        private int _m_iSerialize;

        public WCGMonoTaskSetPVEPreLoadProcess()
        {
            _m_iSerialize = WCGGGUIAddScenePVELoadMist.instance._m_iShowSerialize;
        }

        public void deal()
        {
            if (WCGGGUIWndPVELoadMist.instance == null || _m_iSerialize != WCGGGUIAddScenePVELoadMist.instance._m_iShowSerialize)
            {
                return;
            }

            // When the window is not shown, the task is not requeued and stops for good.
            if (WCGGGUIWndPVELoadMist.instance.isShow)
            {
                if (_AWCGGStageBattle.instance != null)
                {
                    WCGGGUIWndPVELoadMist.instance.setPreLoadProcess(_AWCGGStageBattle.instance.totalLoadProcess);
                }

                ALMonoTaskMgr.instance.addNextFrameTask(this);
            }
        }

    }

    /// <summary>
    /// Generation counter that starts at 1. It is incremented by startLoadShow and by quitting, and
    /// it invalidates every task built before the change.
    /// </summary>
    private int _m_iShowSerialize;
    private List<WCGCommonAssetPathInfo> _m_lCommonAssetPatnInfoList;
    /// <summary>
    /// Position in the prefab list of the next prefab to show.
    /// </summary>
    private int _m_iIndex;

    public WCGGGUIAddScenePVELoadMist()
    {
        _m_iShowSerialize = 1;
        _m_lCommonAssetPatnInfoList = null;
        _m_iIndex = 0;
    }

    private List<long> _m_lTipList;
    public List<long> TipList { get { return _m_lTipList;} }

    protected override void _onEnterScene()
    {
        WCGGGUIWndPVELoadMist.instance.load(_onLoadingInited);
        WCGSingleton<WCGGUIQueueMgr>.instance.CloseRollBack();
    }

    protected override void _onQuitScene()
    {
        _m_lCommonAssetPatnInfoList = null;
        ++_m_iShowSerialize;
        _m_iIndex = 0;
        if (_m_lTipList != null)
        {
            _m_lTipList.Clear();
        }
        _m_lTipList = null;
        WCGGGUIWndPVELoadMist.instance.discard();
        WCGSingleton<WCGGUIQueueMgr>.instance.OpenRollBack();
    }

    protected override void _onSceneInited()
    {
    }

    /// <summary>
    /// Copies the caller's list, so later changes the caller makes to it do not reach TipList.
    /// </summary>
    public void EnterScene(List<long> _tipList)
    {
        _m_lTipList = new List<long>(_tipList);
        if (!isEntered)
            enterScene();
    }

    /// <summary>
    /// Moving the window to the last sibling makes Unity UI draw it after, and so on top of, its
    /// siblings.
    /// </summary>
    protected void _onLoadingInited()
    {
        WCGGGUIWndPVELoadMist.instance.showWnd();

        if (null != WCGGGUIWndPVELoadMist.instance.wnd && null != WCGGGUIWndPVELoadMist.instance.wnd.transform)
        {
            WCGGGUIWndPVELoadMist.instance.wnd.transform.SetAsLastSibling();
        }
        setSceneInited();
    }

    public void startLoadShow(List<WCGCommonAssetPathInfo> _prefabList)
    {
        _m_lCommonAssetPatnInfoList = _prefabList;
        ++_m_iShowSerialize;
        _m_iIndex = 0;

        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskShowPVELoadPrefab());
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskSetPVEPreLoadProcess());
    }

    /// <summary>
    /// Round-robin over the list: with 3 prefabs, the shown indices go 0, 1, 2, 0, 1. An empty list
    /// leaves the current prefab in place.
    /// </summary>
    public void chgPrefabShow()
    {
        if(_m_lCommonAssetPatnInfoList.Count == 0)
        {
            return;
        }

        WCGGGUIWndPVELoadMist.instance.loadPrefabObj(_m_lCommonAssetPatnInfoList[_m_iIndex]);

        ++_m_iIndex;
        if(_m_iIndex >= _m_lCommonAssetPatnInfoList.Count)
        {
            _m_iIndex = 0;
        }
    }

}
