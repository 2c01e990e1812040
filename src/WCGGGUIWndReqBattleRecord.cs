/*
 * Battle-record request window on the TOP layer. Its only behaviour is a cancel button, wired once
 * the view exists, that force-rolls back the UI queue by the WCGGGUIAddQueueReqBattleRecord node
 * type.
 */
using UnityEngine;

using GarvaFen;

public class WCGGGUIWndReqBattleRecord : _AWCGPGUIBasicWnd<WCGGGUIMonoRerBattleRecord>
{
	private static WCGGGUIWndReqBattleRecord             _g_instance = new WCGGGUIWndReqBattleRecord();

    public static WCGGGUIWndReqBattleRecord instance { get{ if( _g_instance == null ) { _g_instance = new WCGGGUIWndReqBattleRecord(); } return _g_instance; }}

    protected WCGGGUIWndReqBattleRecord() : base(EALUIWndLayer.TOP) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoRerBattleRecord.assetPath; } }
    protected override string _monoObjName   { get { return WCGGGUIMonoRerBattleRecord.objName;   } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {

    }

    protected override void _onDiscard()
    {

    }

    protected override void _onWndInitDone()
    {
        // Without a view the cancel button stays unwired.
        if(wnd == null)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.cancelBtn, _onCancelBtnClick);
    }

    private void _onCancelBtnClick(GameObject _go)
    {
        // Uses the forced roll-back by node type rather than the plain Esc roll-back that the
        // redeem window uses.
        WCGSingleton<WCGGUIQueueMgr>.instance.ForceDoUIRollBackByEscByType(typeof(WCGGGUIAddQueueReqBattleRecord));
    }
}
