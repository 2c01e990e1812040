/*
 * Building replace addition scene. Entering loads all card replace objects, quitting discards
 * them, and EnterScene picks which replace window to show once the scene is inited.
 */
using GarvaFen;

public class WCGGGUIAddSceneBuildingReplace : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuildingReplace>
{

	protected override void _onEnterScene()
	{
		WCGGGUICardReplaceWndMgr.instance.loadAllObj(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUICardReplaceWndMgr.instance.discardAllObj();
	}

	protected override void _onSceneInited()
	{

	}

	public void EnterScene(EWCGReplaceBuildingType _type)
	{
		if (isEntered == false)
		{
			enterScene();
		}

		regInitDelegate(() =>
		{
			// ACTOR shows the plain replace window. Every other type uses the hero window, which
			// also gets refreshWindow after showing.
			if (_type == EWCGReplaceBuildingType.ACTOR)
			{
				WCGGGUIWndBuildingReplace.instance.showWnd();
			}
			else
			{
				WCGGGUIWndHeroBuildingReplace.instance.showWnd();
				WCGGGUIWndHeroBuildingReplace.instance.refreshWindow();
			}
		});
	}
}
