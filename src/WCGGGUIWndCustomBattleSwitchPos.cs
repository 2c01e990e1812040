/*
 * Runs the slot exchange popup between two team members. refreshWnd fills member A with the source
 * uid and member B with the target uid, then shows either a cancel button to the source player or
 * agree and refuse buttons to anyone else. viewExchangeEnd refills both members and shows a
 * success or failure state that hides itself after a delay. Each button sends its protocol message
 * through the custom battle protocol manager and hides the window at once. _refreshView is the
 * single place that toggles the three buttons and the three state objects.
 */
using UnityEngine;

public class WCGGGUIWndCustomBattleSwitchPos : _AWCGGGUIBasicWnd<WCGGGUIMonoCustomBattleSwitchPos>
{
    private WCGGGUIWndCommonTeamMemberItem _m_wTeamMemberA;
    private WCGGGUIWndCommonTeamMemberItem _m_wTeamMemberB;
    /// <summary>
    /// Delay before the success or failure view hides itself. It starts at 2, is replaced by the
    /// view's closeEndViewTimeOut at init, and is then passed as-is to addMonoTask.
    /// </summary>
    private int _m_iCloseEndViewTimeOut = 2;

    /// <summary>
    /// Uses the ADDITION layer, unlike the NORMAL-layer windows in the other files.
    /// </summary>
    public WCGGGUIWndCustomBattleSwitchPos() : base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }
    public static WCGGGUIWndCustomBattleSwitchPos instance
    {
        get
        {
            if(null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCustomBattleSwitchPos();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCustomBattleSwitchPos.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCustomBattleSwitchPos.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onDiscard()
    {
        if(null != _m_wTeamMemberA)
        {
            _m_wTeamMemberA.discard();
        }
        _m_wTeamMemberA = null;

        if (null != _m_wTeamMemberB)
        {
            _m_wTeamMemberB.discard();
        }
        _m_wTeamMemberB = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wTeamMemberA != null)
            _m_wTeamMemberA.resetWnd();

        if (_m_wTeamMemberB != null)
            _m_wTeamMemberB.resetWnd();
    }

    /// <summary>
    /// Member items are shown with the window; their content comes from refreshWnd or
    /// viewExchangeEnd.
    /// </summary>
    protected override void _onShowWnd()
    {
        if (null != _m_wTeamMemberA)
            _m_wTeamMemberA.showWnd();

        if (null != _m_wTeamMemberB)
            _m_wTeamMemberB.showWnd();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnCancel, _onClickCancelBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnAgree, _onClickAgreeBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnRefuse, _onClickRefuseBtn);

        // A and B map to the source and target uids passed to refreshWnd and viewExchangeEnd.
        _m_iCloseEndViewTimeOut = wnd.closeEndViewTimeOut;
        _m_wTeamMemberA = new WCGGGUIWndCommonTeamMemberItem(wnd.memberA);
        _m_wTeamMemberB = new WCGGGUIWndCommonTeamMemberItem(wnd.memberB);
    }

    private void _onClickCancelBtn(GameObject _go)
    {
        // Cancel, agree and refuse each send one message and hide immediately, without waiting for
        // a reply.
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendCancelExchangeWithSlot();

        // 隐藏界面
        hideWnd();
    }

    private void _onClickAgreeBtn(GameObject _go)
    {
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendAgreeExchangeWithSlot();
        hideWnd();
    }

    private void _onClickRefuseBtn(GameObject _go)
    {
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendRejectWithSlot();
        hideWnd();
    }
    
    /// <summary>
    /// Each branch sets all six objects, so the chosen view fully replaces the previous state; a
    /// type not matched here leaves everything unchanged.
    /// </summary>
    private void _refreshView(EWCGCustomBattleSwitchViewType _viewType)
    {
        if (null == wnd)
            return;

        // Source player's view: only cancel, with the switching indicator.
        if(_viewType == EWCGCustomBattleSwitchViewType.CustomBattleSwitchViewType_CancelBtn)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnAgree, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnRefuse, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnCancel, true);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goSwitching, true);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goFailure, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goSuccess, false);
        }
        else if(_viewType == EWCGCustomBattleSwitchViewType.CustomBattleSwitchViewType_AgreeBtn)
        {
            // Other player's view: agree and refuse, with the switching indicator.
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnAgree, true);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnRefuse, true);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnCancel, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goSwitching, true);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goFailure, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goSuccess, false);
        }
        else if(_viewType == EWCGCustomBattleSwitchViewType.CustomBattleSwitchViewType_Success)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnAgree, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnRefuse, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnCancel, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goSwitching, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goFailure, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goSuccess, true);

            // The hide is scheduled rather than immediate, so the success state stays visible for
            // the timeout; nothing here cancels it if the window is shown again first.
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(
                GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() => { hideWnd(); })
                , _m_iCloseEndViewTimeOut);

        }
        else if(_viewType == EWCGCustomBattleSwitchViewType.CustomBattleSwitchViewType_Failure)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnAgree, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnRefuse, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnCancel, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goSwitching, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goFailure, true);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goSuccess, false);

            // Same delayed hide as success, so both end states close themselves.
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(
                GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() => { hideWnd(); })
                , _m_iCloseEndViewTimeOut);
        }
    }

    public void refreshWnd(int _timeOutSec, long _srcUId, long _targetUId)
    {
        if (_m_wTeamMemberA != null)
            _m_wTeamMemberA.refreshTeamMemberInfo(_srcUId);

        if (_m_wTeamMemberB != null)
            _m_wTeamMemberB.refreshTeamMemberInfo(_targetUId);

        // 根据是否是自己向前发起的判断要显示什么界面
        EWCGCustomBattleSwitchViewType viewType;
        // For example, with local UID 100, a request from 100 shows the cancel view and one from
        // 200 shows agree and refuse.
        if(_srcUId == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
        {
            viewType = EWCGCustomBattleSwitchViewType.CustomBattleSwitchViewType_CancelBtn;
        }
        else
        {
            viewType = EWCGCustomBattleSwitchViewType.CustomBattleSwitchViewType_AgreeBtn;
        }

        // The view is set before showWnd, so the window opens already in the right state.
        _refreshView(viewType);
        // 让窗口显示
        showWnd();
    }

    public void viewExchangeEnd(EWCGCusstomGameExchangeClose _reasonType, long _srcUId, long _targetUId)
    {
        if (_m_wTeamMemberA != null)
            _m_wTeamMemberA.refreshTeamMemberInfo(_srcUId);

        if (_m_wTeamMemberB != null)
            _m_wTeamMemberB.refreshTeamMemberInfo(_targetUId);

        // 根据关闭原因判断要显示什么界面
        EWCGCustomBattleSwitchViewType viewType;
        // Only AGREE leads to success; every other close reason shows the failure state.
        if (_reasonType == EWCGCusstomGameExchangeClose.AGREE)
        {
            viewType = EWCGCustomBattleSwitchViewType.CustomBattleSwitchViewType_Success;
        }
        else
        {
            viewType = EWCGCustomBattleSwitchViewType.CustomBattleSwitchViewType_Failure;
        }
        _refreshView(viewType);

        // The end state is shown whether or not refreshWnd opened the window earlier.
        showWnd();
    }

    /// <summary>
    /// Created with the class, so instance normally returns this object.
    /// </summary>
    private static WCGGGUIWndCustomBattleSwitchPos _g_instance = new WCGGGUIWndCustomBattleSwitchPos();
}
