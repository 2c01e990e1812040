/*
 * Shows one camp's panel: its battle result state, its score and a list of player info sub-windows
 * kept in step with the camp's player list. initGrid reuses existing item windows by index, adds
 * new ones through the container's addItemWnd for extra players, and removes trailing ones when
 * the camp has fewer players. The result state is shown by enabling and graying the objects the
 * mono returns for that state, after undoing the previous state's objects. chgAlreadyWatchShow
 * switches two object lists in opposite directions.
 */
using GarvaFen;
using System.Collections.Generic;
/// <summary>
/// wnd 战队信息 窗体
/// </summary>
public class WCGGGUIWndLivePlayerInfoGrid : _AWCGGGUIBasicSubWndContainer<
    WCGGGUIMonoLivePlayerInfo,
    WCGGGUIMonoLivePlayerInfoGrid,
    WCGGGUIWndLivePlayerInfo>
{
    /// <summary>
    /// 王者之心角色信息列表
    /// </summary>
    List<WCGGGUIWndLivePlayerInfo> _m_lLivePlayerInfoList;
    /// <summary>
    /// Scratch fields reused by the loop in initGrid; they hold the entry and the new item window
    /// from the latest iteration.
    /// </summary>
    WCGLivePlayerInfo _m_dTempLivePlayerInfo;
    WCGGGUIWndLivePlayerInfo _m_wTempLivePlayerInfoWnd;

    /// <summary>
    /// 当前阵营状态
    /// </summary>
    EWCGCampBattleResults _m_eState;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndLivePlayerInfoGrid(WCGGGUIMonoLivePlayerInfoGrid _containerMono) : base(_containerMono) { }


    /// <summary>
    /// 创建子窗体项窗体实例
    /// </summary>
    protected override WCGGGUIWndLivePlayerInfo _createItemWnd(WCGGGUIMonoLivePlayerInfo _itemMono)
    {
        return new WCGGGUIWndLivePlayerInfo(_itemMono);
    }

    /// <summary>
    /// 重载Show窗体函数(当窗体显示时会被调用)
    /// </summary>
    protected override void _onShowWnd()
    {
    }

    /// <summary>
    /// 重载Hide窗体函数(当窗体隐藏时会被调用)
    /// </summary>
    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// 重载重置窗体函数(当窗体被重置时会被调用)
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_lLivePlayerInfoList)
            _m_lLivePlayerInfoList.Clear();
    }

    /// <summary>
    /// 重载析构窗体函数(当窗体被析构时会被调用)
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_lLivePlayerInfoList)
            _m_lLivePlayerInfoList.Clear();
        _m_lLivePlayerInfoList = null;
    }

    /// <summary>
    /// 重载Mono和代码链接函数(当窗体和Mono脚本链接完成时会被调用，此时可以开始在代码部分初始化Mono上的各组件)
    /// </summary>
    protected override void _onWndInitDone()
    {
        // The list exists only after init is done; until then initGrid skips the player list but
        // still sets state and score.
        _m_lLivePlayerInfoList = new List<WCGGGUIWndLivePlayerInfo>();
    }

    public void initGrid(WCGLiveCampInfo _campInfo, WCGDungeonRefObj _dungeonRef)
    {
        if (null == _campInfo)
            return;

        _changeStateShow(_campInfo.CampBattleResults);

        ALUGUICommon.setLabelTxt(wnd.ScoreText, _campInfo.CampScore);

        if (null != _campInfo.CampPlayerInfo && null != _m_lLivePlayerInfoList)
        {
            for (int i = 0; i < _campInfo.CampPlayerInfo.Count; i++)
            {
                _m_dTempLivePlayerInfo = _campInfo.CampPlayerInfo[i];
                if (null == _m_dTempLivePlayerInfo)
                    continue;

                // An index already covered by a window is reused. For example, with 3 windows and
                // 5 players, indexes 0 to 2 reinit existing windows and indexes 3 and 4 get new
                // ones. A null entry or a failed add creates no window, so the list can end up
                // shorter than the player count.
                if (_m_lLivePlayerInfoList.Count >= (i + 1))
                {
                    _m_lLivePlayerInfoList[i].init(_m_dTempLivePlayerInfo, _dungeonRef);
                }
                else
                {
                    _m_wTempLivePlayerInfoWnd = addItemWnd();
                    if (null == _m_wTempLivePlayerInfoWnd)
                        continue;

                    _m_wTempLivePlayerInfoWnd.init(_m_dTempLivePlayerInfo, _dungeonRef);
                    _m_lLivePlayerInfoList.Add(_m_wTempLivePlayerInfoWnd);
                }
            }

            // Trims from the end while there are more windows than players. With 5 windows and 2
            // players, the windows at 4, 3 and 2 are removed from both the container and the list,
            // leaving 2.
            for (int i = _m_lLivePlayerInfoList.Count; i > _campInfo.CampPlayerInfo.Count; i--)
            {
                removeItemWnd(_m_lLivePlayerInfoList[i - 1]);
                _m_lLivePlayerInfoList.RemoveAt(i - 1);
            }
        }
    }

    /// <summary>
    /// 改变状态显示
    /// </summary>
    void _changeStateShow(EWCGCampBattleResults _state)
    {
        // Repeating the current state does nothing, so objects are toggled only on a change; the
        // first call compares against the field's default enum value.
        if (null == wnd || _state == _m_eState)
            return;

        // The old state's objects are disabled and ungrayed before the new state's are enabled and
        // grayed, so an object shared by both states ends in the new state's settings.
        WCGGGUIMonoCampResultShowInfo _oldCampInfo = wnd.getCampInfo(_m_eState);
        _hideStateInfo(_oldCampInfo);

        _m_eState = _state;
        WCGGGUIMonoCampResultShowInfo _curCampInfo = wnd.getCampInfo(_m_eState);
        _showStateInfo(_curCampInfo);
    }
    /// <summary>
    /// 显示状态信息
    /// </summary>
    protected void _showStateInfo(WCGGGUIMonoCampResultShowInfo _stateInfo)
    {
        if (null == _stateInfo)
            return;

        for (int i = 0; i < _stateInfo.enableGo.Count; i++)
            ALUGUICommon.setGameObjEnable(_stateInfo.enableGo[i]);

        for (int i = 0; i < _stateInfo.grayList.Count; i++)
            WCGGameCommonInfo.grayImage(_stateInfo.grayList[i]);
    }
    /// <summary>
    /// 隐藏状态信息
    /// </summary>
    protected void _hideStateInfo(WCGGGUIMonoCampResultShowInfo _stateInfo)
    {
        if (null == _stateInfo)
            return;

        for (int i = 0; i < _stateInfo.enableGo.Count; i++)
            ALUGUICommon.setGameObjDisable(_stateInfo.enableGo[i]);

        for (int i = 0; i < _stateInfo.grayList.Count; i++)
            WCGGameCommonInfo.disgrayImage(_stateInfo.grayList[i]);
    }

    /// <summary>
    /// 修改已关注显示状态
    /// </summary>
    public void chgAlreadyWatchShow(bool _isShow)
    {
        // Watched objects follow _isShow and not-watched objects get the opposite, so one group is
        // on and the other off; either list may be missing.
        if(null != wnd)
        {
            if (null != wnd.alreadyWatchShowsGoList)
            {
                for (int i = 0; i < wnd.alreadyWatchShowsGoList.Count; i++)
                    ALUGUICommon.setGameObjEnable(wnd.alreadyWatchShowsGoList[i], _isShow);
            }

            if (null != wnd.notWatchShowsGoList)
            {
                for (int i = 0; i < wnd.notWatchShowsGoList.Count; i++)
                    ALUGUICommon.setGameObjEnable(wnd.notWatchShowsGoList[i], !_isShow);
            }
        }
    }
}
