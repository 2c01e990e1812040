/// <summary>
/// Shows the card info window for a tutorial step. The effect's cardId is looked up in
/// WCGCardInfoMgr; when it is found and the window is not already showing, a card info node is
/// added to the GUI queue manager.
/// </summary>
public class TutorialEffClientOpenCardInfoDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_OPEN_CARD_INFO;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectOpenCardInfo wcgInfo = _effectInfo as WCGTutorialEffectOpenCardInfo;
		WCGCardInfo cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo (wcgInfo.cardId);
		if (cardInfo == null)
			return;
		
		if (WCGGGUIWndCardInfo.instance.isShow == false)
		{
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode (new WCGGUIWndQueueCardInfoNode (cardInfo));
		}
	}
}
