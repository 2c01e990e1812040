/// <summary>
/// Switches the shop scene to the tab given by the effect's shopType, but only when that scene is
/// already entered.
/// </summary>
public class TutorialEffClientSwitchShopTabDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.SWITCH_SHOP_TAB;
		}
	}
	
	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectTutorialSwitchShopTab wcgInfo = _effectInfo as WCGTutorialEffectTutorialSwitchShopTab;
		
		if (!_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.isEntered)
			return;

		// The scene is hidden first and shown again with the new shop type from the hide callback,
		// so showScene runs only once hideScene calls back.
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.hideScene (() =>
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.showScene (wcgInfo.shopType);
        });
	}
}
