/*
 * Shows one map choice and decides what a tap on it does. setItem stores the map info, then fills
 * the picture, the name on both toggle texts and the lock parts. A tap on the select button calls
 * onClickSelectButton, or shows the needed level as a centre tip when the map is locked. The icon
 * wrapper is built at init; reset releases its texture and discard drops the wrapper.
 */
using System;
using GarvaFen;
using UnityEngine;

/// <summary>
/// A map to pick for a custom room: its picture and name, and, while the player's level is below
/// the map's, the lock with the level it needs (a tap then shows that tip instead of picking it).
/// </summary>
public class WCGGGUIWndCustomBattleDungeonItem : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCustomBattleDungeonItem>
{
    private WCGGuiWndTexture _m_wIconWnd = null;
    /// <summary>
    /// Kept apart from the window, so customBattle and the tap handlers see the last map given to
    /// setItem.
    /// </summary>
    private CustomBattleInfo _m_cbInfo = null;

    public Action<WCGGGUIWndCustomBattleDungeonItem> onClickSelectButton;

    public WCGGGUIWndCustomBattleDungeonItem(WCGGGUIMonoCustomBattleDungeonItem _wnd) : base(_wnd) { }

    public CustomBattleInfo customBattle { get { return _m_cbInfo; } }

    protected override void _onReset()
    {
        if (null != _m_wIconWnd)
        {
            // Reset only releases the texture; the wrapper itself is reused until _onDiscard.
            _m_wIconWnd.discardTexture();
        }
        setSelected(false);
    }

    protected override void _onDiscard()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;
        onClickSelectButton = null;
    }

    protected override void _onWndInitDone()
    {
        base._onWndInitDone();
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.icon)
        {
            _m_wIconWnd = new WCGGuiWndTexture(wnd.icon);
        }
        ALUGUICommon.combineBtnClick(wnd.btnLockTip, _onClickLockTip);
    }

    public void setItem(CustomBattleInfo _info)
    {
        // Stored before the checks; with a null info or no window, nothing on screen changes.
        _m_cbInfo = _info;
        if (null == wnd || null == _info)
        {
            return;
        }
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.setTexture(_info.icon);
        }
        ALUGUICommon.setLabelTxt(wnd.txtTogBg, _info.name);
        // The same name goes on both toggle texts, so it reads the same whether or not the map is
        // picked.
        ALUGUICommon.setLabelTxt(wnd.txtTogCheckMark, _info.name);

        bool isUnlock = _info.isUnlock;
        ALUGUICommon.setGameObjEnable(wnd.unlockShow, isUnlock);
        ALUGUICommon.setGameObjEnable(wnd.unlockHide, !isUnlock);
        ALUGUICommon.setGameObjEnable(wnd.btnLockTip, !isUnlock);
        // Example: a locked map needing level 10 shows the lock parts, the lock button and the
        // unlock text built with 10. An unlocked map empties that text.
        ALUGUICommon.setLabelTxt(wnd.txtUnlockTip, isUnlock ? string.Empty : _unlockTip());
    }

    private string _unlockTip()
    {
        // Passes needPlayerLevel into the translated unlock text. _m_cbInfo must not be null here,
        // which both callers check first.
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_level", _m_cbInfo.needPlayerLevel);
    }

    /// <summary>
    /// A locked map shows the same tip as its lock button and is not picked.
    /// </summary>
    protected override void _onClickSelectButton(GameObject _go)
    {
        if (null == _m_cbInfo)
        {
            return;
        }
        if (!_m_cbInfo.isUnlock)
        {
            _onClickLockTip(_go);
            return;
        }
        if (null != onClickSelectButton)
        {
            onClickSelectButton(this);
        }
    }

    private void _onClickLockTip(GameObject _go)
    {
        if (null == _m_cbInfo)
        {
            return;
        }
        WCGGGUIWndCenterTips.instance.showTextInfo(_unlockTip());
    }
}
