/*
 * Describes a payment platform row keyed by its platform type, with the address of the order-id
 * endpoint and of the payment endpoint. A set class names the plat_refdata bundle and the
 * "app_pay_platform" object for these rows.
 */
using System;
using UnityEngine;
using GarvaFen;

//控制逻辑的支付平台基础信息表
[Serializable]
public class LANRARIAAppPayPlatformRefObj : _IALBasicRefObj
{    
    public EWCGAppPayPlatformType type;// 支付平台类型
    public string gameOrderId_address;// 获取游戏内的商户订单号的接口地址
    public string pay_address;// 平台的支付接口地址

	public long _refId 
	{
        get
		{
            return (int)type;
        }
    }
}

public class WCGSOAppPayPlatformRefSet : _TALSOBasicRefSet<LANRARIAAppPayPlatformRefObj>
{
	public static string assetPath 
	{
		get
		{
			return "refdata/plat_refdata.unity3d";
		}
	}

	public static string objName 
	{
		get
		{
            return "app_pay_platform";
		}
	}
}
