/*
 * Lets the guild's manifesto be edited at no cost. Showing the window fills the input with the
 * current manifesto, shows the length tip and hides the cost item. Confirm trims the text and
 * checks it against the general table's minimum and maximum length and the illegal-text check; on
 * a failure it shows a centre tip and stops, otherwise it sends the change and rolls the UI queue
 * back as Escape does. Close only rolls back.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 公会宣言: the guild master writes the guild's manifesto (free); it opens on the current one and
/// must have the allowed length and no forbidden word.
/// </summary>
public class WCGGGUIWndChangeGuildManifesto : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoChangeGuildManifesto>
{
    public WCGGGUIWndChangeGuildManifesto(WCGGGUIMonoChangeGuildManifesto _wnd) : base(_wnd) { }

    protected override void _onShowWnd()
    {
        WCGGuildInfo guild = WCGSingleton<WCGGuildMgr>.instance.guild;
        // Opens on the current manifesto, or on empty text when there is no guild.
        ALUGUICommon.setLabelTxt(wnd.inputName, null == guild ? string.Empty : guild.manifesto);
        ALUGUICommon.setLabelTxt(wnd.txtInputTip, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_manifesto_length_tip",
            WCGSingleton<WCGRefCoreMgr>.instance.general.guild_manifesto_min_length, WCGSingleton<WCGRefCoreMgr>.instance.general.guild_manifesto_max_length));
        ALUGUICommon.setGameObjEnable(wnd.monoResItem, false);
    }

    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onDiscard() { }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.inputName)
        {
            // The input stops taking characters at the maximum, but confirm still checks length,
            // because the minimum isn't enforced here and trimming can shorten the text.
            wnd.inputName.characterLimit = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_manifesto_max_length;
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
        ALUGUICommon.combineBtnClick(wnd.btnComfirm, _onClickConfirm);
    }

    private void _onClickConfirm(GameObject _go)
    {
        if (null == wnd || null == wnd.inputName || null == WCGSingleton<WCGGuildMgr>.instance.guild)
        {
            return;
        }
        // Trimmed before the length check, so spaces at either end don't count: "  ab  " counts as
        // 2.
        string manifesto = null == wnd.inputName.text ? string.Empty : wnd.inputName.text.Trim();
        int minLength = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_manifesto_min_length;
        int maxLength = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_manifesto_max_length;
        if (manifesto.Length < minLength || manifesto.Length > maxLength)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_manifesto_length_tip", minLength, maxLength));
            return;
        }
        // The manifesto uses isIllegal, while the rename window uses isPlayerNameIllegal.
        if (WCGSingleton<WCGCharacterDetermineMgr>.instance.isIllegal(manifesto))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_special_characters"));
            return;
        }
        // The window rolls back right after sending, without waiting for the server's answer.
        WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildManifesto(manifesto);
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickClose(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
