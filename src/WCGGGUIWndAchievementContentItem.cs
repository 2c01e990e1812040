/*
 * Draws an achievement's current step. Name and description go through the translator, points and
 * icon come from the step's reference, the rewards go to the reward grid, and refreshState then
 * sets the progress and the state marks. The info is kept so refreshState and the fetch tap can
 * use it later. Reset releases the icon texture and the reward grid, and discard drops both.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// One achievement of the list, at its current stage: name, icon, description, rewards, progress,
/// points, and its state (not reached, reward to fetch (a tap fetches it), fetched).
/// </summary>
public class WCGGGUIWndAchievementContentItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoAchievementContentItem>
{
    private WCGGuiWndSprite _m_wIconWnd = null;
    private WCGGGUIWndTaskRewardGrid _m_wRewardGrid = null;
    private WCGAchieveInfo _m_aiAchieveInfo = null;

    public WCGGGUIWndAchievementContentItem(WCGGGUIMonoAchievementContentItem _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discardTexture();
        }
        if (null != _m_wRewardGrid)
        {
            _m_wRewardGrid.resetWnd();
        }
        _m_aiAchieveInfo = null;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;
        if (null != _m_wRewardGrid)
        {
            _m_wRewardGrid.discard();
        }
        _m_wRewardGrid = null;
        _m_aiAchieveInfo = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.imgIcon)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.imgIcon);
        }
        if (null != wnd.monoItemGrid)
        {
            _m_wRewardGrid = new WCGGGUIWndTaskRewardGrid(wnd.monoItemGrid);
        }
        // The fetch tap is bound to the mark that is shown only in the REACH state.
        ALUGUICommon.combineBtnClick(wnd.goFinishedNotFetch, _onClickFetch);
    }

    public void setAchieve(WCGAchieveInfo _info)
    {
        // Stored before the checks, so an info without a current step is still kept, and
        // refreshState then returns at once.
        _m_aiAchieveInfo = _info;
        if (null == wnd || null == _info || null == _info.CurStepInfo)
        {
            return;
        }
        WCGAchieveStepInfo stepInfo = _info.CurStepInfo;

        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(stepInfo.name));
        string desc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(stepInfo.desc);
        // The args fill the format placeholders of the translated text. For example, "Win {0}
        // times" with args [20] becomes "Win 20 times". Without args the text is shown
        // unformatted.
        if (null != stepInfo.args && stepInfo.args.Count > 0)
        {
            desc = string.Format(desc, stepInfo.args.ToArray());
        }
        ALUGUICommon.setLabelTxt(wnd.txtDesc, desc);
        // Without a step reference the points show 0 and the icon keeps whatever texture it had.
        ALUGUICommon.setLabelTxt(wnd.txtPoint, null == stepInfo.stepRef ? 0 : stepInfo.stepRef.cur_point);
        if (null != _m_wIconWnd && null != stepInfo.stepRef)
        {
            _m_wIconWnd.setTexture(stepInfo.stepRef.icon);
        }
        if (null != _m_wRewardGrid)
        {
            _m_wRewardGrid.showWnd();
            _m_wRewardGrid.setItemList(false, stepInfo.ItemShowList.ToArray());
        }
        refreshState();
    }

    /// <summary>
    /// Brings the progress and the state marks up to date.
    /// </summary>
    public void refreshState()
    {
        if (null == wnd || null == _m_aiAchieveInfo || null == _m_aiAchieveInfo.CurStepInfo)
        {
            return;
        }
        WCGAchieveStepInfo stepInfo = _m_aiAchieveInfo.CurStepInfo;
        long cur = stepInfo.GetProcessCur();
        long max = stepInfo.GetProcessMax();
        // Progress is clamped only when max is positive. For example, cur 12 and max 10 shows
        // "10/10" with a full bar. With max 0 the bar is empty and the label shows cur unclamped.
        if (max > 0 && cur > max)
        {
            cur = max;
        }
        ALUGUICommon.setLabelTxt(wnd.txtProcess, cur + "/" + max);
        ALUGUICommon.setSliderScale(wnd.imgProcess, max > 0 ? (float)cur / max : 0f);

        EWCGActivityState state = stepInfo.GetState();
        // Each of the three states turns on exactly one mark, and any other state hides all three.
        ALUGUICommon.setGameObjEnable(wnd.goNoFinish, state == EWCGActivityState.UN_REACH);
        ALUGUICommon.setGameObjEnable(wnd.goFinishedNotFetch, state == EWCGActivityState.REACH);
        ALUGUICommon.setGameObjEnable(wnd.goFetched, state == EWCGActivityState.RECEIVE);
    }

    private void _onClickFetch(GameObject _go)
    {
        if (null == _m_aiAchieveInfo || null == _m_aiAchieveInfo.CurStepInfo)
        {
            return;
        }
        // Taps in any state but REACH do nothing. After a request the state comes back through the
        // manager's events, which the page uses to redraw.
        if (_m_aiAchieveInfo.CurStepInfo.GetState() != EWCGActivityState.REACH)
        {
            return;
        }
        WCGSingleton<WCGAchieveMgr>.instance.ReqFetchReward(_m_aiAchieveInfo.Id, _m_aiAchieveInfo.CurStepId);
    }
}
