/*
 * A settlement background that fills in both camps' scores and a win, lose or draw marker each
 * time it is shown. In a networked battle the scores come from BattleResultMgr's result info.
 * Offline, it walks the teams in BattleMgr and writes each camp's SCORE resource to the own or the
 * enemy label. The own team's TeamState then enables exactly the matching marker object.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 背景底版
/// </summary>
public class WCGGGUIWndSettleBackGround : _AWCGGGUIBasicWnd<WCGGGUIMonoSettleBackGround>
{
    /// <summary>
    /// Created eagerly, with the same fallback as the other singleton windows if the field is null.
    /// </summary>
    private static WCGGGUIWndSettleBackGround _g_instance = new WCGGGUIWndSettleBackGround();
    public static WCGGGUIWndSettleBackGround instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndSettleBackGround();
            }
            return _g_instance;
        }
    }
    protected WCGGGUIWndSettleBackGround()
        : base(EALUIWndLayer.NORMAL)
    {

    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoSettleBackGround.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoSettleBackGround.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        _refreshWidow();
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
    }

    private void _refreshWidow()
    {
        if (null == wnd)
            return;
        // 同步
        if (_AWCGGStageBattle.instance.IsNetwork)
        {
            WCGBattleResultInfo resultInfo = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
            // The labels are set only when the result info and both camps are present. Otherwise
            // they keep whatever they showed before.
            if (resultInfo != null && resultInfo.selfCamp != null && resultInfo.enemyCamp != null)
            {
                ALUGUICommon.setLabelTxt(wnd.txtScoreSelf, resultInfo.selfCamp.score);
                ALUGUICommon.setLabelTxt(wnd.txtScoreEnemy, resultInfo.enemyCamp.score);
            }
        }
        else
        {
            // 单机
            for (int campIndex = 0; campIndex < _AWCGGStageBattle.instance.BattleMgr.Count; campIndex++)
            {
                // BattleMgr is indexed by position from 0 up to Count. Teams or camp info that are
                // null are skipped.
                WCGBattleTeam teamInfo = _AWCGGStageBattle.instance.BattleMgr[campIndex];
                if (teamInfo == null || teamInfo.campInfo == null)
                    continue;
                // 判断是否在自己的阵营位置
                if (_AWCGGStageBattle.instance.BattleMgr.checkSelfCam(teamInfo.campInfo.CampID))
                {
                    ALUGUICommon.setLabelTxt(wnd.txtScoreSelf, teamInfo.campInfo.ResourceMgr.GetValue(EWCGCampResouceType.SCORE));
                }
                else
                {
                    // Every camp that is not the own camp writes the same enemy label. With
                    // several enemy camps, the last one in index order is what stays on screen.
                    ALUGUICommon.setLabelTxt(wnd.txtScoreEnemy, teamInfo.campInfo.ResourceMgr.GetValue(EWCGCampResouceType.SCORE));
                }
            }
        }
        WCGBattleTeam _teamInfo = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (_teamInfo != null)
        {
            // The three markers are set from one state, so at most one is enabled. A state that is
            // none of WIN, LOSE or DRAW hides all three.
            ALUGUICommon.setGameObjEnable(wnd.victory, _teamInfo.TeamState == EWCGTeamState.WIN);
            ALUGUICommon.setGameObjEnable(wnd.fail, _teamInfo.TeamState == EWCGTeamState.LOSE);
            ALUGUICommon.setGameObjEnable(wnd.draw, _teamInfo.TeamState == EWCGTeamState.DRAW);
        }
    }
}
