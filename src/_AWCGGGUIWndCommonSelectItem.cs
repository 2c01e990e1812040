/*
 * Abstract picker on a scrolling grid that snaps to one item after a drag. When a drag ends, a
 * monitor task samples the scroll position each frame until it moves less than a threshold. Then
 * _onStopMovement rounds the position to an item, reports it through _onSelectItem and starts a
 * task that eases the scroll onto that item. m_iDragSerialize is bumped on drag end, stop, reset
 * and discard, and each task quits once the value differs from the one it captured.
 */
using UnityEngine;
using System;

public abstract class _AWCGGGUIWndCommonSelectItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonSelectItem>
{
    /// <summary>
    /// Per-frame watcher started after a drag ends. It keeps the previous frame's normalized scroll
    /// position and requeues itself until the per-frame change falls below m_fMinSpeed.
    /// </summary>
    public class WCGGGUIWndCommonSelectItemMonitorScroll : GarvaFen._IALBaseMonoTask
    {
        _AWCGGGUIWndCommonSelectItem m_siSelectItem = null;
        int m_iDragSerialize = 0;
        float m_fDragRateX = 0;
        float m_fDragRateY = 0;
        float m_fMinSpeed = 0;
        public WCGGGUIWndCommonSelectItemMonitorScroll(_AWCGGGUIWndCommonSelectItem _selectItem)
        {
            m_siSelectItem = _selectItem;
            m_iDragSerialize = m_siSelectItem.dragSerialize;
            m_fDragRateX = m_siSelectItem.wnd.selectItemGrid.specialScrollRect.horizontalNormalizedPosition;
            m_fDragRateY = m_siSelectItem.wnd.selectItemGrid.specialScrollRect.verticalNormalizedPosition;
            // The threshold shrinks as items are added: with 10 items, a frame must move less than
            // 0.01 of the scroll range to count as stopped.
            m_fMinSpeed = 0.1f / m_siSelectItem.selectItemGrid.totalCount;
        }
        public void deal()
        {
            if (m_iDragSerialize != m_siSelectItem.dragSerialize) return;
            if (null == m_siSelectItem.wnd) return;
            if (m_siSelectItem.wnd.selectItemGrid.layoutStyle == GarvaFen.ALGUIListLayoutStyle.HORIZONTAL)
            {
                if (Math.Abs(m_fDragRateX - m_siSelectItem.wnd.selectItemGrid.specialScrollRect.horizontalNormalizedPosition) < m_fMinSpeed)
                {
                    // The last frame's change divided by frame time is passed as the release
                    // speed, in normalized units per second.
                    m_siSelectItem._onStopMovement((m_fDragRateX - m_siSelectItem.wnd.selectItemGrid.specialScrollRect.horizontalNormalizedPosition) / Time.deltaTime);
                    return;
                }
            }
            else
            {
                if (Math.Abs(m_fDragRateY - m_siSelectItem.wnd.selectItemGrid.specialScrollRect.verticalNormalizedPosition) < m_fMinSpeed)
                {
                    m_siSelectItem._onStopMovement((m_fDragRateY - m_siSelectItem.wnd.selectItemGrid.specialScrollRect.verticalNormalizedPosition) / Time.deltaTime);
                    return;
                }
            }
            // Still moving: keeps this frame's position and checks again next frame.
            m_fDragRateX = m_siSelectItem.wnd.selectItemGrid.specialScrollRect.horizontalNormalizedPosition;
            m_fDragRateY = m_siSelectItem.wnd.selectItemGrid.specialScrollRect.verticalNormalizedPosition;
            GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }

