/*
 * A singleton in-battle window that shows faces sent by team groups in both camps, with one item
 * per group. _onWndInitDone scans the battle manager's camp objects and keeps the self camp and
 * one other camp. It pairs each self-camp mono slot with the group at the same index in that
 * camp's group_list, and each enemy slot with the other camp's groups. All items start hidden.
 * addNewFace finds the item for a group id, restarts its show and places a new copy of the face
 * prefab in it. Items release their face object whenever they are hidden, reset or discarded, so
 * at most one face is held per item.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 战斗中表情窗口类
 */
public class WCGGGUIWndBattleFace : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleFace> {
    #region mono_member
    #endregion

    #region logic_member
    /// <summary>
    /// Replaced with a fresh list in _onWndInitDone, and set to null by discard.
    /// </summary>
    private List<WCGGGUIWndBattleFaceItem> _m_lFaceWndList = new List<WCGGGUIWndBattleFaceItem>();
    #endregion
    #region instance
    private static WCGGGUIWndBattleFace _g_instance = new WCGGGUIWndBattleFace();
    protected WCGGGUIWndBattleFace() : base(GarvaFen.EALUIWndLayer.NORMAL) {}

    public static WCGGGUIWndBattleFace instance {
        get {
            if(_g_instance == null) {
                _g_instance = new WCGGGUIWndBattleFace();
            }
            return _g_instance;
        }
    }
    #endregion
    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleFace.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleFace.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    /// <summary>
    /// The items are reset and then the list is emptied, so _getGroupFaceWnd finds nothing until
    /// init runs again.
    /// </summary>
    protected override void _onReset() {
        if(_m_lFaceWndList != null) {
            WCGGGUIWndBattleFaceItem _item = null;
            for(int _i = 0; _i < _m_lFaceWndList.Count; ++_i) {
                _item = _m_lFaceWndList[_i];
                if(_item == null) {
                    continue;
                }
                _item.resetWnd();
            }
            _m_lFaceWndList.Clear();
        }
    }
    protected override void _onDiscard() {
        if(_m_lFaceWndList != null) {
            WCGGGUIWndBattleFaceItem _item = null;
            for(int _i = 0; _i < _m_lFaceWndList.Count; ++_i) {
                _item = _m_lFaceWndList[_i];
                if(_item == null) {
                    continue;
                }
                _item.discard();
            }
            _m_lFaceWndList.Clear();
            _m_lFaceWndList = null;
        }
    }
    protected override void _onWndInitDone() {
        if(wnd == null)
            return;

        // 初始化表情亲信节点 - begin
        _m_lFaceWndList = new List<WCGGGUIWndBattleFaceItem>();
        // This value is not used in the code shown.
        WCGBattleTeam _selfCamp = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        WCGCampObj _SelfCampObj = null;
        WCGCampObj _myCampObj = null;
        // When several camp objects pass the same check, the one scanned last is kept in
        // _SelfCampObj or _myCampObj.
        for(int _i = 0; _i < _AWCGGStageBattle.instance.BattleMgr.CamObjCount; ++_i) {
            WCGCampObj _campObj = _AWCGGStageBattle.instance.BattleMgr.getCamObj(_i);
            // Camps without group_list are skipped because group_list.Count and its elements are
            // read below.
            if(_campObj == null || _campObj.group_list == null) {
                continue;
            }
            // The camp for which checkSelfCam is true goes to _SelfCampObj, and any other camp
            // goes to _myCampObj.
            if(_AWCGGStageBattle.instance.BattleMgr.checkSelfCam(_campObj.camp_id)) {
                _SelfCampObj = _campObj;
            } else {
                _myCampObj = _campObj;
            }
        }

        // Both camps are required. Without them the list stays empty and addNewFace logs an error
        // for any group id.
        if(_SelfCampObj == null || _myCampObj == null) {
            return;
        }

        // 初始化表情窗
        WCGGGUIMonoBattleFaceItem _faceMono = null;
        // Slot index and group index are shared, so a null mono at slot i still uses up group i.
        WCGGGUIWndBattleFaceItem _faceWnd = null;
        if(wnd.monoSelfCampFaceList != null) {
            for(int _i = 0; _i < wnd.monoSelfCampFaceList.Count; ++_i) {
                _faceMono = wnd.monoSelfCampFaceList[_i];
                if(_faceMono == null) {
                    continue;
                }

                // For example, with 5 mono slots and 3 groups, slots 0 to 2 are built and the loop
                // stops at slot 3.
                if(_i >= _SelfCampObj.group_list.Count) {
                    // 超处战力队伍界限就不初始化了
                    break;
                }

                _faceWnd = new WCGGGUIWndBattleFaceItem(_faceMono);
                // The item takes the group id at the same index, and addNewFace later matches on
                // that id.
                _faceWnd.setFaceGroup(_SelfCampObj.group_list[_i]);
                _faceWnd.hideWnd();
                _m_lFaceWndList.Add(_faceWnd);
            }
        }

        if(wnd.monoEnemyCampFaceList != null) {
            for(int _i = 0; _i < wnd.monoEnemyCampFaceList.Count; ++_i) {
                _faceMono = wnd.monoEnemyCampFaceList[_i];
                if(_faceMono == null) {
                    continue;
                }

                // Same limit as the self camp, but counted against the other camp's group_list.
                if(_i >= _myCampObj.group_list.Count) {
                    // 超处战力队伍界限就不初始化了
                    break;
                }

                _faceWnd = new WCGGGUIWndBattleFaceItem(_faceMono);
                _faceWnd.setFaceGroup(_myCampObj.group_list[_i]);
                _faceWnd.hideWnd();
                _m_lFaceWndList.Add(_faceWnd);
            }
        }
        // 初始化表情亲信节点 - end
    }

