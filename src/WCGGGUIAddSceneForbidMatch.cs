
public partial class WCGGGUIAddSceneForbidMatch : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneForbidMatch>
{

}

// EOF

public partial class WCGGGUIAddSceneForbidMatch
{
	// Protected Methods (基类重载)
	protected override void _onEnterScene()
	{
		// Loads all objects of the forbid-match window manager, with setSceneInited as the
		// callback.
		WCGGGUIFobidMatchWndMgr.instance.loadAllObj(setSceneInited);
	}
	
	protected override void _onQuitScene()
	{
		WCGGGUIFobidMatchWndMgr.instance.discardAllObj();
	}
	
	protected override void _onSceneInited()
	{
		// The window is initialised with the player's forbid time only here, after loading is
		// done.
		WCGGGUIWndForbidMatch.instance.init(WCGSingleton<WCGPlayerMgr>.instance.forbidTime());
	}
}
