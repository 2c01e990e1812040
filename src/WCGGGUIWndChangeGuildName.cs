/*
 * Lets the guild be renamed for a gem price taken from the general table. Showing the window
 * clears the input, shows the allowed length, and shows the cost in a colour that depends on
 * whether the player has enough gems. Confirm runs its checks in order: length of the trimmed
 * name, illegal name, same as the current name, then enough gems. Any failure stops it, and only
 * after all four pass is the rename requested and the window rolled back as Escape does.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 公会改名: the guild master renames the guild for the gem price of the general table; the name
/// must have the allowed length, no forbidden word, and differ from the current one.
/// </summary>
public class WCGGGUIWndChangeGuildName : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoChangeGuildName>
{
    /// <summary>
    /// The cost display; null when the mono has no resource item.
    /// </summary>
    private WCGGGUIWndCommonPlayerResItem _m_wCostWnd = null;

    public WCGGGUIWndChangeGuildName(WCGGGUIMonoChangeGuildName _wnd) : base(_wnd) { }

    /// <summary>
    /// Read from the general table on every use, so show and confirm both use the current price.
    /// </summary>
    private int _cost { get { return WCGSingleton<WCGRefCoreMgr>.instance.general.guild_change_name_cost; } }

    protected override void _onShowWnd()
    {
        // Starts empty, unlike the manifesto window, which opens on the current text.
        ALUGUICommon.setLabelTxt(wnd.inputName, string.Empty);
        ALUGUICommon.setLabelTxt(wnd.txtInputTip, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_name_length_tip",
            WCGSingleton<WCGRefCoreMgr>.instance.general.guild_name_min_length, WCGSingleton<WCGRefCoreMgr>.instance.general.guild_name_max_length));
        if (null != _m_wCostWnd)
        {
            _m_wCostWnd.showWnd();
            _m_wCostWnd.setItem(EWCGCurrency.GEM, _cost);
            // This check only picks the text colour; confirm checks the gems again, passing true,
            // before it sends.
            _m_wCostWnd.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, _cost, false));
        }
    }

    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wCostWnd)
        {
            _m_wCostWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wCostWnd)
        {
            _m_wCostWnd.discard();
        }
        _m_wCostWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoResItem)
        {
            _m_wCostWnd = new WCGGGUIWndCommonPlayerResItem(wnd.monoResItem, EWCGCurrency.GEM);
        }
        if (null != wnd.inputName)
        {
            wnd.inputName.characterLimit = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_name_max_length;
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
        ALUGUICommon.combineBtnClick(wnd.btnComfirm, _onClickConfirm);
    }

    private void _onClickConfirm(GameObject _go)
    {
        WCGGuildInfo guild = WCGSingleton<WCGGuildMgr>.instance.guild;
        if (null == wnd || null == wnd.inputName || null == guild)
        {
            return;
        }
        // Trimmed before any check, so spaces at either end neither count toward the length nor
        // make the name differ from the current one.
        string name = null == wnd.inputName.text ? string.Empty : wnd.inputName.text.Trim();
        int minLength = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_name_min_length;
        int maxLength = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_name_max_length;
        if (name.Length < minLength || name.Length > maxLength)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_name_length_tip", minLength, maxLength));
            return;
        }
        if (WCGSingleton<WCGCharacterDetermineMgr>.instance.isPlayerNameIllegal(name))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_special_characters"));
            return;
        }
        // Compared after trimming and case-sensitively, so "Abc" passes when the current name is
        // "abc".
        if (name.Equals(guild.name))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*new_name_same_old_name"));
            return;
        }
        // The gem check comes last, so a rejected name never reaches it; on a shortage the window
        // stays open.
        if (!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, _cost, true))
        {
            return;
        }
        // Rolls back at once, without waiting for the server's answer.
        WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildName(name);
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickClose(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
