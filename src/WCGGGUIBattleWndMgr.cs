/*
 * Provides one shared manager for the in-battle screen, whose load list gathers twenty-six HUD,
 * tip, skill, communication and surrender windows. The static field is filled at type
 * initialization and the instance getter returns it, rebuilding only when it is null. The
 * constructor passes true to the base, as the audience and empty managers also do.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIBattleWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIBattleWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIBattleWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Protected, so the only instance is the one created by this class.
    /// </summary>
    protected WCGGGUIBattleWndMgr() : base(true) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // A null list is left alone and nothing is added.
        if (_recList == null)
        {
            return;
        }
		_recList.Add(WCGGGUIWndBattleBar.instance);
		_recList.Add(WCGGGUIWndBlood.instance);
		// The same BloodNoOp instance, like WCGGGUIWndBattle and WCGGGUIWndBattleTips below, also
		// appears in the audience manager's list.
		_recList.Add(WCGGGUIWndBloodNoOp.instance);
		_recList.Add(WCGGGUIWndBattleRes.instance);
		_recList.Add(WCGGGUIWndBattleHorseRaceLamp.instance);
		_recList.Add(WCGGGUIWndBattleTips.instance);
		_recList.Add(WCGGGUIWndBattleTopBar.instance);
		_recList.Add(WCGGGUIWndBattleWarnings.instance);
		_recList.Add(WCGGGUIWndSelectedDispatchTip.instance);
		_recList.Add(WCGGGUIWndBattleRecOperationBar.instance);
		_recList.Add(WCGGGUIWndBattleAutoResurrectActorBar.instance);
		_recList.Add(WCGGGUIWndBattleTechnologyTrees.instance);
		_recList.Add(WCGGGUIWndBattleDragCancel.instance);
		_recList.Add(WCGGGUIWndHeroSkill.instance);
		_recList.Add(WCGGGUIWndUseTeamSkillOpBar.instance);
		_recList.Add(WCGGGUIWndUseMarkOpBar.instance);
		_recList.Add(WCGGGUIWndBattle.instance);
		_recList.Add(WCGGGUIWndBattleCommunication.instance);
		_recList.Add(WCGGGUIWndBattleQuickMessageNotice.instance);
		_recList.Add(WCGGGUIWndBattleSurrenderTipBar.instance);
		_recList.Add(WCGGGUIWndBattleSurrenderTips.instance);
		_recList.Add(WCGGGUIWndBattlePlayerDetail.instance);
		_recList.Add(WCGGGUIWndBattleVoiceBar.instance);
		_recList.Add(WCGGGUIWndBattleTask.instance);
        _recList.Add(WCGGGUIWndBattleContinueKillBar.instance);
        _recList.Add(WCGGGUIWndBattleFriendPopulationBar.instance);
   }

    static WCGGGUIBattleWndMgr _g_instance = new WCGGGUIBattleWndMgr();
}
