using UnityEngine;

/// <summary>
/// A container of resource analysis rows. The base container creates each row through
/// _createItemWnd, and subWndItemInit adds one row per team result, filling it and colouring it by
/// whether it is the player's own side.
/// </summary>
public class WCGGGUIWndResourceDataAnalysisGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonResourceAnalysisItem, WCGGGUIMonoResourceDataAnalysisGrid, WCGGGUIWndCommonResourceAnalysisItem>
{
    public WCGGGUIWndResourceDataAnalysisGrid(WCGGGUIMonoResourceDataAnalysisGrid _containerMono) : base(_containerMono)
    { }

    protected override WCGGGUIWndCommonResourceAnalysisItem _createItemWnd(WCGGGUIMonoCommonResourceAnalysisItem _itemMono)
    {
        return new WCGGGUIWndCommonResourceAnalysisItem(_itemMono);
    }

    #region override
    protected override void _onShowWnd ()
    { }

    protected override void _onHideWnd ()
    { }

    protected override void _onReset ()
    { }

    protected override void _onDiscard ()
    { }

    protected override void _onWndInitDone ()
    {
        if (null == wnd)
            return;
    }
    #endregion

    public void subWndItemInit(WCGTeamResult _teamResult, bool _isSelf)
    {
        // Results without a team or player add no row, so the row count can be lower than the
        // number of results passed in.
        if (_teamResult == null || _teamResult.Team == null || _teamResult.Team.Player == null)
            return;
        WCGGGUIWndCommonResourceAnalysisItem item = addItemWnd();
        item.setRefInfo(_teamResult);
        item.setColor(_isSelf);
    }
}
