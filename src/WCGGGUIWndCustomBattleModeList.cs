/*
 * Shows the lobby's match type buttons and turns a pick into a room list filter. At init it wraps
 * each configured button mono together with its type and routes the button's tap here.
 * showButtonList shows every button and selects the one whose type matches. A pick sets that type
 * on the room list singleton and then hides this picker; the close and quit buttons only hide it.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// The lobby's match size picker: a button per match type, the current one selected; picking one
/// filters the room list by it and closes the picker.
/// </summary>
public class WCGGGUIWndCustomBattleModeList : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomBattleModeList>
{
    /// <summary>
    /// Owned by this window: filled once at init, then discarded and emptied with it.
    /// </summary>
    private List<WCGGGUIWndCustomBattleModeButton> _m_lButtonList = new List<WCGGGUIWndCustomBattleModeButton>();

    public WCGGGUIWndCustomBattleModeList(WCGGGUIMonoCustomBattleModeList _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }

    protected override void _onDiscard()
    {
        for (int i = 0; i < _m_lButtonList.Count; i++)
        {
            _m_lButtonList[i].discard();
        }
        _m_lButtonList.Clear();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoBattleModeButtonList)
        {
            for (int i = 0; i < wnd.monoBattleModeButtonList.Count; i++)
            {
                WCGGCustomBattleModeButtonMono buttonMono = wnd.monoBattleModeButtonList[i];
                // An entry missing its mono or its select button is skipped, so that type gets no
                // button.
                if (null == buttonMono || null == buttonMono.monoModeSelectButton)
                {
                    continue;
                }
                // The type comes from the prefab entry. If two entries share a type,
                // showButtonList selects both.
                WCGGGUIWndCustomBattleModeButton button = new WCGGGUIWndCustomBattleModeButton(buttonMono.monoModeSelectButton, buttonMono.type);
                button.onClickSelectButton = _onClickModeButton;
                _m_lButtonList.Add(button);
            }
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
        ALUGUICommon.combineBtnClick(wnd.btnQuit, _onClickClose);
    }

    /// <summary>
    /// Marks the button of the type the list shows now.
    /// </summary>
    public void showButtonList(EWCGCustomMatchType _curType)
    {
        for (int i = 0; i < _m_lButtonList.Count; i++)
        {
            _m_lButtonList[i].showWnd();
            // Selection compares types only; a type with no button leaves every button unselected.
            _m_lButtonList[i].setSelected(_m_lButtonList[i].matchType == _curType);
        }
    }

    private void _onClickModeButton(EWCGCustomMatchType _type)
    {
        // The picked type is kept only by the room list; this picker stores nothing and just
        // hides.
        WCGGGUIWndCustomBattleRoomList.instance.setSelectMatchType(_type);
        hideWnd();
    }

    private void _onClickClose(GameObject _go)
    {
        hideWnd();
    }
}