    /// <summary>
    /// A linear search that returns the first item with the given group id, or null.
    /// </summary>
    private WCGGGUIWndBattleFaceItem _getGroupFaceWnd(int _groupId) {
        WCGGGUIWndBattleFaceItem _item = null;
        for(int _i = 0; _i < _m_lFaceWndList.Count; ++_i) {
            _item = _m_lFaceWndList[_i];
            if(_item == null) {
                continue;
            }
            if(_item.groupId == _groupId) {
                return _item;
            }
        }

        return null;
    }

    /// <summary>
    /// If the group has no item, an error is logged and the prefab is not instantiated.
    /// </summary>
    public void addNewFace(int _groupId, long _faceId, WCGGBattleAddFaceLoadInfo _faceLoadInfo) {
        WCGGGUIWndBattleFaceItem _itemWnd = _getGroupFaceWnd(_groupId);
        if(_itemWnd == null) {
            Debug.LogError("找不到groupId: " + _groupId + "对应的子窗口！");
            return;
        }

        // 内容刷新重播动画

        if(_itemWnd.isShow) {
            // Hiding an item that is already visible releases its old face through _onHideWnd. The
            // following showWnd then replays the appear animation, so a new face replaces the old
            // one and starts its animation again.
            _itemWnd.hideWnd();
        }

        _itemWnd.showWnd();
        // 创建新的表情对象
        GameObject _faceObj = GameObject.Instantiate(_faceLoadInfo.goFace);
        _itemWnd.setFaceObj(_faceObj);
    }
}


// 战斗表情子窗口内容
public class WCGGGUIWndBattleFaceItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleFaceItem> {

    #region logic_member
    /// <summary>
    /// The face copy currently shown by this item, or null. setFaceObj does not free an earlier
    /// copy, so callers clear it first, as addNewFace does by hiding the item.
    /// </summary>
    private GameObject _m_goFaceObj = null;
    /// <summary>
    /// Set by setFaceGroup. It stays 0 until then.
    /// </summary>
    private int _m_iGroupId = 0;
    #endregion
    public WCGGGUIWndBattleFaceItem(WCGGGUIMonoBattleFaceItem _wnd) : base(_wnd) { }

    public int groupId { get { return _m_iGroupId; } }


    /// <summary>
    /// Each time the item is shown, the appear animation plays if one is assigned.
    /// </summary>
    protected override void _onShowWnd() {
        // 播放动画
        if(wnd.animAppear != null) {
            wnd.animAppear.Play();
        }
    }
    /// <summary>
    /// Hiding frees the face object, so an item that is hidden never keeps a face.
    /// </summary>
    protected override void _onHideWnd() {
        // 在这边隐藏表情
        clearFaceObj();
    }
    protected override void _onReset() { clearFaceObj(); }
    protected override void _onDiscard() { clearFaceObj(); }
    protected override void _onWndInitDone() {
        if(wnd == null)
            return;

        _m_goFaceObj = null;
    }

    /// <summary>
    /// The group id also selects the item's color through setColor.
    /// </summary>
    public void setFaceGroup(int _groupId) {
        _m_iGroupId = _groupId;
        wnd.setColor(_m_iGroupId);
    }

    /// <summary>
    /// Safe to call repeatedly. After the first call the field is null and later calls return at
    /// once.
    /// </summary>
    public void clearFaceObj() {
        if(_m_goFaceObj == null)
            return;

        GarvaFen.ALCommon.releaseGameObj(_m_goFaceObj);
        _m_goFaceObj = null;
    }

    /// <summary>
    /// A null face is ignored and any current face is kept. Otherwise the face is moved under
    /// rectFace and its local position and scale are reset, so it sits at the origin of rectFace at
    /// unit size.
    /// </summary>
    public void setFaceObj(GameObject _faceObj) {
        if(_faceObj == null)
            return;

        _m_goFaceObj = _faceObj;
        _faceObj.transform.SetParent(wnd.rectFace);
        _faceObj.transform.localPosition = Vector3.zero;
        _faceObj.transform.localScale = Vector3.one;
    }
}
