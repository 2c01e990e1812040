/*
 * Keeps two streak items, one for the own camp and one for the first other camp. onActorDie passes
 * each death to both items together with their last-kill times and stores the times they return.
 * It then counts own-camp kills and deaths and redraws the two labels. onTimeCheck fades, and
 * resetConritnueKillNum zeroes, any item whose last time is older than the dungeon's reset time.
 * Camps are rebound on every show, and the counts go to 0 on init, reset and discard.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 连杀条: the own camp's kill streak and death streak (each counted in population, shown in the
/// stage its size reaches, and faded out once no kill has come for the dungeon's reset time), and
/// the battle's counts of enemy units the own camp killed and of own units killed.
/// </summary>
public class WCGGGUIWndBattleContinueKillBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleContinueKillBar>
{
    private static WCGGGUIWndBattleContinueKillBar _g_instance = new WCGGGUIWndBattleContinueKillBar();
    public static WCGGGUIWndBattleContinueKillBar instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndBattleContinueKillBar();
            }
            return _g_instance;
        }
    }

    private WCGGGUIWndBattleContinueKillSelfItem _m_wKillItem = null;     //己方连杀
    private WCGGGUIWndBattleContinueKillSelfItem _m_wDieItem = null;      //己方被连杀

    /// <summary>
    /// Compared with Time.realtimeSinceStartup, so on the same seconds scale; 0 until a streak item
    /// returns a time.
    /// </summary>
    private long _m_lLastKillTime = 0;
    private long _m_lLastDieTime = 0;
    /// <summary>
    /// Whole-battle counts for the labels, separate from the streak items.
    /// </summary>
    private int _m_iKillNum = 0;
    private int _m_iBeKillNum = 0;

    protected WCGGGUIWndBattleContinueKillBar() : base(EALUIWndLayer.NORMAL) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleContinueKillBar.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleContinueKillBar.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        // Rebound each show, since the battle and its teams can differ between shows.
        _initCamps();
        _refreshNum();
    }

    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wKillItem)
        {
            _m_wKillItem.resetNum();
        }
        if (null != _m_wDieItem)
        {
            _m_wDieItem.resetNum();
        }
        _m_iKillNum = 0;
        _m_iBeKillNum = 0;
        _m_lLastKillTime = 0;
        _m_lLastDieTime = 0;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wKillItem)
        {
            _m_wKillItem.discard();
        }
        _m_wKillItem = null;
        if (null != _m_wDieItem)
        {
            _m_wDieItem.discard();
        }
        _m_wDieItem = null;
        _m_iKillNum = 0;
        _m_iBeKillNum = 0;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.continueKillShowItem)
        {
            _m_wKillItem = new WCGGGUIWndBattleContinueKillSelfItem(wnd.continueKillShowItem);
        }
        if (null != wnd.continueDieShowItem)
        {
            _m_wDieItem = new WCGGGUIWndBattleContinueKillSelfItem(wnd.continueDieShowItem);
        }
        _m_iKillNum = 0;
        _m_iBeKillNum = 0;
    }

    /// <summary>
    /// The kill item counts the own camp's kills, the death item those of the first other camp.
    /// </summary>
    private void _initCamps()
    {
        if (null == _AWCGGStageBattle.instance || null == _AWCGGStageBattle.instance.BattleMgr.SelfTeam)
        {
            return;
        }
        WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
        WCGBattleCampInfo selfCamp = battleMgr.SelfTeam.campInfo;
        if (null != _m_wKillItem)
        {
            _m_wKillItem.init(selfCamp);
        }
        // The death item needs the own camp to find a different one.
        if (null == _m_wDieItem || null == selfCamp)
        {
            return;
        }
        // Only the first team in the manager's order with a different camp id is used. With three
        // camps the third is never tracked by the death item.
        for (int i = 0; i < battleMgr.Count; i++)
        {
            WCGBattleTeam team = battleMgr[i];
            if (null != team && null != team.campInfo && team.campInfo.CampID != selfCamp.CampID)
            {
                _m_wDieItem.init(team.campInfo);
                return;
            }
        }
    }

    /// <summary>
    /// A unit has died: the streaks and counts take it in.
    /// </summary>
    public void onActorDie(WCGActorLogic _killer, WCGActorLogic _beHiter)
    {
        if (null == wnd || null == _killer || null == _beHiter || null == _AWCGGStageBattle.instance)
        {
            return;
        }

        // One flag is shared by ref through both item calls; this method does not read it
        // afterwards.
        bool show = true;
        if (null != _m_wKillItem)
        {
            _m_lLastKillTime = _m_wKillItem.onActorKilled(_killer, _beHiter, _m_lLastKillTime, ref show);
        }
        if (null != _m_wDieItem)
        {
            _m_lLastDieTime = _m_wDieItem.onActorKilled(_killer, _beHiter, _m_lLastDieTime, ref show);
        }

        WCGBattleTeam selfTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (null == selfTeam || null == selfTeam.campInfo)
        {
            return;
        }
        int selfCampId = selfTeam.campInfo.CampID;
        // With own camp 1: killer 1 and victim 2 adds a kill. Killer 2 and victim 1 adds a death.
        // Killer 1 and victim 1 adds neither. A killer without camp info counts as not own.
        if (null != _killer.BelongTeam && null != _killer.BelongTeam.campInfo && _killer.BelongTeam.campInfo.CampID == selfCampId)
        {
            if (null == _beHiter.BelongTeam || null == _beHiter.BelongTeam.campInfo || _beHiter.BelongTeam.campInfo.CampID != selfCampId)
            {
                _m_iKillNum++;
            }
        }
        else if (null != _beHiter.BelongTeam && null != _beHiter.BelongTeam.campInfo && _beHiter.BelongTeam.campInfo.CampID == selfCampId)
        {
            _m_iBeKillNum++;
        }
        _refreshNum();
    }

    /// <summary>
    /// A streak with no kill for the dungeon's reset time fades out.
    /// </summary>
    public void onTimeCheck()
    {
        if (null == wnd || null == _AWCGGStageBattle.instance || null == _AWCGGStageBattle.instance.BattleMgr.DungeonRef)
        {
            return;
        }
        // The dungeon gives milliseconds. For example, 5000 becomes 5 s, and a last time of 100
        // with now at 105.5 gives 5.5 ≥ 5, so the item fades.
        float resetTime = _AWCGGStageBattle.instance.BattleMgr.DungeonRef.continue_kill_reset_cula_time / 1000f;
        if (null != _m_wKillItem && Time.realtimeSinceStartup - _m_lLastKillTime >= resetTime)
        {
            _m_wKillItem.fadeOut();
        }
        if (null != _m_wDieItem && Time.realtimeSinceStartup - _m_lLastDieTime >= resetTime)
        {
            _m_wDieItem.fadeOut();
        }
    }

    /// <summary>
    /// Starts again from 0 each streak whose last kill is older than the dungeon's reset time.
    /// </summary>
    public void resetConritnueKillNum()
    {
        // Without a battle or dungeon the reset time is 0, so every item whose last time is not
        // ahead of now is reset.
        float resetTime = (null == _AWCGGStageBattle.instance || null == _AWCGGStageBattle.instance.BattleMgr.DungeonRef)
            ? 0f : _AWCGGStageBattle.instance.BattleMgr.DungeonRef.continue_kill_reset_cula_time / 1000f;
        if (null != _m_wKillItem && Time.realtimeSinceStartup - _m_lLastKillTime >= resetTime)
        {
            _m_wKillItem.resetNum();
        }
        if (null != _m_wDieItem && Time.realtimeSinceStartup - _m_lLastDieTime >= resetTime)
        {
            _m_wDieItem.resetNum();
        }
    }

    private void _refreshNum()
    {
        if (null == wnd)
        {
            return;
        }
        // Only these two labels are set here; the streak items draw their own numbers.
        ALUGUICommon.setLabelTxt(wnd.killNum, _m_iKillNum);
        ALUGUICommon.setLabelTxt(wnd.beKillNum, _m_iBeKillNum);
    }
}
