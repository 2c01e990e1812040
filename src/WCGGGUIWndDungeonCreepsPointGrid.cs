/*
 * Keeps a pool of creeps point buttons in step with a list of WCGDungeonCreeps and forwards a
 * button click to a delegate set through showWnd. refreshWidnow reuses pooled item windows by
 * index and creates new ones through addItemWnd only when the list is longer than the pool. Spare
 * items are handed null. _onWndInitDone must run before refreshWidnow because it creates the pool
 * list.
 */
using UnityEngine;
using GarvaFen;
using System;
using System.Collections.Generic;

public class WCGGGUIWndDungeonCreepsPointGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonClickButton, WCGGGUIMonoCommonClickButtonGrid, WCGGGUIWndDungeonCreepsPoint>
{
    // 对象成员变量
    public List<WCGGGUIWndDungeonCreepsPoint> _m_lItemGroupList = null;
    /// <summary>
    /// This is set by showWnd and cleared on discard. While it is null, clicks are dropped.
    /// </summary>
    public Action<WCGDungeonCreeps> clickDungeonCreepsIconDelegate = null;

    // ==================================
    // 构造 && 析构 操作
    // ==================================
    public WCGGGUIWndDungeonCreepsPointGrid(WCGGGUIMonoCommonClickButtonGrid _containerMono) : base(_containerMono) {
        clickDungeonCreepsIconDelegate = null;
    }

    // ==================================
    // 继承 && 重载 操作
    // ==================================
    protected override WCGGGUIWndDungeonCreepsPoint _createItemWnd(WCGGGUIMonoCommonClickButton _itemMono) {
        return new WCGGGUIWndDungeonCreepsPoint(_itemMono);
    }

    protected override void _onShowWnd() {
    }

    protected override void _onHideWnd() {
    }

    protected override void _onReset() {
    }

    protected override void _onDiscard() {
        clickDungeonCreepsIconDelegate = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }
        _m_lItemGroupList = new List<WCGGGUIWndDungeonCreepsPoint>();  
    }

    // ==================================
    // 对外操作
    // ==================================
    public void showWnd(Action<WCGDungeonCreeps> _clickDungeonCreepsIconDelegate) {
        clickDungeonCreepsIconDelegate = _clickDungeonCreepsIconDelegate;
        base.showWnd();
    }

    // ==================================
    // 对外操作
    // ==================================
    public void refreshWidnow(List<WCGDungeonCreeps> _creeps_point_list) {
        if (null == _creeps_point_list) {
            return;
        }
        WCGGGUIWndDungeonCreepsPoint _wndChild = null;
        WCGDungeonCreeps _creepsPoint = null;
        int Loop = 0;
        for (Loop = 0; Loop < _creeps_point_list.Count; ++Loop)
        {
            _creepsPoint = _creeps_point_list[Loop];
            // Example: with a pool of 3 and a list of 5, indexes 0 to 2 reuse items, and indexes 3
            // and 4 create and subscribe new ones. A later list of 2 then passes null to item 2 in
            // the second loop.
            if (Loop >= _m_lItemGroupList.Count)
            {
                _wndChild = addItemWnd();
                if (null == _wndChild)
                {
                    // A failed creation skips that creeps point, and nothing is added to the pool
                    // for it.
                    continue;
                }
                _m_lItemGroupList.Add(_wndChild);

                // The handler is subscribed only when an item is created, so each pooled item
                // keeps a single handler across refreshes.
                _wndChild.onClickSelectButton += _onClickSelectButton;
            }
            else
            {
                _wndChild = _m_lItemGroupList[Loop];
            }

            _wndChild.showWnd();
            _wndChild.setCreepsPoint(_creepsPoint);
        }
        for (Loop = _creeps_point_list.Count; Loop < _m_lItemGroupList.Count; ++Loop)
        {
            _m_lItemGroupList[Loop].setCreepsPoint(null);
        }
    }

    // ==================================
    // 其他 操作
    // ==================================
    private void _onClickSelectButton(WCGDungeonCreeps _creepsPoint) {
        // Null points are dropped here, so the delegate only ever receives a real creeps point.
        if (null == _creepsPoint) {
            return;
        }
        if (null != clickDungeonCreepsIconDelegate) {
            clickDungeonCreepsIconDelegate(_creepsPoint);
        }
    }
}
