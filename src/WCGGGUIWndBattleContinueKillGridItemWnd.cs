/*
 * Shows one team in the kill-streak list. init binds the team, sets its head picture and name, and
 * toggles the self marker. A kill display plays an animation picked from the count, writes the
 * count, and schedules a fade-out task after the prefab's countdown time. Each display bumps a
 * serial that the task captured when it was created, so only the task of the latest display fades
 * the entry.
 */
using UnityEngine;
using GarvaFen;
/*
连杀（最后一个击杀队伍）子项
*/
public class WCGGGUIWndBattleContinueKillGridItemWnd : GarvaFen._ATALBasicUISubWnd<WCGGGUIMonoBattleContinueKillGridItemWnd>
{
    /// <summary>
    /// Counts kill displays. Each fade-out task compares its captured value against this to tell
    /// whether a newer display has replaced the one it was made for.
    /// </summary>
    protected int _m_iShowSerialIndex;
    WCGGuiWndTexture _m_wPlayerIcon;
    WCGBattleTeam _m_tTeam;

    public WCGGGUIWndBattleContinueKillGridItemWnd(WCGGGUIMonoBattleContinueKillGridItemWnd _wnd) : base(_wnd)
    { 
    }

    public int ShowSerialIndex
    {
        get
        {
            return _m_iShowSerialIndex;
        }
    }

    override protected Texture _defaultReplaceTexture
    {
        get
        {
            return null;
        }
    }
    override protected GarvaFen._AALUITextureCacheMgr _textureCacheMgr
    {
        get
        {
            return null;
        }
    }

    override protected void _onDiscard()
    {
        if (null != _m_wPlayerIcon)
        {
            _m_wPlayerIcon.discardTexture();
        }
        _m_wPlayerIcon = null;
    }

    override protected void _onHideWnd()
    {
    }

    /// <summary>
    /// Releases the icon texture but keeps the wrapper, unlike _onDiscard, so a later init can set
    /// a new picture.
    /// </summary>
    override protected void _onReset()
    {

        if (null != _m_wPlayerIcon)
        {
            _m_wPlayerIcon.discardTexture();
        }
    }

    override protected void _onShowWnd()
    {

    }

    override protected void _onWndInitDone()
    {
        // The wrapper exists only when the prefab has an icon image, and every later icon call
        // checks for null.
        if(null != wnd.imgIcon)
            _m_wPlayerIcon = new WCGGuiWndTexture(wnd.imgIcon);
        _m_iShowSerialIndex = 0;
    }
    /*
    初始化子项
    */
    public void init(WCGBattleTeam _team)
    {
        if (null == _team)
        {
            return;
        }
        _m_tTeam = _team;
        // The self marker is shown only when this team is the battle manager's SelfTeam, and is
        // hidden for any other team.
        ALUGUICommon.setGameObjEnable(wnd.selfShowList, _m_tTeam == _AWCGGStageBattle.instance.BattleMgr.SelfTeam);
        if (_m_tTeam.Player != null)
        {
            // 图标
            if (null != _m_wPlayerIcon)
            {
                _m_wPlayerIcon.setTexture(_m_tTeam.Player.playerHeadPic);
            }
            // 名字
            ALUGUICommon.setLabelTxt(wnd.txtName, _m_tTeam.Player.playerName);
        }
    }
    /*
    无杀倒计时检测
    */
    public void onTimeCheck()
    {
        if (null == _m_tTeam || null == _m_tTeam.DataAnalysisMgr)
        {
            return;
        }
    }
    /*
     * 显示连杀
     */
    void _showActorKill(int _population)
    {
        if (null != wnd)
        {
            _showAnim(wnd.getStepKey(_population));
            ALUGUICommon.setLabelTxt(wnd.actorKillNumText, _population);
            // 更新显示序号并添加淡出任务
            _m_iShowSerialIndex++;
            // Example: displays at 0 s and 1 s make serials 1 and 2. The first task sees 2 and
            // returns, so only the second task fades the entry.
            ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskFadeOutShowTask(this), wnd.fadeOutAnimShowCountDownTime);
        }

    }

    public void fadeOut()
    {
        _showAnim("fade_out");
    }
    void _showAnim(string _key)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }
        wnd.anim.Play(_key);
    }
    #region CLASS --- 淡出显示任务
    /*
    淡出显示任务
    */
    protected class WCGMonoTaskFadeOutShowTask : GarvaFen._IALBaseMonoTask
    {
        WCGGGUIWndBattleContinueKillGridItemWnd _m_sItemWnd;
        long _m_lShowSerialize;
        public WCGMonoTaskFadeOutShowTask(WCGGGUIWndBattleContinueKillGridItemWnd _mgr)
        {
            _m_sItemWnd = _mgr;
            _m_lShowSerialize = _m_sItemWnd.ShowSerialIndex;
        }
        public void deal()
        {
            if (_m_sItemWnd.ShowSerialIndex != _m_lShowSerialize)
            {
                return;
            }
            _m_sItemWnd.fadeOut();
        }
    }
    #endregion
}