    /// <summary>
    /// Eases the scroll from its current position to a target rate with a fade controller on the
    /// grid's layout axis. It sets the grid each frame until the controller is done or the drag
    /// serial changes.
    /// </summary>
    public class WCGGGUIWndCommonSelectItemMoveToSelect : GarvaFen._IALBaseMonoTask
    {
        _AWCGGGUIWndCommonSelectItem m_siSelectItem = null;
        int m_iDragSerialize = 0;
        float m_fTargetX = 0f;
        float m_fTargetY = 0f;
        ALFloatFadeController m_fcXController = null;
        ALFloatFadeController m_fcYController = null;
        public WCGGGUIWndCommonSelectItemMoveToSelect(_AWCGGGUIWndCommonSelectItem _selectItem, float _srcSpeed, float _x, float _y)
        {
            m_siSelectItem = _selectItem;
            m_iDragSerialize = m_siSelectItem.dragSerialize;
            m_fTargetX = _x;
            m_fTargetY = _y;
            m_fcXController = null;
            m_fcYController = null;
            if (m_siSelectItem.wnd.selectItemGrid.layoutStyle == GarvaFen.ALGUIListLayoutStyle.HORIZONTAL)
            {
                // Starts from 1 minus the normalized position, the same inverted rate
                // _onStopMovement uses to find the item.
                m_fcXController = new ALFloatFadeController(1f - m_siSelectItem.wnd.selectItemGrid.specialScrollRect.horizontalNormalizedPosition, m_fTargetX, _srcSpeed, 0.5f, 0.2f);
            }
            else
            {
                m_fcYController = new ALFloatFadeController(1f - m_siSelectItem.wnd.selectItemGrid.specialScrollRect.verticalNormalizedPosition, m_fTargetY, _srcSpeed, 0.5f, 0.2f);
            }
        }
        public void deal()
        {
            if (m_iDragSerialize != m_siSelectItem.dragSerialize) return;
            if (null == m_siSelectItem.wnd) return;
            // Only one controller exists, chosen in the constructor; returning when it is done
            // stops the requeuing.
            if (m_fcXController != null)
            {
                m_siSelectItem.selectItemGrid.moveToHorizontalRate(m_fcXController.curValue);
                if (m_fcXController.isDone) return;
            }
            if (m_fcYController != null)
            {
                m_siSelectItem.selectItemGrid.moveToVerticalRate(m_fcYController.curValue);
                if (m_fcYController.isDone) return;
            }
            GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }

    /// <summary>
    /// Generation counter that tasks capture at creation; a changed value makes them stop.
    /// </summary>
    int m_iDragSerialize = 0;

    WCGGGUIWndCommonSelectItemGrid m_gridWnd = null;

