/*
 * Singleton dungeon detail window on the ADDITION layer. setDungeonDetail fills the header labels
 * and description blocks from a WCGDungeonDetailRefObj, groups the dungeon's team skills by class
 * into teamSkillMap, enables only the tabs whose class has skills and selects the first such tab,
 * then fills the creeps point grid. Selecting a tab refreshes the skill icon grid from
 * teamSkillMap. Clicking a skill icon or a creeps icon opens the matching detail panel, hides the
 * other panel, and toggles the panel when the same item is clicked twice.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

public class WCGGGUIWndDungeonDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoDungeonDetail>
{
    // 对象成员变量
    private WCGGuiWndTexture _m_wtIconWnd = null;
    /// <summary>
    /// Each child window is created in _onWndInitDone only when the prefab provides it, so uses
    /// elsewhere check it for null.
    /// </summary>
    private WCGGGUIWndDungeonCreepsPointGrid _m_wCreepsPointGrid = null;
    private WCGGGUIWndDungeonTeamSkillGrid _m_wTeamSkillIconGrid = null;
    /// <summary>
    /// Tab wrappers are built once from the prefab's tab list, in that order, and that order
    /// decides which tab is selected automatically.
    /// </summary>
    private List<WCGGGUITeamSkillClassTab> _m_lTeamSkillClassTabList = null;
    /// <summary>
    /// Holds the selected tab, or null. It is cleared on show and hide, so the next
    /// setDungeonDetail selects a tab again.
    /// </summary>
    private WCGGGUITeamSkillClassTab _m_wSelectTabView = null;

    private WCGGGUIWndDungeonCreepsDetail _m_wCreepsDetail = null;
    private WCGGGUIWndTeamSkillDetail _m_wTeamSkillDetail = null;

    // Map数据
    Dictionary<EWCGTeamSkillClass, List<WCGTeamSkillRefObj>> teamSkillMap = null;

    // ui逻辑
    private WCGTeamSkillRefObj _curViewTeamSkillRef = null;
    /// <summary>
    /// Both the current creeps point and the current team skill are compared by reference in the
    /// click handlers. This tells a second click on the same item apart from a click on a new one.
    /// </summary>
    private WCGDungeonCreeps _curViewCreepsPoint = null;

    // 单件实例变量
    static  private WCGGGUIWndDungeonDetail         _g_instance = new WCGGGUIWndDungeonDetail();

    // ==================================
    // 内部类
    // ==================================
    public class WCGGGUITeamSkillClassTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle> {
        // 对象成员变量
        EWCGTeamSkillClass _m_eTabType = EWCGTeamSkillClass.NONE;
        /// <summary>
        /// The outer window sets this to _onSetSelectTab in _onWndInitDone, so every tab click runs
        /// the same selection logic.
        /// </summary>
        public System.Action<WCGGGUITeamSkillClassTab> clickSelectDelegate = null;

        // ==================================
        // 构造 && 析构 操作
        // ==================================
        public WCGGGUITeamSkillClassTab(WCGGGUIMonoCommonToggle _wnd, EWCGTeamSkillClass _tabType) : base(_wnd) {
            _m_eTabType = _tabType;
        }

        // ==================================
        // 外部操作
        // ==================================
        public EWCGTeamSkillClass tabType {
            get { return _m_eTabType;  }
        }

        // ==================================
        // 其他 操作
        // ==================================
        protected override void _onClickSelectButton(GameObject _go) {
            if (null != clickSelectDelegate) {
                // Passing the tab itself lets one handler serve every tab.
                clickSelectDelegate(this);
            }
        }
    }

    // ==================================
    // 构造 && 析构 操作
    // ==================================
    protected WCGGGUIWndDungeonDetail() : base(GarvaFen.EALUIWndLayer.ADDITION) { 
    
    }

    public static WCGGGUIWndDungeonDetail instance {
        get {
            // The field is already created when the type initialises. This check rebuilds the
            // instance only if the field is null.
            if (null == _g_instance) {
                _g_instance = new WCGGGUIWndDungeonDetail();
            }
            return _g_instance;
        }
    }

    public WCGGGUIWndDungeonCreepsDetail creepsPointDetailWnd {
        get { return _m_wCreepsDetail; }
    }

    public WCGGGUIWndTeamSkillDetail teamSkillDetailWnd {
        get { return _m_wTeamSkillDetail; }
    }

    // ==================================
    // 继承 && 重载 操作
    // ==================================
    protected override string _monoAssetPath {
        get { return WCGGGUIMonoDungeonDetail.assetPath; }
    }

    protected override string _monoObjName {
        get { return WCGGGUIMonoDungeonDetail.objName; }
    }

    protected override ALResourceCore _resourceCore {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd() {
        if (null != _m_wtIconWnd) {
            _m_wtIconWnd.showWnd();
        }

        if (null != _m_wCreepsPointGrid) {            
            // Each grid receives its click handler here, on show, not at init.
            _m_wCreepsPointGrid.showWnd(_onclickDungeonCreepsIcon);
        }

        if (null != _m_wTeamSkillIconGrid) {
            _m_wTeamSkillIconGrid.showWnd(_onClickSkillIconButton);
        }

        _m_wSelectTabView = null;
    } 
    
    protected override void _onHideWnd() {
        _m_wSelectTabView = null;
    }

    /// <summary>
    /// Reset drops textures and resets the child windows but keeps every wrapper. Discard below
    /// releases the wrappers and nulls the fields.
    /// </summary>
    protected override void _onReset() {
        if (null != _m_wtIconWnd) {
            _m_wtIconWnd.discardTexture();
        }
        if (null != _m_wCreepsPointGrid) {
            _m_wCreepsPointGrid.resetWnd();
        }

        if (null != _m_wTeamSkillIconGrid) {
            _m_wTeamSkillIconGrid.resetWnd();
        }
        if (null != _m_wCreepsDetail) {
            _m_wCreepsDetail.resetWnd();
        }
        if (null != _m_wTeamSkillDetail) {
            _m_wTeamSkillDetail.resetWnd();
        }
    }

    protected override void _onDiscard() {
        if (null != _m_wtIconWnd) {
            _m_wtIconWnd.discard();
        }
        _m_wtIconWnd = null;

        if (null != _m_wCreepsPointGrid) {
            _m_wCreepsPointGrid.discard();
        }
        _m_wCreepsPointGrid = null;

        if (null != _m_wTeamSkillIconGrid) {
            _m_wTeamSkillIconGrid.discard();
        }
        _m_wTeamSkillIconGrid = null;
        if (null != _m_wCreepsDetail) {
            _m_wCreepsDetail.discard();
        }
        _m_wCreepsDetail = null;

        if (null != _m_wTeamSkillDetail) {
            _m_wTeamSkillDetail.discard();
        }
        _m_wTeamSkillDetail = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);

        // 图片
        if (null != wnd.texIcon) {
            _m_wtIconWnd = new WCGGuiWndTexture(wnd.texIcon);
        }
        if (null != wnd.monoCreepsPointGrid) {
            _m_wCreepsPointGrid = new WCGGGUIWndDungeonCreepsPointGrid(wnd.monoCreepsPointGrid);
        }        
        if (null != wnd.monoTeamSkillIconGrid) {
            _m_wTeamSkillIconGrid = new WCGGGUIWndDungeonTeamSkillGrid(wnd.monoTeamSkillIconGrid);
        }
        if (null != wnd.monoCreepsPointDetail) {
            _m_wCreepsDetail = new WCGGGUIWndDungeonCreepsDetail(wnd.monoCreepsPointDetail);
        }
        if (null != wnd.monoTeamSkillDetail) {
            _m_wTeamSkillDetail = new WCGGGUIWndTeamSkillDetail(wnd.monoTeamSkillDetail);
        }
        // The list is created even when the prefab has no tabs, so later loops over it never meet
        // null.
        _m_lTeamSkillClassTabList = new List<WCGGGUITeamSkillClassTab>();
        if (null != wnd.monoTeamSkillClassTabList) {
            WCGGGUITeamSkillClassTab _wndItem = null;
            WCGGGUITeamSkillClassTabMono _itemMono = null;
            for (int Loop = 0; Loop < wnd.monoTeamSkillClassTabList.Count; ++Loop) {
                _itemMono = wnd.monoTeamSkillClassTabList[Loop];
                // Entries with no mono or no toggle are skipped, so the tab list can be shorter
                // than the prefab list.
                if (null == _itemMono || null == _itemMono.monoTab) {
                    continue;
                }
                _wndItem = new WCGGGUITeamSkillClassTab(_itemMono.monoTab, _itemMono.type);
                _wndItem.clickSelectDelegate += _onSetSelectTab;
                _m_lTeamSkillClassTabList.Add(_wndItem);
            }
        }

        // 数据
        teamSkillMap = new Dictionary<EWCGTeamSkillClass, List<WCGTeamSkillRefObj>>(new EWCGTeamSkillClassComparer());
    }

    // ==================================
    // 对外操作
    // ==================================
    public void setDungeonDetail(WCGDungeonDetailRefObj _detailRef) {
        if (null == _detailRef) {
            return;
        }
        if (null != _m_wtIconWnd) {
            _m_wtIconWnd.setTexture(_detailRef.icon);
        }

        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_detailRef.name));
        // The size text takes length, then width, as format arguments.
        ALUGUICommon.setLabelTxt(wnd.txtSize, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*dungeon_map_size", _detailRef.length, _detailRef.width));
        ALUGUICommon.setLabelTxt(wnd.txtType, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_detailRef.type));
        ALUGUICommon.setLabelTxt(wnd.txtHowToPlay, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_detailRef.how_to_play));

       // 显示介绍开或关
        if (null != wnd.descGoList) {
            WCGGGUIDungeonDetailDescCfg _descCfg = null;
            for (int Loop = 0; Loop < wnd.descGoList.Count; ++Loop) {
                _descCfg = wnd.descGoList[Loop];
                if (null == _descCfg || null == _descCfg.go) {
                    continue;
                }
                // A description block is shown only if its type is in show_desc_list. A null list
                // hides every block.
                bool bEnable = null != _detailRef.show_desc_list && _detailRef.show_desc_list.Contains(_descCfg.type);
                ALUGUICommon.setGameObjEnable(_descCfg.go, bEnable);
            }
        }

        // Tabs are handled before the creeps grid. The automatic tab selection runs
        // _onSetSelectTab, which hides any open detail panel.
        _showTeamSkillTabList(_detailRef);
        _showCreepsPointList(_detailRef);
    }

    // ==================================
    // 其他 操作
    // ==================================
    private void _showTeamSkillTabList(WCGDungeonDetailRefObj _detailRef) {
        if (null == _detailRef) {
            return;
        }
        WCGTeamSkillRefObj _teamSkillRef = null;
        List<WCGTeamSkillRefObj> _teamSkillList = null;
        // teamSkillMap is cleared first, so only this dungeon's skills are listed.
        teamSkillMap.Clear();
        // Deselecting the old tab and clearing the field lets the automatic selection below run.
        // _onSetSelectTab ignores a click on the tab that is already selected.
        if (null != _m_wSelectTabView) {
            _m_wSelectTabView.setSelected(false);
            _m_wSelectTabView = null;
        }
        // team_skill_list holds skill ids, and each id is resolved through the reference manager.
        // Example: ids resolving to classes A, B, A give A two entries and B one. Unknown ids are
        // logged and skipped.
        for (int Loop = 0; Loop < _detailRef.team_skill_list.Count; ++Loop) {
            _teamSkillRef = WCGSingleton<WCGRefCoreMgr>.instance.teamSkillMap.getRef(_detailRef.team_skill_list[Loop]);
            if (null == _teamSkillRef) {
                Debug.LogError("WCGTeamSkillRefObj不存在, teamSkillId:  " + _detailRef.team_skill_list[Loop]);
                continue;
            }
            _teamSkillList = null;
            if (!teamSkillMap.TryGetValue(_teamSkillRef.skill_class, out _teamSkillList)) {
                _teamSkillList = new List<WCGTeamSkillRefObj>();
                teamSkillMap.Add(_teamSkillRef.skill_class, _teamSkillList);
            }
            _teamSkillList.Add(_teamSkillRef);
        }

        WCGGGUITeamSkillClassTab _wndItem = null;
        for (int Loop = 0; Loop < _m_lTeamSkillClassTabList.Count; ++Loop) {
            _wndItem = _m_lTeamSkillClassTabList[Loop];
            _teamSkillList = null;
            // A tab is hidden when its class has no entry in the map or an empty list.
            if (!teamSkillMap.TryGetValue(_wndItem.tabType, out _teamSkillList) || 0 == _teamSkillList.Count) {
                ALUGUICommon.setGameObjEnable(_wndItem.go, false);
            } else {
                ALUGUICommon.setGameObjEnable(_wndItem.go, true);
            }
        }
        // Clicks the first tab that has skills.
        if (null == _m_wSelectTabView && _m_lTeamSkillClassTabList.Count > 0) {
            // When no class has skills, nothing is selected, and the skill icon grid is not
            // refreshed here.
            for (int Loop = 0; Loop < _m_lTeamSkillClassTabList.Count; ++Loop) {
                _wndItem = _m_lTeamSkillClassTabList[Loop];
                if (teamSkillMap.TryGetValue(_wndItem.tabType, out _teamSkillList) && 0 != _teamSkillList.Count) {
                    _wndItem.clickSelectButton();
                    break;
                }
            }
        }
    }

    private void _showCreepsPointList(WCGDungeonDetailRefObj _detailRef) {
        if (null == _detailRef) {
            return;
        }
        if (_m_wCreepsPointGrid != null) {               
            // A null creeps_list is ignored by refreshWidnow, so the grid keeps its previous
            // items.
            _m_wCreepsPointGrid.refreshWidnow(_detailRef.creeps_list);
        }
    }

    // 按钮处理
    private void _onClickCloseBtn(GameObject _go) {
        // Closing goes through the UI queue's Esc rollback instead of calling hideWnd on this
        // window.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    /// <summary>
    /// Runs _onSetSelectTab for each tab whose tabType matches. If several tabs share a type, the
    /// last match stays selected.
    /// </summary>
    private void _setSelectTab(EWCGTeamSkillClass _tabView) {
        WCGGGUITeamSkillClassTab _wndItem = null;
        for (int Loop = 0; Loop < _m_lTeamSkillClassTabList.Count; ++Loop) {
            _wndItem = _m_lTeamSkillClassTabList[Loop];
            if (null == _wndItem) {
                continue;
            }
            if (_wndItem.tabType == _tabView) {
                _onSetSelectTab(_wndItem);
            }
        }    
    }

    private void _onSetSelectTab(WCGGGUITeamSkillClassTab _tabItem) {
        // Reselecting the current tab returns early, so its icons and any open panel stay as they
        // are.
        if (null == _tabItem || _m_wSelectTabView == _tabItem) {
            return;
        }
        if (null != _m_wSelectTabView) {
            _m_wSelectTabView.setSelected(false);
        }
        _m_wSelectTabView = _tabItem;
        if (null != _m_wSelectTabView) {
            _m_wSelectTabView.setSelected(true);

            // Switching tabs closes both detail panels and forgets what they showed, so neither
            // panel stays open across a tab change.
            if (_m_wCreepsDetail.isShow) {
                _m_wCreepsDetail.hideWnd();
                _curViewCreepsPoint = null; 
            }

            if (teamSkillDetailWnd.isShow) {
                teamSkillDetailWnd.hideWnd();
                _curViewTeamSkillRef = null;
            }

            // 这里显示需要重刷对应的队伍技能
            List<WCGTeamSkillRefObj> _pList = null;
            // A class missing from the map leaves _pList null, and the grid then hides all of its
            // icons.
            teamSkillMap.TryGetValue(_m_wSelectTabView.tabType, out _pList);
            if (null != _m_wTeamSkillIconGrid) {
                _m_wTeamSkillIconGrid.refreshWidnow(_pList);
            }
        }
    }

    // 点击队伍技能图标Button
    private void _onClickSkillIconButton(WCGTeamSkillRefObj _teamSkillRef) {
        if (null == wnd || null == _teamSkillRef || null == teamSkillDetailWnd) {
            return;
        }

        // Only one detail panel is open at a time, so the creeps panel closes before a skill panel
        // opens.
        if (_m_wCreepsDetail.isShow) {
            _m_wCreepsDetail.hideWnd();
            _curViewCreepsPoint = null;
        }

        // Example: clicking skill X opens its panel, and clicking X again hides it. A third click
        // reopens it. Clicking skill Y in between switches the panel to Y.
        if (object.ReferenceEquals(_curViewTeamSkillRef, _teamSkillRef)) {
            if (teamSkillDetailWnd.isShow) {
                teamSkillDetailWnd.hideWnd();
                _curViewTeamSkillRef = null;
            } else {
                teamSkillDetailWnd.showWnd(_teamSkillRef);
                _curViewTeamSkillRef = _teamSkillRef;
            }
        } else {
            teamSkillDetailWnd.showWnd(_teamSkillRef);
            _curViewTeamSkillRef = _teamSkillRef;
        }
    }    
    
    // 点击野怪点图标Button
    private void _onclickDungeonCreepsIcon(WCGDungeonCreeps _creepsPoint) {
        if (null == wnd || null == _creepsPoint || null == creepsPointDetailWnd) {
            return;
        }

        // Mirror of the skill handler: the skill panel closes first.
        if (teamSkillDetailWnd.isShow) {
            teamSkillDetailWnd.hideWnd();
            _curViewTeamSkillRef = null;
        }

        // Same toggle as for skill icons: a repeat click on the shown creeps point hides its
        // panel, and any other click shows the new point.
        if (object.ReferenceEquals(_curViewCreepsPoint, _creepsPoint)) {
            if (creepsPointDetailWnd.isShow) {
                creepsPointDetailWnd.hideWnd();
                _curViewCreepsPoint = null;
            } else {
                creepsPointDetailWnd.showWnd(_creepsPoint);
                _curViewCreepsPoint = _creepsPoint;
            }
        } else {
            creepsPointDetailWnd.showWnd(_creepsPoint);
            _curViewCreepsPoint = _creepsPoint;
        }
    }    
}
