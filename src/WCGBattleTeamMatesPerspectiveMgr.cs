/*
 * Collects this player's view centre and scale changes and sends them to the server as one sync
 * request, and forwards teammates' view boxes to the minimap. viewPosChg and viewScaleChg only
 * mark the state as dirty; checkViewState sends the request and clears the flag.
 */
using UnityEngine;
public class WCGBattleTeamMatesPerspectiveMgr {
	/// <summary>
	/// 初始化
	/// </summary>
	#region
	public WCGBattleTeamMatesPerspectiveMgr() {
		_m_bViewChg = false;
		_m_vCurVec = Vector2.zero;
	}
	private static WCGBattleTeamMatesPerspectiveMgr _g_instance = new WCGBattleTeamMatesPerspectiveMgr();
	#endregion
	/// <summary>
	/// 开放函数
	/// </summary>
	public static WCGBattleTeamMatesPerspectiveMgr instance {
		get { 
			if(_g_instance == null){
				_g_instance = new WCGBattleTeamMatesPerspectiveMgr();
			}
			return _g_instance;
		}
	}
	bool _m_bViewChg;
	Vector2 _m_vCurVec;
	public Vector2 CurVec {
		get { return _m_vCurVec; }
	}
	public bool PosChg {
		get { return _m_bViewChg; }
	}
	// 视野范围发生变化
	public void teamMateViewChg(int _groupID,int _centerX,int _centerY,float _scale) {
		// 设置小地图的视野框
		if(WCGGGUIWndBattle.instance.miniMap != null) {
			WCGGGUIWndBattle.instance.miniMap.onTeamMateViewChg(_groupID,_centerX, _centerY, _scale);
		}
	}
	// 视野中心点发生偏移
	public void viewPosChg(Vector2 _vec) {
		_m_bViewChg = true;
		_m_vCurVec = _vec;
	}
	// 视野缩放比例发生变化
	private float _m_fScale = 1;
	public void viewScaleChg(float _scale) {
		_m_bViewChg = true;
		_m_fScale = _scale;
    }

	// 监测是否需要向服务器发协议
	public void checkViewState() {
		// With only one group in the camp, no request is sent and the dirty flag stays set.
		if (!_m_bViewChg || _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.campObj.group_list.Count == 1) {
			return;
		}
		// The centre coordinates are truncated to ints before sending.
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_038_ReqSyncView(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj
			.id, (int)_m_vCurVec.x, (int)_m_vCurVec.y, _m_fScale));
		_m_bViewChg = false;
	}
}
