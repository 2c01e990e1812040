/*
 * Keeps a pool of team skill icon buttons in step with a list of WCGTeamSkillRefObj and forwards
 * icon clicks to a delegate set in showWnd. refreshWidnow reuses items by index, creates new ones
 * through addItemWnd when the list outgrows the pool, and passes null to the spare items. A null
 * list hides every item instead. The pool list is created in _onWndInitDone, which must run before
 * any refresh.
 */
using UnityEngine;
using GarvaFen;
using System;
using System.Collections.Generic;

public class WCGGGUIWndDungeonTeamSkillGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonClickButton, WCGGGUIMonoCommonClickButtonGrid, WCGGGUIDungeonTeamSkillIcon>
{
    // 对象成员变量
    public List<WCGGGUIDungeonTeamSkillIcon> _m_lItemGroupList = null;
    /// <summary>
    /// This is set by showWnd and cleared on discard. While it is null, icon clicks go nowhere.
    /// </summary>
    public Action<WCGTeamSkillRefObj> clickSkillIconBtnDelegate = null;

    // ==================================
    // 构造 && 析构 操作
    // ==================================
    public WCGGGUIWndDungeonTeamSkillGrid(WCGGGUIMonoCommonClickButtonGrid _containerMono) : base(_containerMono) {
        clickSkillIconBtnDelegate = null;
    }

    // ==================================
    // 继承 && 重载 操作
    // ==================================
    protected override WCGGGUIDungeonTeamSkillIcon _createItemWnd(WCGGGUIMonoCommonClickButton _itemMono) {
        return new WCGGGUIDungeonTeamSkillIcon(_itemMono);
    }

    protected override void _onShowWnd() {
    }

    protected override void _onHideWnd() {
    }

    protected override void _onReset() {
    }

    protected override void _onDiscard() {
        clickSkillIconBtnDelegate = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }
        _m_lItemGroupList = new List<WCGGGUIDungeonTeamSkillIcon>();  
    }

    /// <summary>
    /// Hides the pooled items without changing what they hold, so a later refresh can show them
    /// again.
    /// </summary>
    private void _hideAllItem() {
        WCGGGUIDungeonTeamSkillIcon _wndChild = null;
        for (int Loop = 0; Loop < _m_lItemGroupList.Count; ++Loop) {
            _wndChild = _m_lItemGroupList[Loop];
            if (null == _wndChild) {
                continue;
            }
            _wndChild.hideWnd();
        }    
    }

    // ==================================
    // 对外操作
    // ==================================
    public void showWnd(Action<WCGTeamSkillRefObj> _clickIconBtnDelegate) {
        clickSkillIconBtnDelegate = _clickIconBtnDelegate;
        base.showWnd();
    }

    // ==================================
    // 对外操作
    // ==================================
    public void refreshWidnow(List<WCGTeamSkillRefObj> _teamskillList) {
        if (null == _teamskillList) {
            // A tab class that is absent from teamSkillMap arrives here as null. All icons are
            // then hidden instead of each one being given null.
            _hideAllItem();
            return;
        }
        WCGGGUIDungeonTeamSkillIcon _wndChild = null;
        WCGTeamSkillRefObj _teamSkillRef = null;        
        int Loop = 0;
        for (Loop = 0; Loop < _teamskillList.Count; ++Loop)
        {
            _teamSkillRef = _teamskillList[Loop];
            // Example: with a pool of 4 and a list of 2, items 0 and 1 show the two skills, and
            // items 2 and 3 are given null. A later list of 6 reuses all 4 items and creates 2
            // more.
            if (Loop >= _m_lItemGroupList.Count)
            {
                _wndChild = addItemWnd();
                if (null == _wndChild)
                {
                    continue;
                }
                _m_lItemGroupList.Add(_wndChild);

                // The handler is subscribed only at creation, so each pooled item forwards a click
                // once.
                _wndChild.onClickSelectButton += _onClickIconButton;
            }
            else
            {
                _wndChild = _m_lItemGroupList[Loop];
            }

            _wndChild.showWnd();
            _wndChild.setDungeonTeamSkillIcon(_teamSkillRef);
        }
        for (Loop = _teamskillList.Count; Loop < _m_lItemGroupList.Count; ++Loop)
        {
            _m_lItemGroupList[Loop].setDungeonTeamSkillIcon(null);
        }
    }

    // ==================================
    // 其他 操作
    // ==================================
    private void _onClickIconButton(WCGTeamSkillRefObj _teamSkillRef) {
        // Unlike the creeps grid, this forwards a null skill unchanged. The outer window's handler
        // returns early on null.
        if (null != clickSkillIconBtnDelegate) {
             clickSkillIconBtnDelegate(_teamSkillRef);
        }
    }
}
