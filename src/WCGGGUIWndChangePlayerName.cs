/*
 * Runs the rename window as one lazily created instance. Once its mono is loaded, it wires the
 * close, random and confirm buttons, reads the rename price from the general config and caps the
 * name input length. Each show calls _refreshWnd, which compares the player's RENAME_COUNT with
 * max_free_change_name_num to present the change as free or as costing _m_dRenameCost, coloured by
 * whether the player can afford it. Confirm validates the typed name, then sends RequestRename
 * either at once (free) or after a two-button payment prompt (paid), and rolls the UI queue back.
 * An ON_PLAYER_NAME_CHANGE message hides the window; that handler is registered at init and
 * unregistered on discard.
 */
using GarvaFen;
using System;
using UnityEngine;

public class WCGGGUIWndChangePlayerName : _AWCGGGUIBasicWnd<WCGGGUIMonoChangePlayerName>
{
    private static WCGGGUIWndChangePlayerName _g_wInstance;

    /// <summary>
    /// Converted once in _onWndInitDone from the config's rename_cost; its subId is cast to
    /// EWCGCurrency, and num is the amount both shown and checked.
    /// </summary>
    private LANRARIAShopGoodsPriceInfo _m_dRenameCost;               //改名花费货币

    /// <summary>
    /// Wraps wnd.currencyImage and is created only in _onWndInitDone, so it stays null if the mono
    /// was never set up, hence the null checks before each use.
    /// </summary>
    private WCGGuiWndSprite _m_wCurrencyIcon;                   //货币icon(SP/Coin/Gold)

    public WCGGGUIWndChangePlayerName() : base(EALUIWndLayer.ADDITION)
    {
    }

    /// <summary>
    /// Created on first access and reused afterwards; the constructor places it on the ADDITION
    /// layer.
    /// </summary>
    public static WCGGGUIWndChangePlayerName instance
    {
        get
        {
            if (_g_wInstance == null)
            {
                _g_wInstance = new WCGGGUIWndChangePlayerName();
            }

            return _g_wInstance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoChangePlayerName.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoChangePlayerName.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        _refreshWnd();
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wCurrencyIcon != null)
        {
            _m_wCurrencyIcon.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        // Pairs with the RegisterMsg in _onWndInitDone, so a discarded window stops reacting to
        // name changes.
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_NAME_CHANGE, _onPlayerInfoChg);

        if (_m_wCurrencyIcon != null)
        {
            _m_wCurrencyIcon.discard();
            _m_wCurrencyIcon = null;
        }
    }

    protected override void _onWndInitDone()
    {
        // Registered before the wnd check, so the handler is live even when the mono is missing,
        // and _onDiscard must still remove it.
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_NAME_CHANGE, _onPlayerInfoChg);

