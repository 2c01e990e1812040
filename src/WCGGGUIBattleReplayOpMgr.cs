/*
 * Holds the replay controls shared by the replay screens: war fog, play or pause, playback speed,
 * the two hide-opponent switches, and which battle camp is shown on each side. Each setter or
 * toggle changes a field; play and speed changes are also passed to the running battle stage's
 * battle manager before an event is raised. Fog, play, speed and init raise
 * onBattleReplayControlChg with no arguments, so listeners read the new state back from the
 * getters. The two hide switches instead raise their own events, which carry the new value. init
 * sets every control to its starting value and picks the camps, so the getters only hold
 * meaningful values after it has run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗回放状态管理
/// </summary>
public class WCGGGUIBattleReplayOpMgr : WCGSingleton<WCGGGUIBattleReplayOpMgr> {
    bool _m_bHasWarFog;     //-- 战争迷雾
    bool _m_bIsPlaying;     //-- 是否是播放模式
    int _m_iSpeedIdx;       //-- 当前速度索引
    float _m_fCurrentSpeed; //-- 当前速度
    bool _m_bHideOpponentRes;   //-- 隐藏对手资源
    bool _m_bHideOpponentTeam;  //-- 隐藏对手小队
    /// <summary>
    /// toggleSpeed steps through this list by index, so the speed order is 1 → 2 → 4 → 0.5 → 1, and
    /// the index (not the value) decides what comes next.
    /// </summary>
    List<float> speedList;  //-- 速度值列表
    WCGCampObj _m_lLeftCamp;
    WCGCampObj _m_lRightCamp;

    public System.Action onBattleReplayControlChg;
    public System.Action<bool> onHideOpponentResChg;    //-- 隐藏对手资源状态改变
    public System.Action<bool> onHideOpponentTeamChg;   //-- 隐藏对手小队状态改变

    public WCGGGUIBattleReplayOpMgr() {
        speedList = new List<float>(){
            1f, //-- 标准
            2f, //-- 2倍加速
            4f, //-- 4倍加速
            0.5f,//-- 二分之一
        };
    }

    /// <summary>
    /// 隐藏对手资源
    /// </summary>
    public bool hideOpponentRes {
        get { return this._m_bHideOpponentRes; }
    }

    /// <summary>
    /// 隐藏对手小队
    /// </summary>
    public bool hideOpponentTeam {
        get { return this._m_bHideOpponentTeam; }
    }

    /// <summary>
    /// 当前战斗速度
    /// </summary>
    public float currentSpeed {
        get { return this._m_fCurrentSpeed; }
    }

    /// <summary>
    /// 战争迷雾
    /// </summary>
    public bool hasWarFog {
        get { return this._m_bHasWarFog; }
    }

    /// <summary>
    /// 是否是播放模式
    /// </summary>
    public bool isPlaying {
        get { return this._m_bIsPlaying; }
    }

	public WCGCampObj leftCamp{
		get{return _m_lLeftCamp;}
	}
	
	public WCGCampObj rightCamp{
		get{return _m_lRightCamp;}
	}
							
    /// <summary>
    /// 初始化
    /// </summary>
    public void init() {
        this._m_bHasWarFog = true;
        this._m_bIsPlaying = true;
        this._m_iSpeedIdx = 0;
        this._m_bHideOpponentRes = false;
        this._m_bHideOpponentTeam = false;
        this._m_fCurrentSpeed = this.speedList[this._m_iSpeedIdx];

        // The event fires before the camps are chosen below, so a listener that reads leftCamp or
        // rightCamp at this point sees their earlier values.
        if (this.onBattleReplayControlChg != null) {
            this.onBattleReplayControlChg();
        }
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.classifyCampGroup();
    }

    /// <summary>
    /// 切换对手资源显示状态
    /// </summary>
    public void toggleHideOpponentRes() {
        this._m_bHideOpponentRes = !this._m_bHideOpponentRes;

        if (this.onHideOpponentResChg != null) {
            this.onHideOpponentResChg(this._m_bHideOpponentRes);
        }
    }

    /// <summary>
    /// 切换对手小队显示状态
    /// </summary>
    public void toggleHideOpponentTeam() {
        this._m_bHideOpponentTeam = !this._m_bHideOpponentTeam;

        if (this.onHideOpponentTeamChg != null) {
            this.onHideOpponentTeamChg(this._m_bHideOpponentTeam);
        }
    }

    /// <summary>
    /// 设置战争迷雾
    /// </summary>
    public void setWarFog(bool _isOn) {
        // Returns without raising the event when the value is unchanged, unlike toggleWarFog,
        // which always flips the value and always notifies.
        if (this._m_bHasWarFog == _isOn) {
            return;
        }
        this._m_bHasWarFog = _isOn;

        if (this.onBattleReplayControlChg != null) {
            this.onBattleReplayControlChg();
        }
    }

    /// <summary>
    /// 转变战争迷雾
    /// </summary>
    public void toggleWarFog() {
        this._m_bHasWarFog = !this._m_bHasWarFog;

        if (this.onBattleReplayControlChg != null) {
            this.onBattleReplayControlChg();
        }
    }

    /// <summary>
    /// 转变是否是播放模式
    /// </summary>
    public void togglePlaying() {
        this._m_bIsPlaying = !this._m_bIsPlaying;

        // The battle is started or paused before listeners are told, so any listener sees the
        // battle already in its new state.
        if (this._m_bIsPlaying) {
            _AWCGGStageBattle.instance.BattleMgr.Start();
        } else {
            _AWCGGStageBattle.instance.BattleMgr.Pause();
        }

        if (this.onBattleReplayControlChg != null) {
            this.onBattleReplayControlChg();
        }
    }

    public void setPlaying(bool _isOn) {
        // A call with the current value does nothing, so no second Start or Pause is sent and no
        // event fires.
        if (this._m_bIsPlaying == _isOn) {
            return;
        }

        this._m_bIsPlaying = _isOn;

        if (this._m_bIsPlaying) {
            _AWCGGStageBattle.instance.BattleMgr.Start();
        } else {
            _AWCGGStageBattle.instance.BattleMgr.Pause();
        }

        if (this.onBattleReplayControlChg != null) {
            this.onBattleReplayControlChg();
        }
    }

    /// <summary>
    /// 切换速度
    /// </summary>
    public void toggleSpeed() {
        this._m_iSpeedIdx++;
        // Wraps past the end: from index 3 (speed 0.5) the index becomes 4, and 4 - 4 = 0 brings
        // back speed 1.
        if (this._m_iSpeedIdx >= this.speedList.Count) {
            this._m_iSpeedIdx -= this.speedList.Count;
        }
        this._m_fCurrentSpeed = this.speedList[this._m_iSpeedIdx];
        _AWCGGStageBattle.instance.BattleMgr.setBattleSpeed(this._m_fCurrentSpeed);

        if (this.onBattleReplayControlChg != null) {
            this.onBattleReplayControlChg();
        }
    }
	
	/// <summary>
	/// 分配阵营小组,_m_lLeftCamp是己方，_m_lRightCamp是敌方
	/// </summary>
	public void classifyCampGroup(){
        // Only camp indexes 0 and 1 are used, and the loop stops on reaching index 2. A camp that
        // is null or has no group list is skipped, and the field for that index then keeps
        // whatever it held before.
        for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.CamObjCount; i++) {
            WCGCampObj tCampObj = _AWCGGStageBattle.instance.BattleMgr.getCamObj(i);

            if (tCampObj == null || tCampObj.group_list == null) {
                continue;
            }

            if (i == 0) {
                this._m_lLeftCamp = tCampObj;
            } else if (i == 1) {
                this._m_lRightCamp = tCampObj;
            } else {
                break;
            }
        }
        // Index 0 is shown on the left unless index 1 is the viewer's own camp; in that case the
        // two swap so the own camp ends up on the left. The swap is only considered when both
        // camps were found.
        if (this._m_lLeftCamp != null && this._m_lRightCamp != null){
        	WCGCampObj tTmpCampObj = null;
        	if (_AWCGGStageBattle.instance.BattleMgr.checkSelfCam(this._m_lRightCamp.camp_id)){
				tTmpCampObj = this._m_lLeftCamp;
				this._m_lLeftCamp = this._m_lRightCamp;
				this._m_lRightCamp = tTmpCampObj;
			} 
		}
	}
}
