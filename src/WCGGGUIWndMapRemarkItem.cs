/*
 * Turns a minimap remark button into a click-or-drag control. Init wires click and drag events
 * from the select button, sets drag thresholds from the screen size and the view's rates, and
 * looks up the remark's reference data by its type. A click reports (item, false, true) to the
 * click callback. A drag that passes a threshold reports (item, true, false) once and tracks
 * whether the pointer is over the minimap. On release it either drops the remark on the minimap or
 * hands the position to the drag-end callback. Remarks of type SCALE ignore all drag events.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndMapRemarkItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoMapRemarkItem>
{
    private System.Action<WCGGGUIWndMapRemarkItem, bool, bool> _m_dClickDelegate;

    private int _m_iPressSerialize;       // 多次操作并快速申请释放时 需要进行判定
    /// <summary>
    /// Used until init overwrites them with the view's rates; for example, a 1920-pixel-wide screen
    /// gives 192 pixels.
    /// </summary>
    private float _m_fDragMinDisX = Screen.width / 10f;
    private float _m_fDragMinDisY = Screen.height / 10f;
    /// <summary>
    /// The three flags mean: a drag has started, it has passed the threshold, and the pointer is
    /// over the minimap. All three are cleared when the drag ends.
    /// </summary>
    private bool _m_bIsDraging;
    private bool _m_bIsDragingReal;
    private bool _m_bIsDraginMap;

    private WCGBattleRemarkRefObj _m_dBattleRemarkRef;
    public System.Action<Vector2, WCGGGUIWndMapRemarkItem> _m_aDragMarkEnd;
    /// <summary>
    /// The threshold is measured from this start point, not from the previous move.
    /// </summary>
    private Vector2 _m_vBeginPos;

    //------------------------------------------------------------------
    public WCGGGUIWndMapRemarkItem(WCGGGUIMonoMapRemarkItem _wnd) : base(_wnd)
    {
        _m_dClickDelegate = null;
    }

    public System.Action<Vector2, WCGGGUIWndMapRemarkItem> DragMarkEnd
    {
        get
        {
            return _m_aDragMarkEnd;
        }

        set
        {
            _m_aDragMarkEnd = value;
        }
    }

    public WCGBattleRemarkRefObj BattleRemark
    {
        get
        {
            return _m_dBattleRemarkRef;
        }
    }

    public System.Action<WCGGGUIWndMapRemarkItem, bool, bool> clickDelegate
    {
        get
        {
            return _m_dClickDelegate;
        }

        set
        {
            _m_dClickDelegate = value;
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
        _m_dClickDelegate = null;
    }

    protected override void _onDiscard()
    {
        _m_dClickDelegate = null;
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
        ALUGUICommon.combineBeginDrag(wnd.btnSelect, OnBeginDargSkill);
        ALUGUICommon.combineDrag(wnd.btnSelect, OnDargSkill);
        ALUGUICommon.combineEndDrag(wnd.btnSelect, OnEndDargSkill);

        _m_fDragMinDisX = Screen.width * wnd.dragTriggerWidthRate;
        _m_fDragMinDisY = Screen.height * wnd.dragTriggerHeightRate;

        // Looked up by the remark type cast to long, and exposed through BattleRemark.
        _m_dBattleRemarkRef = WCGSingleton<WCGRefCoreMgr>.instance.battleRemarkMap.getRef((long)wnd.remarkType);

    }

    public void setSelected(bool _isSelect)
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.tgeSelect)
        {
            wnd.tgeSelect.isOn = _isSelect;
        }
    }

    // 点击按钮操作
    private void _onClickSelectButton(GameObject _go)
    {
        if (null != _m_dClickDelegate)
        {
            // The click path passes false then true, and the drag path passes true then false, so
            // one handler can tell them apart.
            _m_dClickDelegate(this, false, true);
        }
    }

    protected void OnBeginDargSkill(Vector2 _position)
    {
        if (wnd != null && wnd.remarkType == EWCGMapRemark.SCALE)
        {
            return;
        }

        _m_vBeginPos = _position;
        _m_bIsDraging = true;
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.MARK);
        if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
        {
            _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
        }
    }

    private void OnDargSkill(Vector2 _position)
    {
        if (wnd != null && wnd.remarkType == EWCGMapRemark.SCALE)
        {
            return;
        }

        if (!_m_bIsDraging)
        {
            return;
        }
        float movementDeltaX = _position.x - _m_vBeginPos.x;
        float movementDeltaY = _position.y - _m_vBeginPos.y;
        // A zero threshold turns that axis off. Example: with an X threshold of 192, a 200-pixel
        // move along X passes even if Y has not moved; coming back inside both thresholds takes
        // the else branch.
        if ((_m_fDragMinDisX != 0 && System.Math.Abs(movementDeltaX) >= _m_fDragMinDisX) || (_m_fDragMinDisY != 0 && System.Math.Abs(movementDeltaY) >= _m_fDragMinDisY))
        {
            bool _mapDrag = WCGGGUIWndBattle.instance.miniMap.onDragBattleRemarkDeal(_position, this);

            // The click callback and the cancel area fire only once per drag, when the drag first
            // passes the threshold.
            if (!_m_bIsDragingReal)
            {
                if (null != _m_dClickDelegate)
                {
                    _m_dClickDelegate(this, true, false);
                }

                if (null != _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow)
                {
                    _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow(true);
                }
                _m_bIsDragingReal = true;
            }

            // The battle window is told only when the over-minimap state flips, not on every move.
            if (_mapDrag != _m_bIsDraginMap)
            {
                _m_bIsDraginMap = _mapDrag;
                WCGGGUIWndBattle.instance.dragInMap(_m_bIsDraginMap);
            }

            WCGSingleton<WCGUseMark>.instance.onDragScreenPos(_position);
            if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
            {
                _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
            }
        }
        else
        {
            // Moving back inside the threshold undoes the drag state, so crossing the threshold
            // again fires the callback once more.
            WCGGGUIWndBattle.instance.cancelClickBattleRemarkButton(false);
            WCGGGUIWndBattle.instance.miniMap.resetRemarkGoDragShow();

            _m_bIsDragingReal = false;
            _m_bIsDraginMap = false;

            if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow != null)
            {
                _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow(false);
            }
        }
    }
    private void OnEndDargSkill(Vector2 _position)
    {
        if (wnd != null && wnd.remarkType == EWCGMapRemark.SCALE)
        {
            return;
        }

        if (!_m_bIsDraging)
        {
            return;
        }
        // A drag that never passed the threshold ends without any drop.
        if (_m_bIsDragingReal)
        {
            // Recomputed at the release position rather than taken from the flag set during the
            // last move.
            _m_bIsDraginMap = WCGGGUIWndBattle.instance.miniMap.onDragBattleRemarkDeal(_position, this);
            if (!_m_bIsDraginMap)
            {
                if (_m_aDragMarkEnd != null)
                {
                    _m_aDragMarkEnd(_position, this);
                }
            }
            else
            {
                WCGGGUIWndBattle.instance.onDragClickMiniMapWithV2(_position);
            }
        }
        // Cleared on every end, dropped or not, so the next drag starts fresh.
        _m_bIsDraging = false;
        _m_bIsDragingReal = false;
        _m_bIsDraginMap = false;

        if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
        {
            _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
        }

    }
}
