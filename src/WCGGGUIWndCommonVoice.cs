/*
 * Sub-window with on and off buttons for speaker and microphone; clicks go to callbacks set by the
 * owner. The visible button of each pair follows the player's current speaker and microphone
 * flags. Change messages are registered on show and unregistered on hide, so the buttons update
 * from messages only while visible, and refresh applies the flags directly. The whole voice group
 * starts hidden until setIsEnableVoice turns it on.
 */
using UnityEngine;
using System;

public class WCGGGUIWndCommonVoice : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonVoice>
{
    private Action<bool> m_dClickMicroBtn = null;
    /// <summary>
    /// Called with the requested microphone state: the On button passes false and the Off button
    /// passes true.
    /// </summary>
    public Action<bool> onClickMicroBtn
    {
        get
        {
            return m_dClickMicroBtn;
        }
        set
        {
            m_dClickMicroBtn = value;
        }
    }
    private Action<bool> m_dClickSpeakerBtn = null;
    /// <summary>
    /// Called with the requested speaker state: the On button passes false and the Off button
    /// passes true.
    /// </summary>
    public Action<bool> onClickSpeakerBtn
    {
        get
        {
            return m_dClickSpeakerBtn;
        }
        set
        {
            m_dClickSpeakerBtn = value;
        }
    }
    public WCGGGUIWndCommonVoice(WCGGGUIMonoCommonVoice _wnd) : base(_wnd)
    {
        m_dClickMicroBtn = null;
        m_dClickSpeakerBtn = null;
    }
    protected override void _onDiscard()
    {
        m_dClickMicroBtn = null;
        m_dClickSpeakerBtn = null;
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE, _onPlayerSpeakerChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE, _onPlayerMicroChg);
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE, _onPlayerSpeakerChg);
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE, _onPlayerMicroChg);
    }

    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }
        // The voice group starts hidden; setIsEnableVoice decides later whether it shows.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.GoEnableVoice, false);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSpeakerOn, _onClickSpeakerOnBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSpeakerOff, _onClickSpeakerOffBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnMicroOff, _onClickMicroOffBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnMicroOn, _onClickMicroOnBtn);
    }
    /// <summary>
    /// The On button is shown while the speaker is on, so clicking it asks to turn the speaker off.
    /// </summary>
    void _onClickSpeakerOnBtn(GameObject _go)
    {
        if (m_dClickSpeakerBtn != null)
            m_dClickSpeakerBtn(false);
    }
    void _onClickSpeakerOffBtn(GameObject _go)
    {
        if (m_dClickSpeakerBtn != null)
            m_dClickSpeakerBtn(true);
    }
    void _onClickMicroOnBtn(GameObject _go)
    {
        if (m_dClickMicroBtn != null)
            m_dClickMicroBtn(false);
    }
    void _onClickMicroOffBtn(GameObject _go)
    {
        if (m_dClickMicroBtn != null)
            m_dClickMicroBtn(true);
    }

    /// <summary>
    /// Ignores the message arguments and rereads the flag from the player info, showing exactly one
    /// of the two buttons.
    /// </summary>
    void _onPlayerSpeakerChg(object[] _objs)
    {
        if(null == wnd)
        {
            return;
        }
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnSpeakerOn, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnSpeakerOff, !WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
    }

    void _onPlayerMicroChg(object[] _objs)
    {
        if(null == wnd)
        {
            return;
        }
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnMicroOn, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnMicroOff, !WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
    }

    public void setIsEnableVoice(bool _isEnable)
    {
        if (null == wnd)
        {
            return;
        }
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.GoEnableVoice, _isEnable);
    }

    /// <summary>
    /// Unlike the message handlers it does not check wnd for null, so call it only after init.
    /// </summary>
    public void refresh()
    {
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnSpeakerOn, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnSpeakerOff, !WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnMicroOn, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnMicroOff, !WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
    }
}
