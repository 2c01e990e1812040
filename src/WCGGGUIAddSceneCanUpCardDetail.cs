/*
 * Addition scene for the detail of a card that can be upgraded. It loads the detail window on
 * enter, shows it on init, and discards it on quit.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneCanUpCardDetail : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCanUpCardDetail>
{

	protected override void _onEnterScene()
	{
		WCGGGUIWndCanUpCardItemDetail.instance.load(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndCanUpCardItemDetail.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGGGUIWndCanUpCardItemDetail.instance.showWnd();
	}

	/// <summary>
	/// No null check: the card info goes straight into the enter delegate, which fills the detail
	/// window.
	/// </summary>
	public void EnterScene(WCGCardInfo _cardInfo)
	{
		enterScene();
		regEnterDelegate(() =>
		{
			WCGGGUIWndCanUpCardItemDetail.instance.setUpCardDetail(_cardInfo);
		});
	}
}
