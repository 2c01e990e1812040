/*
 * Updates a card skin, passes the result to the battle team settings, and presents skins that were
 * newly gained.
 */
using UnityEngine;
using ZALSALIO.p025_SkinOp;
/// <summary>
/// 025_003皮肤状态通知
/// </summary>
public class WCGGSSubDealer_025_003_RetUpdateSkinInfo : WCGSubDealer<ZALSALIO_025_003_RetUpdateSkinInfo>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_025_003_RetUpdateSkinInfo _msg)
	{
		if(_msg == null)
		{
			return;
		}

        bool isGet = false;
		WCGCardSkinInfo skinInfo = WCGSingleton<WCGCardSkinMgr>.instance.OnUpdateSkinInfo(_msg, out isGet);

		WCGSingleton<LANRARIABattleTeamSetting>.instance.onUpdateActorSkin(skinInfo);

		if(isGet && skinInfo != null)
		{

			// When the skin-get scene is already open, the skin is shown in it directly. Otherwise
			// a node is queued so the scene comes up through the UI queue.
			if(!_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardSkinGet>.instance.isEntered)
			{
				WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGGUIAddSceneCardSkinGetNode( skinInfo ) );
			}
			else
			{
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardSkinGet>.instance.showScene(skinInfo);
			}
		}
	}
}
