/*
 * Addition scene for notices shown before play. Entering loads all objects through the
 * before-notice window manager, and EnterScene shows the notice window with the given notice after
 * init.
 */
using GarvaFen;

public class WCGGGUIAddSceneBefroeNotice : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBefroeNotice>
{

	protected override void _onEnterScene()
	{
		WCGGGUIBeforeNoticeWndMgr.instance.loadAllObj(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIBeforeNoticeWndMgr.instance.discardAllObj();
	}

	protected override void _onSceneInited()
	{

	}

	public void EnterScene(NoticeInfo _notice)
	{
		if (isEntered == false)
		{
			enterScene();
		}

		// The delegate is registered even when the scene was already entered, unlike the guarded
		// enterScene, so each call passes its own notice.
		regInitDelegate(() =>
		{
			WCGPGUIWndNotice.instance.showWnd();
			WCGPGUIWndNotice.instance.refreshWindow(_notice);
		});
	}
}
