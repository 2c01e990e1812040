/*
 * Singleton window that lists every rank with a daily reward. RefreshWnd opens the window through
 * the base showWnd, and its callback collects rank ids from the grades table and hands them to a
 * grid sub-window, which builds one row per id. The grid is created when the prefab finishes
 * initialising, reset with the window and discarded with it. The close button and enableScrollRect
 * act through this window, reaching either the UI queue or the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 段位显示窗口
/// </summary>
public class WCGGGUIWndGradeReward : _AWCGGGUIBasicWnd<WCGGGUIMonoGradeReward>
{
    /// <summary>
    /// The static initializer creates the instance eagerly; the getter rebuilds it only if the
    /// field has been cleared.
    /// </summary>
    private static WCGGGUIWndGradeReward _g_instance = new WCGGGUIWndGradeReward();

	WCGGGUIWndGradeRewardItemGrid _m_wItemGrid; //段位奖励列表窗口

    /// <summary>
    /// The constructor is protected, so instances come from the singleton, and the window sits on
    /// the NORMAL layer.
    /// </summary>
    protected WCGGGUIWndGradeReward():base(EALUIWndLayer.NORMAL)
    {

    }

    public static WCGGGUIWndGradeReward instance
    {
        get
        {
            if(_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGradeReward();
            }
            return _g_instance;
        }
    }

    #region 基础窗口实现

    /// <summary>
    /// 窗口预设资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoGradeReward.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoGradeReward.objName;
        }
    }

    /// <summary>
    /// 实现基础窗口：预设对象资源管理
    /// </summary>
    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            // Prefab loading goes through the game's shared resource core.
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    protected override void _onShowWnd()
    {
        
    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    protected override void _onHideWnd()
    {
        
    }

    /// <summary>
    /// 打开窗口观察者对象
    /// </summary>
    protected override void _onReset()
    {
        if(_m_wItemGrid != null)
        {
            _m_wItemGrid.resetWnd();
        }
    }

    /// <summary>
    /// 丢弃
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.discard();
        }
        _m_wItemGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        if (wnd.monoGrid != null)
        {
            // The grid exists only if the prefab wires monoGrid, and every later use checks it for
            // null.
            _m_wItemGrid = new WCGGGUIWndGradeRewardItemGrid(wnd.monoGrid);
        }

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }    

    #endregion

    #region 公开接口

    public void RefreshWnd()
    {
        // The refresh is passed as the showWnd callback, so the list is rebuilt each time the
        // window is opened this way.
        base.showWnd(()=> {
            _refreshWindow();
        });
    }

    #endregion

    /// <summary>
    /// This window supplies no default replacement texture and no texture cache.
    /// </summary>
    protected override UnityEngine.Texture _defaultReplaceTexture
    {
        get
        {
            return null;
        }
    }

    protected override GarvaFen._AALUITextureCacheMgr _textureCacheMgr
    {
        get
        {
            return null;
        }
    }
    
    /// <summary>
    /// 刷新窗口
    /// </summary>
    void _refreshWindow()
    {
        if (_m_wItemGrid != null)
        {
            // 统计所有有每日奖励的段位
            List<long> gradIds = new List<long>();
            // The table is walked from the end, so ids reach the grid in reverse table order.
            // Entries whose daily_reward_id is 0 are skipped.
            for(int i = WCGSingleton<WCGRefCoreMgr>.instance.gradesRefList.Count - 1; i >= 0; i--)
            {
                if(WCGSingleton<WCGRefCoreMgr>.instance.gradesRefList[i].daily_reward_id == 0)
                {
                    continue;
                }
                gradIds.Add(WCGSingleton<WCGRefCoreMgr>.instance.gradesRefList[i]._refId);
            }

            _m_wItemGrid.setItemList(gradIds);
        }
    }

    #region 成员方法

    #region 响应事件

    /// <summary>
    /// 响应点击事件：点击关闭窗口按钮
    /// </summary>
    /// <param name="_go">点击的按钮</param>
    void _onClickCloseBtn(GameObject _go)
    {
        // Closing goes through the UI queue's Esc rollback rather than hiding this window
        // directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    #endregion

    /// <summary>
    /// 页面滚动控制
    /// </summary>
    /// <param name="_isEnbale"></param>
    public void enableScrollRect(bool _isEnbale)
    {
        // Does nothing until both the prefab and the grid exist.
        if(wnd == null || _m_wItemGrid == null)
        {
            return;
        }
        _m_wItemGrid.enableScrollRect(_isEnbale);
    }

    #endregion
}
