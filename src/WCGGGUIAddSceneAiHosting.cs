/*
 * Addition UI scene with one AI-hosting window. Entering loads it, a one-step counter turns its
 * load-done signal into setSceneInited, and _onSceneInited then shows the window.
 */
using GarvaFen;

using UnityEngine;

public class WCGGGUIAddSceneAiHosting : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAiHosting>
{
	public WCGGGUIAddSceneAiHosting()
	{

	}

	protected override void _onEnterScene()
	{
		ALStepCounter stepCounter = new ALStepCounter();
		stepCounter.chgTotalStepCount(1);
		stepCounter.regAllDoneDelegate(setSceneInited);

		WCGGGUIWndAiHosting.instance.load();
		WCGGGUIWndAiHosting.instance.regLoadDoneDelegate(stepCounter.addDoneStepCount);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndAiHosting.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGGGUIWndAiHosting.instance.showWnd();
	}
}
