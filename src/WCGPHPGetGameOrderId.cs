/*
 * Requests a game order id from a PHP endpoint and reports the outcome through a caller-supplied
 * callback. getGameOrderId URL-encodes the order fields, signs some of them with an MD5 digest
 * plus a secret key, posts everything through WCGPHPAccessToolByHttpPost and reads the reply.
 * _onHttpPostCallBack turns the JSON reply into a result that _onGetGameOrderIdCallBack delivers.
 * A shared busy flag and stored callback allow one request at a time.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;

public class WCGPHPGetGameOrderId : WCGSingleton<WCGPHPGetGameOrderId>
{
    /// <summary>
    /// True from the moment a request is accepted until _onGetGameOrderIdCallBack runs; while set,
    /// new calls are turned away with GETING.
    /// </summary>
    private bool _m_bIsGeting;
    /// <summary>
    /// The caller's callback for the request in flight; cleared after it is invoked once.
    /// </summary>
    private Action<EWCGGetGameOrderIdCallBackType,string,string> _m_dOnGetGameOrderIdCallBack;
		
	public WCGPHPGetGameOrderId()
	{

	}

	/// <summary>
	/// 获取游戏订单号
	/// </summary>
	/// <param name="_sdkAppId">SDKAppId</param>
	/// <param name="_orderPostData">游戏发送给游戏服务器的支付全部数据</param>
	/// <param name="_sdkExtData">SDK扩展数据</param>
	/// <param name="_callback">接口回调</param>
	public void getGameOrderId(string _sdkAppId, WCGPHPGameDataObjectByOrderIdPostData _orderPostData, WCGPHPGetGameOrderIdBySDKExtData _sdkExtData, Action<EWCGGetGameOrderIdCallBackType, string, string> _callback)
	{
        Debug.Log("lumo-----pcaccess- 调用WCGPHPGetGameOrderId getGameOrderId（）" );
        if (null == _callback)
        {
            Debug.LogError("lumo-----pcaccess-调用getGameOrderId接口失败，null == _callback");
            return;
        }
        if (_m_bIsGeting)
        {
            Debug.Log("lumo-----pcaccess-调用getGameOrderId接口失败,上一次操作还没完成，请等待");
            if (null != _callback)
            {
                // GETING goes straight to the new caller, bypassing _onGetGameOrderIdCallBack, so
                // the pending request's flag and stored callback stay untouched.
                _callback(EWCGGetGameOrderIdCallBackType.GETING, null, null);
            }
            return;
        }
        _m_bIsGeting = true;
        _m_dOnGetGameOrderIdCallBack = _callback;
		
		// A null app id becomes an empty string, so app_id is still encoded, signed and posted,
		// just with no value.
		if (null == _sdkAppId)
		{
			_sdkAppId = string.Empty;
		}
		if (null == _orderPostData)
		{
			Debug.LogError("lumo-----pcaccess-调用getGameOrderId接口失败，null == _orderPostData");
            // Routed through _onGetGameOrderIdCallBack so the busy flag set above is cleared
            // again.
            _onGetGameOrderIdCallBack(EWCGGetGameOrderIdCallBackType.API_FAIL, null, null);
			return;
		}
		string adfrom = WCGPHPAccessToolByURLCode.encode(_orderPostData.adfrom1);
		string adfrom2 = WCGPHPAccessToolByURLCode.encode(_orderPostData.adfrom2);
		string gameid = WCGPHPAccessToolByURLCode.encode(_orderPostData.gameId);
		string sdkappid = WCGPHPAccessToolByURLCode.encode(_sdkAppId);
		string uid = WCGPHPAccessToolByURLCode.encode(_orderPostData.accountId);
		string cid = WCGPHPAccessToolByURLCode.encode(_orderPostData.playerId);
		string amount = WCGPHPAccessToolByURLCode.encode(_orderPostData.rmbMoney);
		string RechargeUSPrice = WCGPHPAccessToolByURLCode.encode(_orderPostData.usMoney);
		string crystal = WCGPHPAccessToolByURLCode.encode(_orderPostData.currency);
		string server_id = WCGPHPAccessToolByURLCode.encode(_orderPostData.serverId);
		string quantity = WCGPHPAccessToolByURLCode.encode(_orderPostData.num);
		string productid = WCGPHPAccessToolByURLCode.encode(_orderPostData.gameProductId);
		string carrier = WCGPHPAccessToolByURLCode.encode(_orderPostData.carrier);
		string platform = WCGPHPAccessToolByURLCode.encode(_orderPostData.platformId);
        string sdkproductid = WCGPHPAccessToolByURLCode.encode(_orderPostData.sdkProductId);
		string sdkextend = null;
		string gameextinfo = WCGPHPAccessToolByURLCode.encode(_orderPostData.gameExtInfo);
		
		// Signature source uses the encoded values in ascending key order, e.g.
		// "adfrom=a&adfrom2=b&amount=6&...&uid=42". RechargeUSPrice, gameextinfo and sdkextend are
		// posted but not signed. Any change in a key, its order or its value changes the digest.
		StringBuilder sb = new StringBuilder();
		sb.Append("adfrom=");
		sb.Append(adfrom);
		sb.Append("&adfrom2=");
	    sb.Append(adfrom2);
		sb.Append ("&amount=");
		sb.Append (amount);
		sb.Append ("&app_id=");
		sb.Append (sdkappid);
		sb.Append ("&carrier=");
		sb.Append (carrier);
		sb.Append ("&cid=");
		sb.Append (cid);
		sb.Append ("&crystal=");
		sb.Append (crystal);
		sb.Append("&gameid=");
		sb.Append(gameid);
		sb.Append ("&platform=");
		sb.Append (platform);
		sb.Append ("&productid=");
		sb.Append (productid);
		sb.Append ("&quantity=");
		sb.Append (quantity);
		sb.Append ("&sdkproductid=");
		sb.Append (sdkproductid);
		sb.Append ("&server_id=");
		sb.Append (server_id);
		sb.Append ("&uid=");
		sb.Append (uid);
		
		// The key follows the uid value with no separator, e.g. "...&uid=42" then the key.
		sb.Append(_orderPostData.rechargeSignKey);
		
		// getMD5 returns 32 uppercase hex characters; they are lowered before being URL-encoded as
		// sign.
		string signMD5ToLower = WCGPHPAccessToolByMD5.getMD5(sb.ToString()).ToLower();
		Debug.Log ("lumo-----pcaccess- signMD5ToLower:" + signMD5ToLower);
		
		string sign = WCGPHPAccessToolByURLCode.encode(signMD5ToLower);
		// Extension data is sent only when the object exists and its JSON is non-empty.
		if (null != _sdkExtData && !string.IsNullOrEmpty(_sdkExtData.getSDKExtDataJsonStr()))
		{		
			Debug.Log("lumo-----pcaccess- SDK扩展数据：" + _sdkExtData.getSDKExtDataJsonStr());
			sdkextend = WCGPHPAccessToolByURLCode.encode(_sdkExtData.getSDKExtDataJsonStr());
		}

		//创建数据
		IDictionary<string,string> postData = new Dictionary<string,string>(); // create Dictionary of name/value pairs for posting
		// Post fields go in insertion order, which need not match the signature order; each key is
		// added once, so Add does not throw.
		postData.Add("adfrom",adfrom);
		postData.Add("gameid",gameid);
		postData.Add("app_id",sdkappid);
		postData.Add("uid",uid);
		postData.Add("cid",cid);
		postData.Add("amount",amount);
		postData.Add("RechargeUSPrice",RechargeUSPrice);
		postData.Add("crystal",crystal);
		postData.Add("server_id",server_id);
		postData.Add("quantity",quantity);
		postData.Add("productid",productid);
		postData.Add("carrier",carrier);
		postData.Add("platform",platform);
		postData.Add("adfrom2",adfrom2);
		postData.Add("sdkproductid",sdkproductid);
		postData.Add("gameextinfo",gameextinfo);
		if (!string.IsNullOrEmpty(sdkextend))
		{
			postData.Add("sdkextend", sdkextend);	
		}
		postData.Add("sign",sign);

		Debug.Log("lumo-----pcaccess-请求游戏订单号 URL：" + _orderPostData.rechargeSignUrl);

		//发送请求并获取返回值
		HttpWebResponse _response = WCGSingleton<WCGPHPAccessToolByHttpPost>.instance.CreatePostHttpResponse(_orderPostData.rechargeSignUrl, postData);
		
		//读取返回信息
		Stream myResponseStream=_response.GetResponseStream();
		StreamReader myStreamReader=new StreamReader(myResponseStream,Encoding.UTF8);
		// The body is read as UTF-8 and parsed before the streams close, so the caller's callback
		// runs before getGameOrderId returns.
		string retString=myStreamReader.ReadToEnd();
		//关闭资源
		_onHttpPostCallBack(retString);
		myStreamReader.Close();
		myResponseStream.Close();
	}
	/// <summary>
	/// Empty reply gives POST_DATA_FAIL; an unparsable reply or any state but 1000 gives FAIL;
	/// state 1000 gives SUC with cporderid and sdkvalue.
	/// </summary>
	private void _onHttpPostCallBack(string _retStr)
	{
        Debug.Log("lumo-----pcaccess-游戏订单号请求回调 retStr：" + _retStr);
		if (string.IsNullOrEmpty(_retStr))
		{
			Debug.Log("lumo-----pcaccess- 调用_onHttpPostCallBack接口失败，string.IsNullOrEmpty(_retStr)");
			_onGetGameOrderIdCallBack(EWCGGetGameOrderIdCallBackType.POST_DATA_FAIL, null, null);
			return;
		}

		try
		{
			LitJson.JsonData _jsonData = LitJson.JsonMapper.ToObject(_retStr);
			if(null == _jsonData)
			{
				Debug.Log("lumo-----pcaccess- 解析PHP回调的游戏订单号数据异常");
				_onGetGameOrderIdCallBack(EWCGGetGameOrderIdCallBackType.FAIL, null, null);
				return;
			}

			// A missing or null state leaves 0, which falls into the FAIL branch.
			int state = 0;
			string gameOrderId = string.Empty;
			string sdkValue = string.Empty;

			// The LitJson cast throws if state is not a JSON integer, e.g. the string "1000", and
			// the catch below reports FAIL.
			if(_jsonData.Keys.Contains("state") && _jsonData["state"] != null)
				state = (int)_jsonData["state"];

			if(state == 1000) //SUC
			{
				// Missing cporderid or sdkvalue keeps the empty-string defaults, so SUC can carry
				// an empty order id.
				if(_jsonData.Keys.Contains("cporderid") && _jsonData["cporderid"] != null)
					gameOrderId = (string)_jsonData["cporderid"];

				if(_jsonData.Keys.Contains("sdkvalue") && _jsonData["sdkvalue"] != null)
					sdkValue = (string)_jsonData["sdkvalue"];
				           
				Debug.Log("lumo-----pcaccess- 调用_onHttpPostCallBack接口成功");
				_onGetGameOrderIdCallBack(EWCGGetGameOrderIdCallBackType.SUC, gameOrderId, sdkValue);
			}
			else
			{
				Debug.Log("lumo-----pcaccess- 解析PHP回调的游戏订单号数据失败");	
				_onGetGameOrderIdCallBack(EWCGGetGameOrderIdCallBackType.FAIL, null, null);
			}
		}
		catch(Exception)
		{
			Debug.Log("lumo-----pcaccess- 解析PHP回调的游戏订单号数据异常");	
			_onGetGameOrderIdCallBack(EWCGGetGameOrderIdCallBackType.FAIL, null, null);
		}
	}
    /// <summary>
    /// Single completion path: clears the busy flag, invokes the stored callback once, then drops
    /// it.
    /// </summary>
    private void _onGetGameOrderIdCallBack(EWCGGetGameOrderIdCallBackType _callbackType, string _gameOrderId, string _sdkValue) { 
        Debug.Log("lumo-----pcaccess-调用_onGetGameOrderIdCallBack 获取游戏订单号回调 _callbackType：" + _callbackType + " _gameOrderId:" + _gameOrderId + " _sdkValue:" + _sdkValue);
        _m_bIsGeting = false;
        if (null != _m_dOnGetGameOrderIdCallBack)
        {
            _m_dOnGetGameOrderIdCallBack(_callbackType, _gameOrderId, _sdkValue);
        }
        _m_dOnGetGameOrderIdCallBack = null; 
    }
}
