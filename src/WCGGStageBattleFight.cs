/*
 * Shared base for networked battle stages. It fixes the time scale at 1, marks the stage as
 * networked and not a replay, and requires subclasses to supply preload completion and cache-based
 * begin and resync. needPauseWhenTimeLineErr returns true, and onTimeLineError calls
 * reSyncBattleInfo. That method allows one current-battle-info request per 10 seconds of real time
 * and defers a request that comes too early. doServerBattleEnd stops the battle, sets each team's
 * win, lose or draw state from the server's winning group ids, and rebuilds the stage result.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public abstract class WCGGStageBattleFight : _AWCGGStageBattle
{
    /// <summary>
    /// The time scale is fixed at 1f. The resync window starts at 0, so the first reSyncBattleInfo
    /// call sends at once.
    /// </summary>
    protected WCGGStageBattleFight(WCGDungeonRefObj _dungeonRef, long _battleId, int _battleStageLevel, EWCGRoomType _roomType)
        : base(_dungeonRef, _battleId, _battleStageLevel, 1f, _roomType)
    {
        _m_fCanResyncTime = 0.0f;
        _m_bIsResyncIng = false;
    }
    public override bool needPauseWhenTimeLineErr
    {
        get
        {
            return true;
        }
    }

    public override bool IsReplay
    {
        get
        {
            return false;
        }
    }
    public override bool IsNetwork
    {
        get
        {
            return true;
        }
    }
    public override bool IsTestBattle
    {
        get
        {
            return false;
        }
    }

    protected override void _onTDSCeneLoaded(System.Action<float> _processDelegate)
    {
        _m_sBattleMgr.PreloadMgr.PreloadMap(_processDelegate, new System.Action(_onPreLoadDone));
    }

    public abstract void _onPreLoadDone();

    public abstract void reSyncBattleByCache(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_CurBattleInfo _msg);

    public abstract void beginBattleByCache(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_CurBattleInfo _msg);

    /// <summary>
    /// Clears the pending-resync flag. The deferred task calls this before sending, and outside
    /// callers can use it to allow a new deferral.
    /// </summary>
    public void resetSyncState()
    {
        _m_bIsResyncIng = false;
    }

    /// <summary>
    /// Allows one request per 10 seconds of real time. For example, a send at t=100 sets the window
    /// to 110. A call at t=104 then sets the pending flag and schedules a task, passing the
    /// remaining 6 to addMonoTask. Calls while the task is pending return at the top.
    /// </summary>
    public void reSyncBattleInfo()
    {
        if (_m_bIsResyncIng)
            return;

        if (Time.realtimeSinceStartup > _m_fCanResyncTime)
        {
            _m_fCanResyncTime = Time.realtimeSinceStartup + 10f;
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_002_ReqCurBattleInfo());
        }
        else
        {
            _m_bIsResyncIng = true;
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(
                    delegate
                    {
                        resetSyncState();
                        // The window restarts from the moment the deferred request is actually
                        // sent.
                        _m_fCanResyncTime = Time.realtimeSinceStartup + 10f;
                        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_002_ReqCurBattleInfo());
                    }), _m_fCanResyncTime - Time.realtimeSinceStartup);
        }
    }

    public override void doLocalBattleEnd()
    {
    }

    public override void doServerBattleEnd(List<int> _winGroupIds)
    {
        // The battle is ended and paused before any team state changes.
        BattleMgr.end();
        BattleMgr.Pause();
        // A null or empty winner list sets every team to DRAW and logs an error. Otherwise, teams
        // whose group id is in the list WIN and the rest LOSE. For example, winners {2} with
        // groups 1, 2 and 3 give 1 LOSE, 2 WIN and 3 LOSE.
        if (_winGroupIds == null || _winGroupIds.Count == 0)
        {
            for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.Count; i++)
            {
                _AWCGGStageBattle.instance.BattleMgr[i].TeamState = EWCGTeamState.DRAW;
            }
            Debug.LogError("There is not have win group id!");
        }
        else
        {
            for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.Count; i++)
            {
                if (_winGroupIds.Contains(_AWCGGStageBattle.instance.BattleMgr[i].GroupObj.id))
                {
                    _AWCGGStageBattle.instance.BattleMgr[i].TeamState = EWCGTeamState.WIN;
                }
                else
                {
                    _AWCGGStageBattle.instance.BattleMgr[i].TeamState = EWCGTeamState.LOSE;
                }
            }
        }

        // Replaces the stage's result, then adds camps in camp object order before honor
        // teams are calculated.
        _m_dStageBattleResult = new WCGStageBattleResult();
        for (int i = 0; i < BattleMgr.CamObjCount; i++)
        {
            _m_dStageBattleResult.addCamp(BattleMgr.getCampById(BattleMgr.getCamObj(i).camp_id));
        }
        _m_dStageBattleResult.calcuHonorTeam();
    }

    public override void onTimeLineError()
    {
        reSyncBattleInfo();
    }

    public override void onShowResourceInfo(EWCGResourceTipType _tipType, EWCGResouceType _resType, int _value, float _x, float _y, float _z, long _timeline)
    {
        Vector3 _showPos = new Vector3(_x, _y, _z);
        if (_resType == EWCGResouceType.GOLD || _resType == EWCGResouceType.ROUGH)
            WCGGGUIWndBloodNoOp.instance.showResourceInfo(_tipType, _showPos, _resType, _value, _timeline);
    }
    public override void showMiniMapNoticeInfo(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType)
    {
        if (WCGGGUIWndBattle.instance.miniMap != null)
            WCGGGUIWndBattle.instance.miniMap.showMiniMapNotice(_worldPos, _noticeType);
    }

    public override void showMiniMapRemarkInfo(long _groupID, Vector3 _worldPos, EWCGMapRemark _remarkType)
    {
        if (WCGGGUIWndBattle.instance.miniMap != null)
            WCGGGUIWndBattle.instance.miniMap.showMiniMapRemark(_groupID, _worldPos, _remarkType);
    }

    public override void showSpeciHurtInfo(EWCGSpecialHurtTipType _tipType, string _showTip, float _x, float _y, float _z)
    {
        Vector3 _showPos = new Vector3(_x, _y, _z);
        // A null tip text is replaced by the translation of "#*" plus the tip type's enum name.
        WCGGGUIWndBloodNoOp.instance.showSpecialHurtInfo(_tipType, _showPos, _showTip == null ? WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _tipType) : _showTip);
    }
    public override void onCameraViewScaleChg(float _cameraViewScale)
    {
        // The minimap view box is scaled by the camera controller's Proportion; the
        // _cameraViewScale argument is not read.
        WCGGGUIWndBattle.instance.setBattleMiniMapVisualBoxScale(WCGCameraController.instance.Proportion);
    }

    /// <summary>
    /// Real-time point after which a resync request may be sent immediately.
    /// </summary>
    private float _m_fCanResyncTime;
    /// <summary>
    /// True while a deferred resync request is waiting to run.
    /// </summary>
    private bool _m_bIsResyncIng;
}