    public _AWCGGGUIWndCommonSelectItem(WCGGGUIMonoCommonSelectItem _wnd) : base(_wnd)
    {
        m_iDragSerialize = 0;
    }
    public int dragSerialize
    {
        get
        {
            return m_iDragSerialize;
        }
    }
    public WCGGGUIWndCommonSelectItemGrid selectItemGrid
    {
        get
        {
            return m_gridWnd;
        }
    }
    protected override void _onShowWnd()
    {
        if (m_gridWnd != null)
        {
            m_gridWnd.showWnd();
        }
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        // Bumping the counter cancels any pending monitor or move task.
        m_iDragSerialize++;
        if (m_gridWnd != null) m_gridWnd.resetWnd();
    }
    protected override void _onDiscard()
    {
        m_iDragSerialize++;
        if (m_gridWnd != null)
        {
            m_gridWnd.discard();
        }
        m_gridWnd = null;
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.selectItemGrid)
        {
            m_gridWnd = new WCGGGUIWndCommonSelectItemGrid(this, wnd.selectItemGrid);
            if (null != wnd.selectItemGrid.specialScrollRect)
            {
                wnd.selectItemGrid.specialScrollRect.onEndDragDelegate += _onScrollEndDrag;
            }
        }
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickCloseBtn);
    }
    void _onClickCloseBtn(GameObject _go)
    {
        hideWnd();
    }
    /// <summary>
    /// Adds elseSelectItemCount twice, once for each end of the grid; 5 items with a count of 2
    /// give 9 grid slots.
    /// </summary>
    public void setSelectItems(int _count)
    {
        if (m_gridWnd != null) m_gridWnd.setItemCount(_count + wnd.elseSelectItemCount + wnd.elseSelectItemCount);
    }
    /// <summary>
    /// Jumps without animation. The item index is shifted by elseSelectItemCount, and the item's
    /// position over the full width or height gives the rate.
    /// </summary>
    public void directSetSelectItem(int _itemIdx)
    {
        if (null == m_gridWnd) return;
        Vector2 pos = m_gridWnd.getItemPos(_itemIdx + wnd.elseSelectItemCount);
        if (m_gridWnd.wnd.layoutStyle == GarvaFen.ALGUIListLayoutStyle.HORIZONTAL)
        {
            m_gridWnd.moveToHorizontalRate(pos.x / m_gridWnd.allWidth);
        }
        else
        {
            m_gridWnd.moveToVerticalRate(pos.y / m_gridWnd.allHeight);
        }
    }
    protected void _onScrollEndDrag()
    {
        // A new drag end cancels any earlier monitor or move task before a fresh monitor starts.
        m_iDragSerialize++;
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(new WCGGGUIWndCommonSelectItemMonitorScroll(this));
    }
    protected void _onStopMovement(float _normalizeSpeed)
    {
        // The scrolled distance is (1 - normalized position) times the scroll bar length, divided
        // by item size plus spacing and truncated. With position 0.6, length 500, width 80 and
        // spacing 20, this gives 200/100 = index 2 with no remainder. A remainder over half an
        // item rounds up, but never past totalCount - elseSelectItemCount - 1.
        int idx = 0;
        if (m_gridWnd.wnd.layoutStyle == GarvaFen.ALGUIListLayoutStyle.HORIZONTAL)
        {
            idx = (int)((1f - m_gridWnd.wnd.specialScrollRect.horizontalNormalizedPosition) * m_gridWnd.scrollBarWidth / (m_gridWnd.wnd.itemTemplate.width + m_gridWnd.wnd.spaceSize.x));
            float delta = (1f - m_gridWnd.wnd.specialScrollRect.horizontalNormalizedPosition) * m_gridWnd.scrollBarWidth - idx * (m_gridWnd.wnd.itemTemplate.width + m_gridWnd.wnd.spaceSize.x);
            if (delta > m_gridWnd.wnd.itemTemplate.width * 0.5f && idx < m_gridWnd.totalCount - wnd.elseSelectItemCount - 1)
            {
                idx++;
            }
        }
        else
        {
            idx = (int)((1f - m_gridWnd.wnd.specialScrollRect.verticalNormalizedPosition) * m_gridWnd.scrollBarHeight / (m_gridWnd.wnd.itemTemplate.height + m_gridWnd.wnd.spaceSize.y));
            float delta = (1f - m_gridWnd.wnd.specialScrollRect.verticalNormalizedPosition) * m_gridWnd.scrollBarHeight - idx * (m_gridWnd.wnd.itemTemplate.height + m_gridWnd.wnd.spaceSize.y);
            if (delta > m_gridWnd.wnd.itemTemplate.height * 0.5f && idx < m_gridWnd.totalCount - wnd.elseSelectItemCount - 1)
            {
                idx++;
            }
        }
        // Reports the index first, then bumps the counter so the move task created below holds the
        // only valid value.
        _onSelectItem(idx);
        m_iDragSerialize++;
        Vector2 pos = m_gridWnd.getItemPos(idx);
        if (m_gridWnd.wnd.layoutStyle == GarvaFen.ALGUIListLayoutStyle.HORIZONTAL)
        {
            // The target rate is the item position over the scroll bar length; the vertical branch
            // negates y.
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(new WCGGGUIWndCommonSelectItemMoveToSelect(this, _normalizeSpeed, pos.x / m_gridWnd.scrollBarWidth, 0f));
        }
        else
        {
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(new WCGGGUIWndCommonSelectItemMoveToSelect(this, _normalizeSpeed, 0f, -pos.y / m_gridWnd.scrollBarHeight));
        }
    }

    /// <summary>
    /// Subclasses supply item labels and react when the grid settles on an item.
    /// </summary>
    public abstract string getItemName(int _index);
    protected abstract void _onSelectItem(int _index);
}
