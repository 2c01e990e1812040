/// <summary>
/// Serializable row keyed by a currency type that describes where to send the player to get more of
/// it. It either runs a list of tutorial effects or opens the UI view go_to, and lock_fun_type
/// gates both. dealResNotEnoughGoTo is for shortages: it can ask for confirmation first, and it
/// shows a "not enough" tip when there is nowhere to go. dealGoTo navigates directly and shows no
/// such tip.
/// </summary>
[System.Serializable]
public class WCGPlayerResObj : GarvaFen._IALBasicRefObj {
    public EWCGCurrency type;
    public EWCGUIViewType go_to;
    public string go_to_check_tip;
    public EWCGLockFuncType lock_fun_type;
    public System.Collections.Generic.List<WCGTutorialEffectSerializeInfo> go_to_deal_info_list;
    public WCGPlayerResObj() {
    }
    public void dealResNotEnoughGoTo(bool _needCheckTip) {
        // Tip naming the currency through its uniform-table entry; it shows nothing if the
        // currency has no entry.
        System.Action dealCanNotGoTo = () => {
            WCGSOUniformRefObj uRef = WCGUniformRefMgr.instance.getUniformRef(EWCGItemType.CURRENCY, (int)type);
            if (uRef == null) {
                return;
            }
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*player_res_not_enough", WCGSingleton<WCGTextTranslate>.instance.getLanguage(uRef.name)));
        };
        // For gems, if either the recharge function or the recharge shop is disabled, only the tip
        // is shown.
        if (type == EWCGCurrency.GEM) {
            if (!WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(EWCGPHPGameFunctionId.GF_RECHARGEFUNCTION) || !WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(EWCGPHPGameFunctionId.GF_RECHARGESHOP)) {
                dealCanNotGoTo.Invoke();
                return;
            }
        }
        System.Action comfirmAction = () => {
            // The unlock-soon text key is built from the enum name and formatted with the required
            // unlock level.
            if (lock_fun_type != EWCGLockFuncType.NONE && !WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(lock_fun_type)) {
                WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_soon_" + lock_fun_type), WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(lock_fun_type)));
                return;
            }
            // The tutorial effect list takes precedence over go_to. Logic time comes from the
            // battle stage when one exists and is 0 otherwise.
            if (go_to_deal_info_list != null && go_to_deal_info_list.Count > 0) {
                long curLogicTime = _AWCGGStageBattle.instance != null ? _AWCGGStageBattle.instance.BattleMgr._nextLogicTimeMS : 0;
                WCGTutorialEffectDealMgr.instance.dealTutorialEffect(go_to_deal_info_list, null, curLogicTime);
            } else {
                if (go_to != EWCGUIViewType.NONE && WCGGStageMain.instance.judgeViewEnterEnable(go_to)) {
                    // No view is queued when the player is already on the target view.
                    if (go_to != _AWCGBasicUIScene.curWCGUIViewType) {
                        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(go_to));
                    }
                } else {
                    dealCanNotGoTo.Invoke();
                }
            }
        };
        if (!_needCheckTip) {
            comfirmAction.Invoke();
        } else {
            // Checks beforehand whether any destination exists and skips the dialog if not. The
            // lock check is not made here, so a locked function is still offered the dialog and
            // reports the lock only after confirming.
            if ((go_to_deal_info_list == null || go_to_deal_info_list.Count <= 0) && (go_to == EWCGUIViewType.NONE || !WCGGStageMain.instance.judgeViewEnterEnable(go_to))) {
                dealCanNotGoTo.Invoke();
            } else {
                // Cancel has no action, while confirm runs comfirmAction.
                WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage(go_to_check_tip), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"), comfirmAction);
            }
        }

    }
    /// <summary>
    /// Same steps as comfirmAction, except that an unreachable view does nothing instead of showing
    /// the tip.
    /// </summary>
    public void dealGoTo() {
        if (lock_fun_type != EWCGLockFuncType.NONE && !WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(lock_fun_type)) {
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_soon_" + lock_fun_type), WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(lock_fun_type)));
            return;
        }
        if (go_to_deal_info_list != null && go_to_deal_info_list.Count > 0) {
            long curLogicTime = _AWCGGStageBattle.instance != null ? _AWCGGStageBattle.instance.BattleMgr._nextLogicTimeMS : 0;
            WCGTutorialEffectDealMgr.instance.dealTutorialEffect(go_to_deal_info_list, null, curLogicTime);
        } else {
            if (go_to != EWCGUIViewType.NONE && WCGGStageMain.instance.judgeViewEnterEnable(go_to)) {
                if (go_to != _AWCGBasicUIScene.curWCGUIViewType) {
                    WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(go_to));
                }
            }
        }
    }

    public long _refId {
        get {
            // The key is the currency enum's integer value.
            return (int)type;
        }
    }
}
