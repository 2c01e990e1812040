/*
 * Runs the local-push settings window, a lazily created singleton holding one double switch per
 * entry in the view's switch list. Each switch is tagged with an `EWCGLocalPushContentType`. A
 * click sets the switch state and saves it through `WCGSDKAPILocalPushMgr`. On show, `_refreshWnd`
 * reads every type's stored setting back into its switch. The `ALL` type also controls whether the
 * sub-settings group is visible.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndSettingsPush : _AWCGGGUIBasicWnd<WCGGGUIMonoSettingsPush>
{
    /// <summary>
    /// Created with the field initialiser and only cleared, never nulled, by discard, so the null
    /// checks below do not trigger in the shown code.
    /// </summary>
    private List<WCGGGUIWndCommonDoubleSwitch> _m_lSwitchItemList = new List<WCGGGUIWndCommonDoubleSwitch>();

    private static WCGGGUIWndSettingsPush _m_gInstance = null;
    //----------------------------------------------------------
    public WCGGGUIWndSettingsPush(EALUIWndLayer _layer)
        : base(_layer)
    {

    }
    //----------------------------------------------------------
    public static WCGGGUIWndSettingsPush instance
    {
        get
        {
            if (null == _m_gInstance)
            {
                _m_gInstance = new WCGGGUIWndSettingsPush(EALUIWndLayer.NORMAL);
            }

            return _m_gInstance;
        }
    }
    //---------------------------------------------------------------
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoSettingsPush.assetPath;
        }
    }
    //---------------------------------------------------------------
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoSettingsPush.objName;
        }
    }
    //---------------------------------------------------------------
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }
    //-------------------------------------------------------------
    protected override void _onDiscard()
    {
        // Discards each wrapper and clears the list for reuse by a later init.
        if (null != _m_lSwitchItemList)
        {
            for (int index = 0; index < _m_lSwitchItemList.Count; ++index)
            {
                _m_lSwitchItemList[index].discard();
            }
            _m_lSwitchItemList.Clear();
        }
    }
    //---------------------------------------------------------------
    protected override void _onHideWnd()
    {

    }
    //----------------------------------------------------------
    protected override void _onReset()
    {

    }
    //----------------------------------------------------------
    protected override void _onShowWnd()
    {
        _refreshWnd();
    }
    //----------------------------------------------------------
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.switchList )
        {
            WCGGGUIWndCommonDoubleSwitch _ut = null;
            for (int i = 0; i < wnd.switchList.Count; ++i)
            {
                // Entries are wrapped without a null check, unlike the feedback icons, so the
                // view's list is expected to hold only valid switches.
                _ut = new WCGGGUIWndCommonDoubleSwitch(wnd.switchList[i]);
                _ut.clickEvent = _onClickSwitch;
                _m_lSwitchItemList.Add(_ut);
            }
        }
    }
    //----------------------------------------------------------
    private void _onClickSwitch(WCGGGUIWndCommonDoubleSwitch _switchWnd, bool _isPush)
    {
        if (null == _switchWnd)
        {
            return;
        }

        // The switch is set to the clicked state here before the setting is saved.
        _switchWnd.setState(_isPush);

        // Turning the `ALL` switch off hides the per-type sub-settings, and turning it on shows
        // them.
        if (_switchWnd.wnd.switchType == EWCGLocalPushContentType.ALL)
        {
            ALUGUICommon.setGameObjEnable(wnd.subSettingsRoot, _isPush);
        }

        // Each click saves only its own content type. Child switches keep their stored values when
        // `ALL` changes.
        WCGSingleton<WCGSDKAPILocalPushMgr>.instance.SetPushSettingByContentType(_switchWnd.wnd.switchType, _isPush);
    }
    //----------------------------------------------------------
    private void _refreshWnd()
    {
        if (null == _m_lSwitchItemList)
        {
            return;
        }

        bool isOpen = false;
        bool switchIsOpen = false;
        WCGGGUIWndCommonDoubleSwitch switchWnd = null;
        for (int i = 0; i < _m_lSwitchItemList.Count; ++i)
        {
            switchWnd = _m_lSwitchItemList[i];
            if (null == switchWnd)
            {
                continue;
            }

            // Stored state is the source of truth, and every switch is overwritten from it on
            // show.
            switchIsOpen = WCGSingleton<WCGSDKAPILocalPushMgr>.instance.GetPushSettingByContentType(switchWnd.wnd.switchType);
            switchWnd.setState(switchIsOpen);
            // If no switch has type `ALL`, `isOpen` stays false and the sub-settings group is
            // hidden.
            if (switchWnd.wnd.switchType == EWCGLocalPushContentType.ALL)
            {
                isOpen = switchIsOpen;
            }
        }

        ALUGUICommon.setGameObjEnable(wnd.subSettingsRoot, isOpen);
    }
    //---------------------------------------------------------------
    private WCGGGUIWndCommonDoubleSwitch _getSwitch(EWCGLocalPushContentType _type)
    {
        // Linear search that returns the first switch with a matching type, or null when none
        // matches.
        if (null == _m_lSwitchItemList)
        {
            return null;
        }

        for (int i = 0; i < _m_lSwitchItemList.Count; ++i)
        {
            if (_m_lSwitchItemList[i].wnd.switchType == _type)
            {
                return _m_lSwitchItemList[i];
            }
        }

        return null;
    }
}