        if (wnd == null)
        {
            return;
        }
        //按钮初始化处理
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickCloseBtn);
        ALUGUICommon.combineBtnClick(wnd.randomBtn, _onClickRandomBtn);
        ALUGUICommon.combineBtnClick(wnd.comfirmBtn, _onclickComfirmBtn);

        //货币
        _m_wCurrencyIcon = new WCGGuiWndSprite(wnd.currencyImage);

        _m_dRenameCost = WCGSingleton<WCGPlayerResourceMgr>.instance.transfromUnifromInfo(WCGSingleton<WCGRefCoreMgr>.instance.general.rename_cost);

        //设置玩家最大输入字符限制
        if(wnd.userName != null)
        {
            // Applies the limit configured on the mono to the input field, so the field itself
            // refuses longer names before any confirm check runs.
            wnd.userName.characterLimit = wnd.nameCharacterLimit;
        }
    }

    private void _refreshWnd()
    {
        if (wnd == null)
        {
            return;
        }

        // The random-name button is shown only when the current language is ZH_CN and is hidden
        // for every other language.
        ALUGUICommon.setGameObjEnable(wnd.randomBtn, WCGGameSetting.instance.getCurrentLanguage() == EWCGLanguage.ZH_CN);

        //可免费更改名称次数
        if ((Int64)(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.RENAME_COUNT] - WCGSingleton<WCGRefCoreMgr>.instance.general.max_free_change_name_num) < 0)
        {
            //修改免费显示
            ALUGUICommon.setLabelTxt(wnd.changeNameTipsText, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*rename_free"));

            // Free branch, reached while RENAME_COUNT is below the free limit: with count 0 and
            // limit 1 the difference is -1, so the price icon and number are hidden and only the
            // free tip shows.
            if (_m_wCurrencyIcon != null)
            {
                _m_wCurrencyIcon.hideWnd();
            }

            // Scaling to 0 hides the cost number without disabling its object; the paid branch
            // restores scale 1.
            ALUGUICommon.setUIObjScale(wnd.costCurrencyNum, 0f);
        }  
        else
        {
            // Paid branch: count 1 with limit 1 gives 0, so from the first non-free rename on the
            // tip text is turned off and the price is shown instead.
            ALUGUICommon.setGameObjDisable(wnd.changeNameTipsText);

            if (_m_wCurrencyIcon != null && _m_dRenameCost != null)
            {
                _m_wCurrencyIcon.setTexture(_m_dRenameCost.resIcon);
                _m_wCurrencyIcon.showWnd();
            }

            ALUGUICommon.setUIObjScale(wnd.costCurrencyNum, 1f);
            //货币文字        
            ALUGUICommon.setLabelTxt(wnd.costCurrencyNum, _m_dRenameCost.num.ToString());

            // Recoloured on every refresh because the player's balance can change between shows.
            _setCostTextColor();

        }
    }

    /// <summary>
    /// 设置货币消耗颜色
    /// </summary>
    private void _setCostTextColor()
    {
        // White when the balance covers num, red otherwise; this check passes false as the third
        // argument, while the confirm handler passes true for the same check.
        bool _isResourceEnough = WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)_m_dRenameCost.subId, _m_dRenameCost.num, false);

        if (_isResourceEnough)
        {
            ALUGUICommon.setUIObjColor(wnd.costCurrencyNum, Color.white);
        }
        else
        {
            ALUGUICommon.setUIObjColor(wnd.costCurrencyNum, Color.red);
        }
    }


    /// <summary>
    /// Checks run in order: empty name, illegal characters, then same as the current name. Each
    /// failure shows a centre tip, plays the shake animation and stops. After that, the same
    /// RENAME_COUNT test as _refreshWnd picks the free or paid path.
    /// </summary>
    private void _onclickComfirmBtn(GameObject _go)
    {
        if (wnd == null || wnd.userName == null)
        {
            return;
        }

        //新名称不能为空
        if (string.IsNullOrEmpty(wnd.userName.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*name_can_not_be_null"));
            _reNameErrorShow();
            return;
        }

        //如果玩家起的字符串中包含特殊关键字 就算不合法 不通过  目前是跟着IconName查询过滤规则
        if(WCGSingleton<WCGCharacterDetermineMgr>.instance.isPlayerNameIllegal(wnd.userName.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_special_characters"));
            _reNameErrorShow();
            return;
        }

        //二者名字一样不让更改
        if(wnd.userName.text.Equals(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*new_name_same_old_name"));
            _reNameErrorShow();
            return;
        }

        if ((Int64)(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.RENAME_COUNT] - WCGSingleton<WCGRefCoreMgr>.instance.general.max_free_change_name_num) >= 0)
        {
            //判断当前货币是否充足
            if(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)_m_dRenameCost.subId, _m_dRenameCost.num, true))
            {
                // The prompt opens only when the currency check succeeds; otherwise nothing more
                // happens here. Cancel has a null callback, so it only closes the prompt, while
                // confirm sends the rename request and rolls the UI queue back.
                WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm_payment_purchase", _m_dRenameCost.num, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + (EWCGCurrency)_m_dRenameCost.subId)), 
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"),
                null,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"),
                () =>
                {
                    WCGSingleton<WCGPlayerMgr>.instance.RequestRename(wnd.userName.text);

                    WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
                }
                );
            }
        }
        else
        {
            // Free rename: the request goes out immediately with no prompt, then the window is
            // closed through the UI queue.
            WCGSingleton<WCGPlayerMgr>.instance.RequestRename(wnd.userName.text);

            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }

      
    }

    private void _onClickRandomBtn(GameObject _go)
    {
        if(wnd == null || wnd.userName == null)
        {
            return;
        }

        // Replaces whatever was typed; the generated name still goes through the confirm checks.
        wnd.userName.text = WCGSingleton<WCGPlayerMgr>.instance.getRandomName();

    }

    private void _onClickCloseBtn(GameObject _go)
    {
        if (wnd == null )
        {
            return;
        }

        // Passes the WCGGUIAddQueueChangePlayerNameNode type to the queue rollback, unlike the
        // confirm path, which calls DoUIRollBackByEsc without a type.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIAddQueueChangePlayerNameNode));
    }


    /// <summary>
    /// 命名错误 显示抖动报错
    /// </summary>
    private void _reNameErrorShow()
    {
        if(wnd == null || wnd.reNameAnimation == null)
        {
            return;
        }

        // Skipped silently if the mono has no animation assigned, so validation still works
        // without the shake.
        wnd.reNameAnimation.Play();
    }

    private void _onPlayerInfoChg(params object[] _objs)
    {
        // Any ON_PLAYER_NAME_CHANGE message hides the window, whatever its arguments.
        hideWnd();
    }
}
