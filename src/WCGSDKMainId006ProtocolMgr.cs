/*
 * Handles the SDK's push that a purchase has completed: it fills in any missing money amounts and
 * reports the purchase to both tracking paths of WCGSDKMainId004ProtocolMgr.
 */
using UnityEngine;
using LitJson;


//	调用总服充值成功返回
public class WCGSDK2GC_006_006_RetCompletedPurchased : _IWCGSDKToUnityCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	//  sdkProductId:商品ID
	//  usMoney:美元金额（渠道传）
	//  rmbMoney:人民币金额（渠道传）
	//  sdkExtInfo:拓展数据
	// }
	
	
	
	// 常规返回
	public void sdkToUnity(string _jsonStr)
	{
		
		WCGSDKReturn_CompletedPurchased _ret = JsonMapper.ToObject<WCGSDKReturn_CompletedPurchased> (_jsonStr);
		
		
		if (_ret != null) {
			
            // Amounts sent by the channel take precedence; empty or null ones fall back to the
            // goods config found by sdkProductId, and stay empty if no config exists.
            string rmbMoney = _ret.rmbMoney ?? string.Empty;
            string usMoney = _ret.usMoney ?? string.Empty;
			// 计算渠道返回的是否存在 货币金额,不存在查表找
			WCGPHPGameGoodsInfoConfig _temp = 	WCGSingleton<WCGPHPGoodsConfigMgr>.instance.getGoodsInfo(_ret.sdkProductId);
			
			if(string.IsNullOrEmpty(_ret.rmbMoney) && _temp != null)
			{
				rmbMoney = _temp.rmbMoney;	
			}
			if(string.IsNullOrEmpty(_ret.usMoney) && _temp != null)
			{
				usMoney = _temp.usMoney;
			}
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.reqADGameEvent(EWCGGameEventIndex.GE_PURCHASED, 0L, _ret.sdkProductId, rmbMoney, usMoney, _ret.sdkExtInfo);
            // The player UID is read from WCGPlayerMgr at this moment, so playerInfo has to be set
            // by the time a purchase completes.
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(),EWCGMivitoPHPEventIndex.PURCHASED,_ret.sdkProductId,true,false);
		} 

		
	}
}
public class WCGSDKReturn_CompletedPurchased
{
	public string sdkProductId { get; set; }
	
	public string rmbMoney { get; set; }
	
	public string usMoney { get; set; }

	public string sdkExtInfo { get; set; }
	
}
