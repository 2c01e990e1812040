/*
 * A grid of face buttons that reuses its button windows across refreshes. refreshWidnow shows and
 * fills one button per face in the race's face_list, creates more buttons only when the list is
 * longer than before, and hides any surplus. Clicking a button asks the communication manager to
 * send that face, and if the send succeeds the top bar closes the communication window.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 表情选择块节点队列
 */

public class WCGGGUIWndFaceSelectGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonSelectButton, WCGGGUIMonoCommonSelectButtonGrid, WCGGGUIWndFaceISelectButton> {
    #region mono_member
    #endregion

    #region logic_member
    // 当前表情Grid引用的子窗口单元引用列表
    public List<WCGGGUIWndFaceISelectButton> _m_lItemGroupList = null;
    #endregion

    public WCGGGUIWndFaceSelectGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono) { }

    /// <summary>
    /// A new button window is wrapped around each item mono that the base container supplies.
    /// </summary>
    protected override WCGGGUIWndFaceISelectButton _createItemWnd(WCGGGUIMonoCommonSelectButton _itemMono) { return new WCGGGUIWndFaceISelectButton(_itemMono); }
    
    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onDiscard() { }
    /// <summary>
    /// The button list exists only after init. refreshWidnow relies on it being set.
    /// </summary>
    protected override void _onWndInitDone() {
        if(wnd == null)
            return;

        _m_lItemGroupList = new List<WCGGGUIWndFaceISelectButton>();
    }

    /// <summary>
    /// 配合工厂对整个窗口队列进行刷新
    /// 数量动态创建新节点，节点里的内容静态复制，节点数量超过复制用数量则脏隐藏
    /// </summary>
    public void refreshWidnow(WCGRaceRefObj _raceObj) {
        // A null race or face list leaves the buttons as they were.
        if(_raceObj == null || _raceObj.face_list == null) {
            return;
        }

        WCGGGUIWndFaceISelectButton _itemWndSelectID = null;
        WCGFaceInBattleRefObj _faceRef = null;
        
        int _i = 0;
        for(_i = 0; _i < _raceObj.face_list.Count; ++_i) {
            _faceRef = _raceObj.face_list[_i];
            // New buttons are made only past the end of the list. For example, with 4 buttons and
            // 6 faces, buttons 0 to 3 are reused and 2 are created. With 3 faces, 3 are reused and
            // the 4th is hidden.
            if(_i >= _m_lItemGroupList.Count) {
                _itemWndSelectID = addItemWnd();
                if(_itemWndSelectID == null) {
                    continue;
                }
                _m_lItemGroupList.Add(_itemWndSelectID);
                // Subscription happens only when a button is created, so reused buttons are never
                // subscribed twice.
                _itemWndSelectID.onClickSelectButton += _onClickSelectButton;
            } else {
                _itemWndSelectID = _m_lItemGroupList[_i];
            }
            _itemWndSelectID.showWnd();
            _itemWndSelectID.setItem(_faceRef);
        }

        // 将不用的UI实例隐藏
        for(_i = _raceObj.face_list.Count; _i < _m_lItemGroupList.Count; _i++) {
            // Surplus buttons are only hidden and kept for later refreshes.
            _m_lItemGroupList[_i].hideWnd();
        }
    }

    // 点击表情回调
    private void _onClickSelectButton(WCGFaceInBattleRefObj _faceRef) {
        if(_faceRef == null) {
            return;
        }

        // The window closes only when the manager reports the send succeeded. On failure it stays
        // open.
        if(WCGSingleton<WCGBattleCommunicationMgr>.instance.doSendRaceFace(_faceRef.face_id)) {
            // 直接看Top工具条窗口类
            WCGGGUIWndBattleTopBar.instance.autoCloseCommunicationWindow();
        }
    }
}
