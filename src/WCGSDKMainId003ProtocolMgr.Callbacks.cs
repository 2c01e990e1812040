/*
 * Handles SDK replies about payment: whether to use the platform pay window, a purchase request,
 * the order id, the channel price lookup, pay checking, and whether the order id is made locally.
 * Each dealer forwards to the singleton WCGSDKMainId003ProtocolMgr. onFail sends false and empty
 * values, and onSuc parses the JSON reply with LitJson when the reply carries data. Integer flags
 * become booleans by comparing them with 1. For the yes/no queries, a null parse is still reported
 * as a successful call whose answer is false, unlike the order-id reply, which reports failure.
 */
using UnityEngine;
using LitJson;


//返回是否调用平台独立充值界面
public class WCGSDK2GC_003_001_RetIsUsePlatformPayWnd : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	// 
	// {
	// isUsePlatformPayWnd:是否调用平台独立充值界面 1：有用此独立充值界面  0：无用此充值界面
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retIsUsePlatformPayWnd(false,false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSDKReturn_IsUsePlatformPayWnd _ret = JsonMapper.ToObject<WCGSDKReturn_IsUsePlatformPayWnd> (_res);
		
		
		if (_ret != null) {
			
			
			// isUsePlatformPayWnd is 1 or 0 per the format; only 1 gives true, so 2 or a missing
			// key gives false.
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retIsUsePlatformPayWnd(true ,_ret.isUsePlatformPayWnd == 1);
		} 
		else 
		{
			// The first argument stays true here: the call counts as done and the platform window
			// is simply not used.
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retIsUsePlatformPayWnd(true, false);
		}
		
		
	}
	
}

//是否调用平台独立充值界面返回
public class WCGSDKReturn_IsUsePlatformPayWnd
{
			
	public int isUsePlatformPayWnd;
	
}

	//请求购买道具
public class WCGSDK2GC_003_002_RetBuyGoods : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retBuyGoods(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retBuyGoods(true);
	}
	
}

	
//请求返回关联ID
public class WCGSDK2GC_003_003_RetGameOrderId : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	//{
	//orderId: 游戏方订单号
	//sdkValue : 第三方类表声明透传字段（没有返回 NULL）
	//}
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retGameOrderId(false,null,null,null);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSDKReturn_GameOrderId _ret = JsonMapper.ToObject<WCGSDKReturn_GameOrderId> (_res);
		
		
		if (_ret != null) {
			
			
			// The fourth argument is string.Empty on success and null on failure, so the two cases
			// differ in it as well as in the flag.
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retGameOrderId(true ,_ret.orderId,_ret.sdkValue,string.Empty);
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retGameOrderId(false,null,null,null);
		}
		
		
	}
	
}


//关联渠道返回
public class WCGSDKReturn_GameOrderId
{

	public string orderId;
	
	public string sdkValue;
	
}

// 查询是否配有渠道的价格
public class WCGSDK2GC_003_004_RetIsHaveSDKShowPrice : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// isHaveSDKShowPrice:是否调用此接口 1：存在  0：不存在
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retIsHaveSDKShowPrice(false,false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSDKReturn_IsHaveSDKShowPrice _ret = JsonMapper.ToObject<WCGSDKReturn_IsHaveSDKShowPrice> (_res);
		
		
		if (_ret != null) {
			
			
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retIsHaveSDKShowPrice(true ,_ret.isHaveSDKShowPrice == 1);
		} 
		else 
		{
			// A null parse counts as a done call with no channel price, the same as
			// isHaveSDKShowPrice 0.
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retIsHaveSDKShowPrice(true, false);
		}
		
		
	}
	
}


public class WCGSDKReturn_IsHaveSDKShowPrice
{
	
	public int isHaveSDKShowPrice;
	
}

// 请求获取渠道的商品价格
public class WCGSDK2GC_003_005_RetSDKShowPrice : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// sdkShowPrice:渠道的价格
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retSDKShowPrice(false,null);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSDKReturn_SDKShowPrice _ret = JsonMapper.ToObject<WCGSDKReturn_SDKShowPrice> (_res);
		
		
		if (_ret != null) {
			
			
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retSDKShowPrice(true ,_ret.sdkShowPrice);
		} 
		else 
		{
			// Success with a null price: the true flag alone does not promise a usable price
			// string.
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retSDKShowPrice(true, null);
		}
		
		
	}
	
}

public class WCGSDKReturn_SDKShowPrice
{
	
	public string sdkShowPrice;
	
}

//校验论坛支付结果返回
public class WCGSDK2GC_003_006_RetSDKCheckPay : _IWCGSDKCallbackDealer
{
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retSDKCheckPay(false);
		
	}
	
	public void onSuc (string _res)
	{
		
		WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retSDKCheckPay(true);
	}
	
}


/// <summary>
/// 是否本地生成订单号返回
/// </summary>
public class WCGSDK2GC_003_007_RetIsGetGameOrderId : _IWCGSDKCallbackDealer
{		
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retIsGetGameOrderId(false,false);
		
	}
	
	public void onSuc (string _res)
	{        		
		WCGSDKReturn_IsGetGameOrderId _ret = JsonMapper.ToObject<WCGSDKReturn_IsGetGameOrderId> (_res);

		if (_ret != null) {
	
			// Only the value 1 yields true; a null parse below still reports a done call with the
			// answer false.
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retIsGetGameOrderId(true ,_ret.IsGetGameOrderId==1);
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.retIsGetGameOrderId(true, false);
		}
		
		
	}
}
public class WCGSDKReturn_IsGetGameOrderId
{
	public int IsGetGameOrderId;	
}
