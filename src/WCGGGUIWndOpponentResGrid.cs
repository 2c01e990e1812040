/*
 * Shows a camp's teams in a grid, with one item wrapper per team displaying that team's resources.
 * The wrapper list is created when the window finishes loading and emptied on reset or discard.
 * setItemsList reuses wrappers by position, adds new ones through addItemWnd when the camp has
 * more teams than wrappers, and hides any leftovers.
 */
using System.Collections.Generic;

/// <summary>
/// 对手资源窗口(容器格子)
/// </summary>
public class WCGGGUIWndOpponentResGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoOpponentResItem, WCGGGUIMonoOpponentResGrid, WCGGGUIWndOpponentResItem> {
    List<WCGGGUIWndOpponentResItem> _m_lItemList;

    public WCGGGUIWndOpponentResGrid(WCGGGUIMonoOpponentResGrid _containerMono) : base(_containerMono) {
    }

    public List<WCGGGUIWndOpponentResItem> ItemList {
        get { return this._m_lItemList; }
    }

    protected override WCGGGUIWndOpponentResItem _createItemWnd(WCGGGUIMonoOpponentResItem _itemMono) {
        return new WCGGGUIWndOpponentResItem(_itemMono);
    }

    /// <summary>
    /// 窗口显示之前，要执行的操作
    /// </summary>
    protected override void _onShowWnd() {
    }

    /// <summary>
    /// 窗口被影藏之前，要执行的操作
    /// </summary>
    protected override void _onHideWnd() {
    }

    /// <summary>
    /// 重置窗口
    /// 下次IMono加回来时，根据情况继续使用
    /// </summary>
    protected override void _onReset() {
        // Only the list is emptied here, so the next setItemsList starts at position 0 and asks
        // the container for new wrappers.
        this._m_lItemList.Clear();
    }

    /// <summary>
    /// 销毁窗口
    /// </summary>
    protected override void _onDiscard() {
        this._m_lItemList.Clear();
        this._m_lItemList = null;
    }

    /// <summary>
    /// 窗口初始化成功后，执行的操作
    /// </summary>
    protected override void _onWndInitDone() {
        if (this.wnd == null) {
            return;
        }

        this._m_lItemList = new List<WCGGGUIWndOpponentResItem>();
    }

    public void setItemsList(WCGCampObj _campObj) {
        // A null camp or group list returns at once, leaving every wrapper shown or hidden exactly
        // as it was.
        if (_campObj == null || _campObj.group_list == null) {
            return;
        }

        WCGGGUIWndOpponentResItem tItemWnd = null;
        WCGBattleTeam tBattleTeam = null;

        int n = 0;
        int tCampShowCount = 0;
        for (n = 0; n < _campObj.group_list.Count; n++) {
            tBattleTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_campObj.group_list[n]);

            if (tBattleTeam == null) {
                continue;
            }

            // This checks against the count shown so far, so a skipped null team leaves no gap
            // among the wrappers in use.
            if (tCampShowCount >= this._m_lItemList.Count) {
                tItemWnd = this.addItemWnd();

                if (tItemWnd == null) {
                    // If no wrapper could be made, the team is skipped without raising the count,
                    // so the next team tries again at the same position.
                    continue;
                }
                this._m_lItemList.Add(tItemWnd);
            } else {
                tItemWnd = this._m_lItemList[tCampShowCount];
            }

            tItemWnd.showWnd();
            tItemWnd.setOpponentRes(tBattleTeam);
            tCampShowCount++;
        }

        // Wrappers past the count are hidden, not removed. For example, 5 wrappers and 3 group ids
        // where one team is unknown leaves 2 shown and the last 3 hidden.
        for (n = tCampShowCount; n < this._m_lItemList.Count; n++) {
            this._m_lItemList[n].hideWnd();
        }
    }
}
