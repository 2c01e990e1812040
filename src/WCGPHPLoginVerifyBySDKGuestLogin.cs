/*
 * Sends a guest-account login from a channel SDK to a PHP login server and reports the outcome
 * through a caller-supplied callback. The singleton login method checks its arguments, builds the
 * posted fields and posts them. The SDK JSON is URL-encoded, RSA-encrypted with the server's
 * public key and URL-encoded again. The fields are signed with an MD5 over the once-encoded
 * values, the app id and a sign key. The reply is read within the same call, parsed in
 * _onHttpPostCallBack and handed to _onLoginCallBack, which clears the shared busy flag and fires
 * the stored callback once.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// E玩家的渠道到S玩家的渠道游客账号登录
/// 注                     释：E玩家的渠道到S玩家的渠道游客账号登录
/// </summary>
public class WCGPHPLoginVerifyBySDKGuestLogin : WCGSingleton<WCGPHPLoginVerifyBySDKGuestLogin>
{
    /// <summary>
    /// Busy flag set once a request is accepted and cleared by _onHttpPostCallBack and
    /// _onLoginCallBack; while it is true, further login calls are turned away with LOGINING.
    /// </summary>
    private bool _m_bIsLogining;
    /// <summary>
    /// Copied into the loginType of each parsed reply so the caller can tell which platform the
    /// result belongs to.
    /// </summary>
    private EWCGAppLoginPlatformType _m_eLoginType;
    /// <summary>
    /// Caller's callback for the running request; _onLoginCallBack invokes it and then clears it,
    /// so each accepted request is answered through it at most once.
    /// </summary>
    private Action<EWCGPHPLoginVerifyCallBackType,PHPLoginCallBackData> _m_dOnLoginCallBack;
	
	public WCGPHPLoginVerifyBySDKGuestLogin()
	{
	}
	
	/// <summary>
	/// SDK游客账号登录验证接口
	/// </summary>
	/// <param name="_loginPostData">		登录服务器的验证地址数据*</param>
	/// <param name="_gamePleyerInfo">		游戏角色数据*</param>
	/// <param name="_sdkLoginJsonstr">		SDK登录回调返回的JSON数据,URL编码后的数据*</param>
	/// <param name="_callback">				接口回调</param>
	public void login(EWCGAppLoginPlatformType _loginType, EWCGPHPLoginOperationType _operationType, string _sdkAppId, WCGPHPGameDataObjectByLoginPostData _loginPostData, WCGPHPGameDataObjectByPlayerInfo _gamePleyerInfo, string _sdkLoginJsonstr, Action<EWCGPHPLoginVerifyCallBackType,PHPLoginCallBackData> _callback)
	{
		Debug.Log("lumo-----pcaccess- 调用WCGPHPLoginVerifyBySDKGuestLogin login()");
        // A null callback returns before the busy flag is touched, so nothing is reported and no
        // state changes.
        if (null == _callback)
        {
            Debug.LogError("lumo-----pcaccess-调用login接口失败,null == _loginCallBack");
            return;
        }
        // A concurrent call is answered with LOGINING through its own callback; the stored
        // callback of the running request is not replaced.
        if (_m_bIsLogining)
        {
            Debug.Log("lumo-----pcaccess-调用login接口失败,上一次登录操作还没完成，请等待");
            if (null != _callback)
            {
                _callback(EWCGPHPLoginVerifyCallBackType.LOGINING, null);
            }
            return;
        }
        // Flag, callback and platform are stored before the argument checks so every failed check
        // below can report through _onLoginCallBack, which also clears the flag.
        _m_bIsLogining = true;
        _m_dOnLoginCallBack = _callback;
        _m_eLoginType = _loginType;
		if (EWCGPHPLoginOperationType.NONE == _operationType)
		{
			Debug.LogError("lumo-----pcaccess-调用login接口失败，_operationType == EWCGPHPLoginOperationType.NONE");
            _onLoginCallBack(EWCGPHPLoginVerifyCallBackType.API_FAIL, null);
			return;
		}
		// A null app id becomes an empty string, so it adds nothing to the sign concatenation.
		if (null == _sdkAppId)
		{
			_sdkAppId = string.Empty;
		}
		if (null == _loginPostData)
		{
			Debug.LogError("lumo-----pcaccess-调用login接口失败，_loginPostData == null");
            _onLoginCallBack(EWCGPHPLoginVerifyCallBackType.API_FAIL, null);
			return;
		}
		if (string.IsNullOrEmpty(_sdkLoginJsonstr))
		{
			Debug.LogError("lumo-----pcaccess-调用login接口失败，string.IsNullOrEmpty(_sdkLoginJsonstr)");
            _onLoginCallBack(EWCGPHPLoginVerifyCallBackType.API_FAIL, null);
			return;
		}

		// Player info is URL-encoded twice: the once-encoded text goes into the sign and the
		// twice-encoded text is posted as player_info.
		string playerInfoJsonStr = _gamePleyerInfo.getPlayerInfoJsonStr();
		Debug.Log ("lumo-----pcaccess- playerInfoJsonStr:" + playerInfoJsonStr);
		string playerInfoJsonStrUrlEncodeStr = WCGPHPAccessToolByURLCode.encode(playerInfoJsonStr);
		Debug.Log ("lumo-----pcaccess- playerInfoJsonStrUrlEncodeStr:" + playerInfoJsonStrUrlEncodeStr);
		string playerInfoJsonStrUrlEncodeStrUrlEncodeStr = WCGPHPAccessToolByURLCode.encode(playerInfoJsonStrUrlEncodeStr);
		Debug.Log ("lumo-----pcaccess- playerInfoJsonStrUrlEncodeStrUrlEncodeStr:" + playerInfoJsonStrUrlEncodeStrUrlEncodeStr);

		Debug.Log ("lumo-----pcaccess- sdkloginjsonStr:" + _sdkLoginJsonstr);
		string sdkLoginJsonStrUrlEncodeStr = WCGPHPAccessToolByURLCode.encode(_sdkLoginJsonstr);
		Debug.Log ("lumo-----pcaccess- sdkLoginJsonStrUrlEncodeStr:" + sdkLoginJsonStrUrlEncodeStr);

		// The URL-encoded SDK JSON is encrypted with the RSA public key from _loginPostData. The
		// cipher text is then URL-encoded once for the sign and a second time for the posted
		// login_data.
		WCGPHPAccessToolByRSACryptoService rsa = new WCGPHPAccessToolByRSACryptoService(string.Empty, _loginPostData.rsaPublicKey);
		string sdkLoginJsonStrUrlEncodeStrRSAStr = rsa.encrypt(sdkLoginJsonStrUrlEncodeStr);
		Debug.Log("lumo-----pcaccess- sdkLoginJsonStrUrlEncodeStrRSAStr:" + sdkLoginJsonStrUrlEncodeStrRSAStr);

		string sdkLoginJsonStrUrlEncodeStrRSAStrUrlEncodeStr = WCGPHPAccessToolByURLCode.encode(sdkLoginJsonStrUrlEncodeStrRSAStr);
		Debug.Log("lumo-----pcaccess- sdkLoginJsonStrUrlEncodeStrRSAStrUrlEncodeStr:" + sdkLoginJsonStrUrlEncodeStrRSAStrUrlEncodeStr);
		string sdkLoginJsonStrUrlEncodeStrRSAStrUrlEncodeStrUrlEncodeStr = WCGPHPAccessToolByURLCode.encode(sdkLoginJsonStrUrlEncodeStrRSAStrUrlEncodeStr);
		Debug.Log("lumo-----pcaccess- sdkLoginJsonStrUrlEncodeStrRSAStrUrlEncodeStrUrlEncodeStr:" + sdkLoginJsonStrUrlEncodeStrRSAStrUrlEncodeStrUrlEncodeStr);


		// The sign uses the once-encoded forms, not the posted ones. For example, login part "A",
		// player part "B", app id "7" and key "K" give the MD5 of "AB7K" in lower case, which is
		// then URL-encoded.
		string _signStr = sdkLoginJsonStrUrlEncodeStrRSAStrUrlEncodeStr + playerInfoJsonStrUrlEncodeStr + _sdkAppId + _loginPostData.loginSignKey;//sign = (login_data + player_info + app_id +密钥)的md5值 

		string signMD5ToLower = WCGPHPAccessToolByMD5.getMD5(_signStr).ToLower();
		Debug.Log ("lumo-----pcaccess- signMD5ToLower:" + signMD5ToLower);

		string sign = WCGPHPAccessToolByURLCode.encode(signMD5ToLower);

		//创建数据
		IDictionary<string,string> postData = new Dictionary<string,string>(); // create Dictionary of name/value pairs for posting
		// These four keys are the whole request body; sign_type is the URL-encoded text "MD5".
		postData.Add("login_data",sdkLoginJsonStrUrlEncodeStrRSAStrUrlEncodeStrUrlEncodeStr);
		postData.Add("player_info",playerInfoJsonStrUrlEncodeStrUrlEncodeStr);
		postData.Add("sign_type", WCGPHPAccessToolByURLCode.encode("MD5"));
		postData.Add("sign",sign);
		
		Debug.Log("lumo-----pcaccess- postData:" + LitJson.JsonMapper.ToJson(postData));

		//发送请求并获取返回值
		HttpWebResponse _response;
		// If sending the post throws, the attempt ends with POST_DATA_FAIL, and _onLoginCallBack
		// clears the busy flag.
		try
		{
			_response = WCGSingleton<WCGPHPAccessToolByHttpPost>.instance.CreatePostHttpResponse(_loginPostData.loginSignUrl, postData);
		}
		catch(Exception)
		{
            _onLoginCallBack(EWCGPHPLoginVerifyCallBackType.POST_DATA_FAIL, null);
			return;
		}
		
		//读取返回信息
		Stream myResponseStream=_response.GetResponseStream();
		StreamReader myStreamReader=new StreamReader(myResponseStream,Encoding.UTF8);
		string retString=myStreamReader.ReadToEnd();
		//关闭资源
		_onHttpPostCallBack(retString);
		myStreamReader.Close();
		myResponseStream.Close();
	}

	private void _onHttpPostCallBack(string _retStr)
	{
        _m_bIsLogining = false;
		Debug.Log("lumo-----pcaccess- retStr:" + _retStr);
		
		// An empty or null body counts as a failed post, not a failed login.
		if (string.IsNullOrEmpty(_retStr))
		{
			Debug.Log("lumo-----pcaccess- 调用_onHttpPostCallBackBySDKTokenLogin接口失败，string.IsNullOrEmpty(_retStr)");
            _onLoginCallBack(EWCGPHPLoginVerifyCallBackType.POST_DATA_FAIL, null);
			return;
		}
		try
		{
            // The result starts as LOGIN_FAIL and becomes LOGIN_SUC only when state equals 1000.
            // The parsed data is passed on in both cases, so the caller can read the server's
            // reply on failure too.
            EWCGPHPLoginVerifyCallBackType _callbackType = EWCGPHPLoginVerifyCallBackType.LOGIN_FAIL;
			PHPLoginCallBackData _callbackData = LitJson.JsonMapper.ToObject<PHPLoginCallBackData>(_retStr);
            _callbackData.loginType = _m_eLoginType;
			if(null != _callbackData 
			   && _callbackData.state == 1000)
			{
                _callbackType = EWCGPHPLoginVerifyCallBackType.LOGIN_SUC;
			}             
			_onLoginCallBack(_callbackType, _callbackData);
		}
		catch(Exception)
		{
			// Any exception while parsing or tagging the reply is reported as POST_DATA_EXCEPTION
			// with null data.
			Debug.Log("lumo-----pcaccess- 调用_onHttpPostCallBack接口失败，解析PHP登录回调数据异常");
            _onLoginCallBack(EWCGPHPLoginVerifyCallBackType.POST_DATA_EXCEPTION, null);
		}
	}

    /// <summary>
    /// Common exit for every result: it clears the flag, calls the stored callback, then drops it
    /// so a later result cannot reach the same caller.
    /// </summary>
    private void _onLoginCallBack(EWCGPHPLoginVerifyCallBackType _callbackType, PHPLoginCallBackData _callbackData) { 
        Debug.Log("lumo-----pcaccess-调用_onLoginCallBack SDK登录验证回调接口，_callbackType=" + _callbackType);
        _m_bIsLogining = false;
        if (null != _m_dOnLoginCallBack)
        {
            _m_dOnLoginCallBack(_callbackType, _callbackData);
        }
        _m_dOnLoginCallBack = null; 
    }
}
