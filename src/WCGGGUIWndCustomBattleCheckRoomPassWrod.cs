/*
 * Prompts for the password of a custom battle room and, if it passes local checks, asks the room
 * manager to join that room. The caller hands the room over through setRoomInfo before the player
 * confirms; until then the confirm button does nothing. Close and quit both roll the UI queue back
 * past the password-check node, and hiding the window clears the typed text.
 */
using GarvaFen;
using UnityEngine.UI;
using UnityEngine;

public class WCGGGUIWndCustomBattleCheckRoomPassWrod : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomBattleCheckRoomPassWrod>
{
    private WCGCustomBattleRoomInfo _m_roomInfo;

    public WCGGGUIWndCustomBattleCheckRoomPassWrod(WCGGGUIMonoCustomBattleCheckRoomPassWrod _wnd) :
        base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {
        // Clearing on hide keeps a password typed for one room from still being in the field when
        // the window opens for another.
        if(wnd.inputPassWord != null)
            wnd.inputPassWord.text = string.Empty;
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        ALUGUICommon.combineBtnClick(wnd.btnQuit, _onClickCloseBtn);
        ALUGUICommon.combineBtnClick(wnd.btnConfirm, _onClickConfirmButton);
    }

    public void setRoomInfo(WCGCustomBattleRoomInfo _roomInfo)
    {
        _m_roomInfo = _roomInfo;
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueCustomBattleRoomPswCheckNode));
    }

    /// <summary>
    /// Checks run in order and stop at the first failure, each showing its own tip: empty text,
    /// characters the character manager rejects, length outside the configured inclusive range
    /// (with a range of 4 to 8, "abc" fails and "abcd" passes), then anything that is not a digit
    /// or letter.
    /// </summary>
    private bool checkPassWord()
    {
        if (wnd == null || wnd.inputPassWord == null)
            return false;
        if (string.IsNullOrEmpty(wnd.inputPassWord.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pwd_can_not_be_null"));
            return false;
        }
        if (WCGSingleton<WCGCharacterDetermineMgr>.instance.isIllegal(wnd.inputPassWord.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_special_characters"));
            return false;
        }
        if (wnd.inputPassWord.text.Length < WCGSingleton<WCGRefCoreMgr>.instance.general.room_password_min_length || 
            wnd.inputPassWord.text.Length > WCGSingleton<WCGRefCoreMgr>.instance.general.room_password_max_length)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*room_password_length_not_match"));
            return false;
        }
        if (!WCGCommon.IsNumOrLetter(wnd.inputPassWord.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*room_password_content_not_match"));
            return false;
        }
        return true;
    }

    private void _onClickConfirmButton(GameObject _go)
    {//想加入房间
        // Without a room from setRoomInfo there is no room ID to send, so the click is ignored
        // before any validation tip is shown.
        if (_m_roomInfo == null)
            return;
        if (!checkPassWord())
            return;
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.reqJoinCustomRoom(_m_roomInfo.roomId, wnd.inputPassWord.text, true);
    }
}
