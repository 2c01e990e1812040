
//////////////////////////////////////////////////////////////////////////
/// 副本详情界面的叠加场景类
public partial class WCGGGUIAddSceneDungeonDetail : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDungeonDetail>
{
    // Self Properties & Methods (本类属性和方法)
	// 初始化场景对象
	public void EnterScene(WCGDungeonDetailRefObj _dungeonDetailRef)
	{
		// If already entered, the detail is set at once; otherwise it is set from an enter
		// delegate registered after enterScene, not from an init delegate as in most of these
		// scenes.
		if(isEntered)
		{
			WCGGGUIWndDungeonDetail.instance.setDungeonDetail(_dungeonDetailRef);
		}
		else
		{
			enterScene();
			regEnterDelegate(()=>{WCGGGUIWndDungeonDetail.instance.setDungeonDetail(_dungeonDetailRef);});
		}
	}
}

// EOF

public partial class WCGGGUIAddSceneDungeonDetail
{
    // Protected Methods (基类重载)
    protected override void _onEnterScene()
    {
        // The window is loaded with setSceneInited as its callback, and it is shown in
        // _onSceneInited.
        WCGGGUIWndDungeonDetail.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndDungeonDetail.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndDungeonDetail.instance.showWnd();
    }
}
