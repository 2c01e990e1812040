/*
 * Pop-up window on the additional layer that shows a battle record's summary and the opponents of
 * both camps. When the asset loads, it builds the record wrapper plus one opponent wrapper for
 * each slot component present in the own and enemy lists. setDetail then fills the summary and
 * each camp's slots in order, hiding any unused slots. Reset resets and empties the wrapper lists,
 * discard discards and drops them, and the close button hands control back to the UI queue
 * manager.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 对手详细信息
/// </summary>
public class WCGGGUIWndTwoToTwoOpponentDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoTwoToTwoOpponentDetail> {
    /// <summary>
    /// Built when the class is first used; the getter only builds another window if this field is
    /// null.
    /// </summary>
    static WCGGGUIWndTwoToTwoOpponentDetail _g_instance = new WCGGGUIWndTwoToTwoOpponentDetail();

    public static WCGGGUIWndTwoToTwoOpponentDetail instance {
        get {
            if (WCGGGUIWndTwoToTwoOpponentDetail._g_instance == null) {
                WCGGGUIWndTwoToTwoOpponentDetail._g_instance = new WCGGGUIWndTwoToTwoOpponentDetail();
            }

            return WCGGGUIWndTwoToTwoOpponentDetail._g_instance;
        }
    }

    WCGGGUIWndRecordBase _m_wRecordBase;
    List<WCGGGUIWndRecordOpponent> _m_wSelfCampList;
    List<WCGGGUIWndRecordOpponent> _m_wEnemyCampList;

    /// <summary>
    /// 构造函数
    /// </summary>
    protected WCGGGUIWndTwoToTwoOpponentDetail() : base(GarvaFen.EALUIWndLayer.ADDITION) {
    }

    protected override string _monoAssetPath {
        get { return WCGGGUIMonoTwoToTwoOpponentDetail.assetPath; }
    }

    protected override string _monoObjName {
        get { return WCGGGUIMonoTwoToTwoOpponentDetail.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// 重置窗口
    /// 下次IMono加回来时，根据情况继续使用
    /// </summary>
    protected override void _onReset() {
        if (this._m_wRecordBase != null) {
            this._m_wRecordBase.resetWnd();
        }

        if (this._m_wSelfCampList != null) {
            WCGGGUIWndRecordOpponent tWndOpponent = null;

            for (int i = 0; i < this._m_wSelfCampList.Count; i++) {
                tWndOpponent = this._m_wSelfCampList[i];

                if (tWndOpponent == null) {
                    continue;
                }
                tWndOpponent.resetWnd();
            }

            // An emptied list gives _showCampList no slots to fill until _onWndInitDone builds new
            // lists.
            this._m_wSelfCampList.Clear();
        }

        if (this._m_wEnemyCampList != null) {
            WCGGGUIWndRecordOpponent tWndOpponent = null;

            for (int i = 0; i < this._m_wEnemyCampList.Count; i++) {
                tWndOpponent = this._m_wEnemyCampList[i];

                if (tWndOpponent == null) {
                    continue;
                }
                tWndOpponent.resetWnd();
            }

            this._m_wEnemyCampList.Clear();
        }
    }

    /// <summary>
    /// 销毁窗口
    /// </summary>
    protected override void _onDiscard() {
        if (this._m_wRecordBase != null) {
            this._m_wRecordBase.discard();
        }
        this._m_wRecordBase = null;

        //-- 解除_wndList 元素的自身引用
        if (this._m_wSelfCampList != null) {
            WCGGGUIWndRecordOpponent tWndOpponent = null;

            for (int i = 0; i < this._m_wSelfCampList.Count; i++) {
                tWndOpponent = this._m_wSelfCampList[i];

                if (tWndOpponent == null) {
                    continue;
                }
                tWndOpponent.discard();
            }
            this._m_wSelfCampList.Clear();
        }
        this._m_wSelfCampList = null;

        if (this._m_wEnemyCampList != null) {
            WCGGGUIWndRecordOpponent tWndOpponent = null;

            for (int i = 0; i < this._m_wEnemyCampList.Count; i++) {
                tWndOpponent = this._m_wEnemyCampList[i];

                if (tWndOpponent == null) {
                    continue;
                }
                tWndOpponent.discard();
            }
            this._m_wEnemyCampList.Clear();
        }
        this._m_wEnemyCampList = null;
    }


    /// <summary>
    /// 窗口显示之前，要执行的操作
    /// </summary>
    protected override void _onShowWnd() {
    }

    /// <summary>
    /// 窗口被影藏之前，要执行的操作
    /// </summary>
    protected override void _onHideWnd() {
    }

    /// <summary>
    /// 窗口初始化成功后，执行的操作
    /// </summary>
    protected override void _onWndInitDone() {
        if (this.wnd == null) {
            return;
        }

        GarvaFen.ALUGUICommon.combineBtnClick(this.wnd.btnClose, this._onClickCloseBtn);
        // Tests the component through the type's conversion to bool rather than a null comparison.
        if (this.wnd.monoRecordBase) {
            this._m_wRecordBase = new WCGGGUIWndRecordBase(this.wnd.monoRecordBase);
        }

        // The lists are created even when the component lists are missing, so _showCampList meets
        // an empty list rather than null.
        this._m_wSelfCampList = new List<WCGGGUIWndRecordOpponent>();
        if (this.wnd.monoSelfCampList != null) {
            WCGGGUIMonoRecordOpponent tMonoOpponent = null;

            for (int i = 0; i < this.wnd.monoSelfCampList.Count; i++) {
                tMonoOpponent = this.wnd.monoSelfCampList[i];

                // A missing slot component adds no wrapper, so a wrapper's position can differ
                // from its slot's position in the component list.
                if (tMonoOpponent == null) {
                    continue;
                }

                this._m_wSelfCampList.Add(new WCGGGUIWndRecordOpponent(tMonoOpponent));
            }
        }

        this._m_wEnemyCampList = new List<WCGGGUIWndRecordOpponent>();
        if (this.wnd.monoEnemyCampList != null) {
            WCGGGUIMonoRecordOpponent tMonoOpponent = null;

            for (int i = 0; i < this.wnd.monoEnemyCampList.Count; i++) {
                tMonoOpponent = this.wnd.monoEnemyCampList[i];

                if (tMonoOpponent == null) {
                    continue;
                }

                this._m_wEnemyCampList.Add(new WCGGGUIWndRecordOpponent(tMonoOpponent));
            }
        }
    }

    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="_recordInfo"></param>
    public void setDetail(BattleRecordInfo _recordInfo) {
        // A null record returns at once, leaving the summary and every slot as they were.
        if (_recordInfo == null) {
            return;
        }

        if (this._m_wRecordBase != null) {
            this._m_wRecordBase.setRecordInfo(_recordInfo);
        }

        // Both camps are drawn with the same dungeon reference taken from the record.
        this._showCampList(this._m_wSelfCampList, _recordInfo.selfCamp, _recordInfo.dungeonRefObj);
        this._showCampList(this._m_wEnemyCampList, _recordInfo.enemyCamp, _recordInfo.dungeonRefObj);
    }

    void _showCampList(List<WCGGGUIWndRecordOpponent> _wndItemList, BattleRecoredCamp _camp, WCGDungeonRefObj _dungeoRef) {
        // A null camp returns before the hide loop, so its slots keep whatever they showed before.
        if (_camp == null || _wndItemList == null) {
            return;
        }

        BattleRecordOpponent tRecordOpponent = null;
        int tCampShowCount = 0;

        //-- 显示阵营信息
        for (int i = 0; i < _camp.opponentCount; i++) {
            tRecordOpponent = _camp.getRecoredOpponentByIndex(i);

            // A null opponent is skipped without using a slot, so later opponents fill the next
            // free slot. For example, with opponents [A, null, C], A goes to slot 0 and C to
            // slot 1, the count is 2, and slot 2 onward gets hidden.
            if (tRecordOpponent == null) {
                continue;
            }

            // Opponents beyond the number of slots are dropped; for example, 3 opponents and 2
            // slots show only the first two present opponents.
            if (tCampShowCount >= _wndItemList.Count) {
                break;
            }

            _wndItemList[tCampShowCount].showWnd();
            _wndItemList[tCampShowCount].setOpponentDetail(tRecordOpponent, _dungeoRef);
            tCampShowCount++;
        }

        //-- 剩余的就继续隐藏
        for (int i = tCampShowCount; i < _wndItemList.Count; i++) {
            _wndItemList[i].hideWnd();
        }
    }

    void _onClickCloseBtn(GameObject _go) {
        // Closes by rolling the UI queue back for the record detail node type, rather than by
        // hiding this window directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIAddQueueRecordDetailNode));
    }
}
