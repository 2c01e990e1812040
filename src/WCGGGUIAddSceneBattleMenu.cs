/*
 * Battle menu addition scene that brings up a transparent background scene alongside the menu
 * window and shows the menu once both are ready. Quitting discards the menu and quits the
 * background.
 */
using GarvaFen;

public class WCGGGUIAddSceneBattleMenu : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>
{

	protected override void _onEnterScene()
	{
		// The counter expects two steps: one from the background's init delegate and one from the
		// menu's load-done delegate. Its all-done delegate is setSceneInited, so showWnd in
		// _onSceneInited waits for both.
		ALStepCounter stepCouter = new ALStepCounter();
		stepCouter.chgTotalStepCount(2);
		stepCouter.regAllDoneDelegate(setSceneInited);
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.enterScene();
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.regInitDelegate(stepCouter.addDoneStepCount);
		WCGGGUIWndBattleMenu.instance.load();
		WCGGGUIWndBattleMenu.instance.regLoadDoneDelegate(stepCouter.addDoneStepCount);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndBattleMenu.instance.discard();

		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();
	}

	protected override void _onSceneInited()
	{
		WCGGGUIWndBattleMenu.instance.showWnd();
	}
}
