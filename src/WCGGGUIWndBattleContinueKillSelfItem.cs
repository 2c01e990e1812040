/*
 * Adds up the population cost of units killed by members of the camp bound in init, and shows the
 * running total. The caller keeps the time of the last display, passes it in, and stores what each
 * call returns.
 */
using UnityEngine;


/*
 * 己方连杀显示子项
 */
public class WCGGGUIWndBattleContinueKillSelfItem : WCGGGUIWndBattleContinueShowBaseItem
{
    WCGBattleCampInfo _m_dCampInfo;
    public WCGGGUIWndBattleContinueKillSelfItem(WCGGGUIMonoBattleContinueShowBaseItem _wnd) : base(_wnd)
    {
    }

    override protected void _onShowWnd()
    {
    }

    override protected void _onHideWnd()
    {
    }

    override protected void _onReset()
    {
    }

    override protected void _onDiscard()
    {
    }

    override protected void _onWndInitDone()
    {
    }
    public void init(WCGBattleCampInfo _campInfo)
    {
        if (null == _campInfo)
        {
            return;
        }
        _m_dCampInfo = _campInfo;
    }
    /*
    小兵被击杀
    */
    public long onActorKilled(WCGActorLogic _killer, WCGActorLogic _beHiter, long _lastShowTimeLine, ref bool _show)
    {
        if (null == _beHiter || null == _m_dCampInfo || null == _beHiter.BelongTeam || null == _beHiter.BelongTeam.Player)
        {
            return _lastShowTimeLine;
        }
        if (null != _killer && null != _killer.BelongTeam && null != _killer.BelongTeam.campInfo && _killer.BelongTeam.campInfo.CampID == _m_dCampInfo.CampID)
        {
            if (null != _beHiter.ActorLevel)
            {
                // Kills worth no population neither add to the total nor move the returned time.
                if (_beHiter.ActorLevel.cost_population == 0)
                {
                    return _lastShowTimeLine;
                }
                // The dungeon setting is in milliseconds. With 3000 the window is 3 s, so a last
                // display at 10 and a kill at 13.4 s first resets the bar's streak count.
                if ((Time.realtimeSinceStartup - _lastShowTimeLine) >= (_AWCGGStageBattle.instance.BattleMgr.DungeonRef.continue_kill_reset_cula_time / 1000f))
                {
                    WCGGGUIWndBattleContinueKillBar.instance.resetConritnueKillNum();
                }
                _show = false;
                _m_lTotalNum += _beHiter.ActorLevel.cost_population;
                // 显示
                _showNum(_m_lTotalNum);
            }
            // Returned whenever the killer is in the camp, even without a level record. The cast
            // drops the fraction of a second.
            return (long)Time.realtimeSinceStartup;
        }
        return _lastShowTimeLine;
    }
}
