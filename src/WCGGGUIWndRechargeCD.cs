/*
 * Singleton pop-up on the ADDITION layer for its prefab, whose only setup is binding the close
 * button in _onWndInitDone; its show, hide, reset and discard hooks do nothing.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndRechargeCD : _AWCGGGUIBasicWnd<WCGGGUIMonoRechargeCD> {
    private static WCGGGUIWndRechargeCD _g_instance = new WCGGGUIWndRechargeCD();

    /// <summary>
    /// Protected, so code outside subclasses reaches the window only through instance.
    /// </summary>
    protected WCGGGUIWndRechargeCD()
    : base(EALUIWndLayer.ADDITION) {
    }

    public static WCGGGUIWndRechargeCD instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndRechargeCD();
            }

            return _g_instance;
        }
    }

    protected override string _monoAssetPath {
        get {
            return WCGGGUIMonoRechargeCD.assetPath;
        }
    }

    protected override string _monoObjName {
        get {
            return WCGGGUIMonoRechargeCD.objName;
        }
    }

    protected override ALResourceCore _resourceCore {
        get {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd() {
    }

    protected override void _onHideWnd() {
    }

    protected override void _onReset() {
    }

    protected override void _onDiscard() {
    }

    protected override void _onWndInitDone() {
        // Without a loaded prefab, the close button is left unbound.
        if (wnd == null) {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }

    private void _onClickCloseBtn(GameObject _go) {
    }
}
