/*
 * Scene hook that loads the redeem-code window on entering, shows it once loading marks the scene
 * initialised, and discards it on quitting.
 */
using UnityEngine;

using GarvaFen;

public class WCGGGUIAddSceneRedeemCode : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRedeemCode>
{
	protected override void _onEnterScene()
	{
        WCGGGUIWndRedeemCode.instance.load(setSceneInited);
	}

	protected override void _onQuitScene()
	{
        WCGGGUIWndRedeemCode.instance.discard();
	}

	protected override void _onSceneInited()
	{
        WCGGGUIWndRedeemCode.instance.showWnd();
    }
}
