/*
 * Card purchase addition scene: it loads the buy card window on enter, shows it on init and
 * discards it on quit.
 */
using GarvaFen;

public class WCGGGUIAddSceneBuyCard : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyCard>
{

	protected override void _onEnterScene()
	{
		WCGGGUIWndBuyCard.instance.load(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndBuyCard.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGGGUIWndBuyCard.instance.showWnd();
	}
}
