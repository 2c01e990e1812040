/*
 * Builds the create-guild form: the name input, the chosen guild icon and flag, and the gem cost
 * coloured by whether the player can pay it. Showing registers for the create reply and for
 * gem-count changes, closes both picker panels, and sets each unset choice to the first configured
 * entry. Each picker edits a separate pending choice, and only its confirm button copies that into
 * the real one, so closing or quitting a panel drops the pick. Confirm checks the name, then the
 * choices and the gems, before asking the guild manager to create the guild.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Create tab of the guild join screen: the new guild's name, icon and national flag (each picked
/// from its own list panel) and the gem cost. Confirm checks the name and the gems, then sends the
/// creation with the configured default manifesto and join condition and no join limit.
/// </summary>
public class WCGGGUIWndGuildCreate : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildCreate>
{
    /// <summary>
    /// Created eagerly; the getter below builds a new instance only if this field has been set to
    /// null.
    /// </summary>
    private static WCGGGUIWndGuildCreate _g_instance = new WCGGGUIWndGuildCreate();

    private WCGGuiWndTexture _m_wIconWnd;
    private WCGGuiWndSprite _m_wNationalIconWnd;
    private WCGGGUIWndCommonPlayerResItem _m_wCostResItem;
    private WCGGGUIWndGuildIconSelectGrid _m_wIconGrid;
    private WCGGGUIWndGuildNationalIconSelectGrid _m_wNationalGrid;

    /// <summary>
    /// The icon and flag sent on confirm. They are null until a showing picks defaults, and reset
    /// and discard clear them.
    /// </summary>
    private WCGGuildIconRefObj _m_rIconRef;
    private WCGNationalIconRefObj _m_rNationalRef;
    // The entries picked in the open list panels, taken over by their confirm buttons.
    private WCGGuildIconRefObj _m_rPickIconRef;
    private WCGNationalIconRefObj _m_rPickNationalRef;

    protected WCGGGUIWndGuildCreate() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndGuildCreate instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGuildCreate();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoGuildCreate.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoGuildCreate.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_GUILD_CREATE, _onGuildCreate);
        // Added with += here and removed with -= in _onHideWnd. The pair must stay matched, or a
        // hidden window keeps repainting the cost.
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerResCountChange;

        // Both picker panels start closed on every showing.
        _hideIconList();
        _hideNationalList();

        // The first icon and flag are chosen until the player picks others.
        if (null == _m_rIconRef && WCGSingleton<WCGRefCoreMgr>.instance.guildIconList.Count > 0)
        {
            _m_rIconRef = WCGSingleton<WCGRefCoreMgr>.instance.guildIconList[0];
        }
        if (null == _m_rNationalRef && WCGSingleton<WCGRefCoreMgr>.instance.nationalIconList.Count > 0)
        {
            _m_rNationalRef = WCGSingleton<WCGRefCoreMgr>.instance.nationalIconList[0];
        }
        _showIcon();
        _showNationalIcon();
        _showCost();
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_CREATE, _onGuildCreate);
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerResCountChange;
    }

    protected override void _onReset()
    {
        if (null != _m_wIconWnd) _m_wIconWnd.discardTexture();
        if (null != _m_wNationalIconWnd) _m_wNationalIconWnd.discardTexture();
        if (null != _m_wCostResItem) _m_wCostResItem.resetWnd();
        if (null != _m_wIconGrid) _m_wIconGrid.resetWnd();
        if (null != _m_wNationalGrid) _m_wNationalGrid.resetWnd();

        // Dropping the choices means the next showing picks the first configured icon and flag
        // again.
        _m_rIconRef = null;
        _m_rNationalRef = null;
        if (null != wnd && null != wnd.inputName) wnd.inputName.text = string.Empty;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wIconWnd) _m_wIconWnd.discard();
        _m_wIconWnd = null;
        if (null != _m_wNationalIconWnd) _m_wNationalIconWnd.discard();
        _m_wNationalIconWnd = null;
        if (null != _m_wCostResItem) _m_wCostResItem.discard();
        _m_wCostResItem = null;
        if (null != _m_wIconGrid) _m_wIconGrid.discard();
        _m_wIconGrid = null;
        if (null != _m_wNationalGrid) _m_wNationalGrid.discard();
        _m_wNationalGrid = null;

        _m_rIconRef = null;
        _m_rNationalRef = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.icon) _m_wIconWnd = new WCGGuiWndTexture(wnd.icon);
        if (null != wnd.nationalIcon) _m_wNationalIconWnd = new WCGGuiWndSprite(wnd.nationalIcon);
        // The cost item is built for gems, the same currency _showCost sets on it.
        if (null != wnd.monoResItem) _m_wCostResItem = new WCGGGUIWndCommonPlayerResItem(wnd.monoResItem, EWCGCurrency.GEM);

        if (null != wnd.monoGuildIconList)
        {
            if (null != wnd.monoGuildIconList.monoIconGrid)
            {
                _m_wIconGrid = new WCGGGUIWndGuildIconSelectGrid(wnd.monoGuildIconList.monoIconGrid);
                // Clicks in the icon grid only record a pending pick through _onClickIcon.
                _m_wIconGrid.clickDelegate = _onClickIcon;
            }
            // Close and quit both just hide the panel and leave _m_rIconRef unchanged.
            ALUGUICommon.combineBtnClick(wnd.monoGuildIconList.btnClose, (GameObject _go) => { _hideIconList(); });
            ALUGUICommon.combineBtnClick(wnd.monoGuildIconList.btnQuit, (GameObject _go) => { _hideIconList(); });
            ALUGUICommon.combineBtnClick(wnd.monoGuildIconList.btnConfirm, _onClickIconConfirmButton);
        }

        if (null != wnd.monoGuildNationalList)
        {
            if (null != wnd.monoGuildNationalList.monoFlagGrid)
            {
                _m_wNationalGrid = new WCGGGUIWndGuildNationalIconSelectGrid(wnd.monoGuildNationalList.monoFlagGrid);
                _m_wNationalGrid.clickDelegate = _onClickNational;
            }
            ALUGUICommon.combineBtnClick(wnd.monoGuildNationalList.btnClose, (GameObject _go) => { _hideNationalList(); });
            ALUGUICommon.combineBtnClick(wnd.monoGuildNationalList.btnQuit, (GameObject _go) => { _hideNationalList(); });
            ALUGUICommon.combineBtnClick(wnd.monoGuildNationalList.btnConfirm, _onClickNationalConfirmButton);
        }

        ALUGUICommon.combineBtnClick(wnd.btnReplaceIcon, _onClickReplaceIconButton);
        ALUGUICommon.combineBtnClick(wnd.btnReplaceNational, _onClickReplaceNationalButton);
        ALUGUICommon.combineBtnClick(wnd.btnConfirm, _onClickConfirmButton);
    }

    //------------------------------------------------------------------------------------------------------------------------
    private void _showIcon()
    {
        if (null != _m_wIconWnd && null != _m_rIconRef) _m_wIconWnd.setTexture(_m_rIconRef.texIcon);
    }

    private void _showNationalIcon()
    {
        if (null != _m_wNationalIconWnd && null != _m_rNationalRef) _m_wNationalIconWnd.setTexture(_m_rNationalRef.texIcon);
    }

    private void _showCost()
    {
        if (null == _m_wCostResItem)
        {
            return;
        }
        // Example: with a cost of 500 and 300 gems, isResourceEnough returns false and the cost
        // text gets its not-enough colour. The last argument is false here, unlike on confirm,
        // where the manager shows its own notice.
        int cost = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_create_gem_cost;
        _m_wCostResItem.setItem(EWCGCurrency.GEM, cost);
        _m_wCostResItem.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, cost, false));
    }

    /// <summary>
    /// Only gem changes matter; other currencies leave the cost display as it is.
    /// </summary>
    private void _onPlayerResCountChange(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        if (_type == EWCGCurrency.GEM)
        {
            _showCost();
        }
    }

    //---- icon list
    private void _onClickReplaceIconButton(GameObject _go)
    {
        if (null == wnd || null == wnd.monoGuildIconList)
        {
            return;
        }
        // Opening one picker closes the other, so these buttons never leave both panels open.
        _hideNationalList();
        ALUGUICommon.setGameObjEnable(wnd.monoGuildIconList, true);

        // The pending pick starts as the current choice, so confirming without a click keeps it.
        _m_rPickIconRef = _m_rIconRef;
        if (null != _m_wIconGrid)
        {
            _m_wIconGrid.showWnd();
            // The grid highlights the current choice's id, or 0 when no icon is chosen.
            _m_wIconGrid.refreshWindow(null == _m_rIconRef ? 0 : _m_rIconRef.id);
        }
    }

    private void _onClickIcon(WCGGuildIconRefObj _iconRef)
    {
        _m_rPickIconRef = _iconRef;
        // Only the highlight and the pending pick change; the shown icon waits for confirm.
        if (null != _m_wIconGrid) _m_wIconGrid.setSelected(_iconRef.id);
    }

    private void _onClickIconConfirmButton(GameObject _go)
    {
        // A null pending pick leaves the choice as it is, and the panel closes either way.
        if (null != _m_rPickIconRef)
        {
            _m_rIconRef = _m_rPickIconRef;
            _showIcon();
        }
        _hideIconList();
    }

    private void _hideIconList()
    {
        if (null != wnd) ALUGUICommon.setGameObjEnable(wnd.monoGuildIconList, false);
    }

    //---- national flag list
    private void _onClickReplaceNationalButton(GameObject _go)
    {
        if (null == wnd || null == wnd.monoGuildNationalList)
        {
            return;
        }
        _hideIconList();
        ALUGUICommon.setGameObjEnable(wnd.monoGuildNationalList, true);

        // Works like the icon picker: the pending flag starts as the current one and changes only
        // on confirm.
        _m_rPickNationalRef = _m_rNationalRef;
        if (null != _m_wNationalGrid)
        {
            _m_wNationalGrid.showWnd();
            // Highlights the current flag's id, or 0 when no flag is chosen.
            _m_wNationalGrid.refreshWindow(null == _m_rNationalRef ? 0 : _m_rNationalRef.id);
        }
    }

    private void _onClickNational(WCGNationalIconRefObj _nationalRef)
    {
        _m_rPickNationalRef = _nationalRef;
        if (null != _m_wNationalGrid) _m_wNationalGrid.setSelected(_nationalRef.id);
    }

    private void _onClickNationalConfirmButton(GameObject _go)
    {
        if (null != _m_rPickNationalRef)
        {
            _m_rNationalRef = _m_rPickNationalRef;
            _showNationalIcon();
        }
        _hideNationalList();
    }

    private void _hideNationalList()
    {
        if (null != wnd) ALUGUICommon.setGameObjEnable(wnd.monoGuildNationalList, false);
    }

    //---- creation
    private void _onClickConfirmButton(GameObject _go)
    {
        if (null == wnd || null == wnd.inputName)
        {
            return;
        }

        string guildName = wnd.inputName.text;
        // Checks run in this order: empty name, illegal characters, length, choices, gems. The
        // first failure shows its tip and stops.
        if (string.IsNullOrEmpty(guildName))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*name_can_not_be_null"));
            return;
        }
        // Guild names are checked with the same rules as player names.
        if (WCGSingleton<WCGCharacterDetermineMgr>.instance.isPlayerNameIllegal(guildName))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_special_characters"));
            return;
        }
        // Example: with limits of 3 and 12, a two-letter name fails. The tip is formatted with the
        // maximum length only.
        if (guildName.Length < WCGSingleton<WCGRefCoreMgr>.instance.general.guild_name_min_length
            || guildName.Length > WCGSingleton<WCGRefCoreMgr>.instance.general.guild_name_max_length)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_characters_length_fail"), WCGSingleton<WCGRefCoreMgr>.instance.general.guild_name_max_length));
            return;
        }
        // A missing icon or flag stops without a tip. They stay null when the configured list was
        // empty at showing.
        if (null == _m_rIconRef || null == _m_rNationalRef)
        {
            return;
        }
        // Short of gems, the resource manager pops its own notice.
        if (!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, WCGSingleton<WCGRefCoreMgr>.instance.general.guild_create_gem_cost, true))
        {
            return;
        }

        // The manifesto comes from config, the join grade is the guild manager's default, and the
        // join limit is always NONE.
        WCGSingleton<WCGGuildMgr>.instance.reqCreateGuild(
            guildName,
            WCGSingleton<WCGRefCoreMgr>.instance.general.guild_default_manifesto,
            _m_rIconRef.id,
            _m_rNationalRef.id,
            WCGSingleton<WCGGuildMgr>.instance.getDefaultJoinGradeId(),
            EWCGGuildJoinLimit.NONE);
    }

    /// <summary>
    /// A guild was created: the typed name is cleared. The player's new guild arrives separately
    /// and takes the screen over.
    /// </summary>
    private void _onGuildCreate(params object[] _objs)
    {
        // Only a first argument of true counts as success. A null, empty or false payload keeps
        // the typed name.
        if (null == wnd || null == _objs || _objs.Length == 0 || !(bool)_objs[0])
        {
            return;
        }
        if (null != wnd.inputName) wnd.inputName.text = string.Empty;
    }
}
