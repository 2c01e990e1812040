/*
 * Turns a list of rank ids into reward rows, reusing row windows it already created and adding new
 * ones as the list grows. After filling the rows, it hides any left over from a longer earlier
 * list. If the player's current rank is among the ids, it then schedules a scroll for the next
 * frame to bring that row into view. The id list it shows is the caller's own list, held by
 * reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 段位显示窗口item容器
/// </summary>
public class WCGGGUIWndGradeRewardItemGrid : _ATALUGUISubWndBasicContainer<WCGGGUIMonoGradeRewardItem, WCGGGUIMonoGradeRewardItemGrid, WCGGGUIWndGradeRewardItem>
{
    /// <summary>
    /// Assigned by reference in setItemList, so the Clear in reset and discard also empties the
    /// list the caller passed in.
    /// </summary>
    List<long> _m_lGradeIdList;        //段位Id链表
    /// <summary>
    /// Rows created so far, in display order. Index i shows id i, and the list only grows.
    /// </summary>
    List<WCGGGUIWndGradeRewardItem> _m_lItemList;    // 窗口列表

    public WCGGGUIWndGradeRewardItemGrid(WCGGGUIMonoGradeRewardItemGrid _containerMono) : base(_containerMono)
    {
    }

    /// <summary>
    /// Builds the row wrapper for a new item prefab.
    /// </summary>
    protected override WCGGGUIWndGradeRewardItem _createItemWnd(WCGGGUIMonoGradeRewardItem _itemMono)
    {
        return new WCGGGUIWndGradeRewardItem(_itemMono);
    }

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

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if(_m_lGradeIdList!= null)
        {
            _m_lGradeIdList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_lGradeIdList != null)
        {
            _m_lGradeIdList.Clear();
        }
        _m_lGradeIdList = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        _m_lGradeIdList = new List<long>();
        _m_lItemList = new List<WCGGGUIWndGradeRewardItem>();
    }

    #region 外部接口

    /// <summary>
    /// 设置当前段位id链表
    /// </summary>
    /// <param name="_gradeIdList"></param>
    public void setItemList(List<long> _gradeIdList)
    {
        // A null list keeps the previous ids and rows.
        if(_gradeIdList == null)
        {
            return;
        }

        _m_lGradeIdList = _gradeIdList;

        _refreshAllItem();
    }

	#endregion

    #region 成员方法

    /// <summary>
    /// 刷新所有的item状态
    /// </summary>
    protected void _refreshAllItem()
    {
		//根据段位Id创建窗口并设置是否为当前段位的状态
        int hadSetItemCout = 0;     // 已经完成数据赋值的窗口数量
        int myGradeIdx = -1;
        // The player's current rank id. It is compared with each listed id to set the marker and
        // to find the scroll target.
        long myGradeId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.GRADES];
        for (int i = 0; i < _m_lGradeIdList.Count; i++)
        {
            long gradeId = _m_lGradeIdList[i];

            WCGGGUIWndGradeRewardItem itemWnd = null;
            if (i >= _m_lItemList.Count)
            {
                // A new row is requested only after the existing rows run out. A null row is
                // skipped and not counted.
                itemWnd = addItemWnd();
                if (itemWnd == null)
                {
                    continue;
                }
                _m_lItemList.Add(itemWnd);
            }
            else
            {
                itemWnd = _m_lItemList[i];
            }

            // 设置item信息
            itemWnd.showWnd();
            itemWnd.setGrade(gradeId, gradeId == myGradeId);
            if(gradeId == myGradeId)
            {
                myGradeIdx = i;
            }

            hadSetItemCout++;
        }

        // Rows beyond hadSetItemCout stay alive but hidden, ready for reuse.
        for (int i = hadSetItemCout; i < _m_lItemList.Count; i++)
        {
            _m_lItemList[i].hideWnd();
        }
        
        // 滚动到指定节点
        if (myGradeIdx == -1 || hadSetItemCout == 0)
        {
            // Nothing is scrolled when the player's rank is not in the list or no row was filled.
            return;
        }

        float wndHight = ((UnityEngine.RectTransform)wnd.transform).rect.height;
        float itemHight = ((UnityEngine.RectTransform)_m_lItemList[0].wnd.transform).rect.height;
        // Worked example with a 600-high view, 100-high rows, 10 rows and the player at index 2.
        // The value starts at 200, adding (2 - 5) * 600 / 10 = -180 gives 20, and adding 50 gives
        // 70. So rate = 70 / 100 / 10 = 0.07.
        float curYTop = itemHight * myGradeIdx;
        curYTop += (myGradeIdx - hadSetItemCout * 0.5f) * wndHight / hadSetItemCout;
        curYTop += itemHight / 2; //叠加节点高度的一半，即使计算出的值为0，也可使窗口显示出第一个节点
        float rate = curYTop / itemHight / _m_lItemList.Count;

        // 直接去除的比例有出入，下一帧执行
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() =>
        {
            // rate is captured by the closure and applied when the next-frame task runs.
            moveToVerticalRate(rate);
        }));
    }

    /// <summary>
    /// 页面滚动控制
    /// </summary>
    /// <param name="_isEnbale"></param>
    public void enableScrollRect(bool _isEnbale)
    {
        if (wnd == null || null == wnd.scrollRect)
        {
            return;
        }
        // Toggling the ScrollRect component turns scrolling of the list on or off without hiding
        // it.
        wnd.scrollRect.enabled = _isEnbale;
    }

    #endregion
}
