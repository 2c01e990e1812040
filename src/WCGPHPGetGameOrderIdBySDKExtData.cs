/*
 * Collects SDK extension key/value pairs, seeded with the SDK type under "type", and serializes
 * them into one JSON object string.
 */
using System.Security.Cryptography;
using System.Collections.Generic;

/// <summary>
/// 请求游戏订单号SDK扩展数据
/// </summary>
public class WCGPHPGetGameOrderIdBySDKExtData
{	
	//SDKType
	private string _m_sSDKType;
	//扩展数据
	private IDictionary<string,string> _m_dParameters;

	public WCGPHPGetGameOrderIdBySDKExtData(string _sdkType)
	{
		_m_sSDKType = _sdkType;

		_m_dParameters = new Dictionary<string,string>();
		_m_dParameters.Add("type", _sdkType);
	}

	/// <summary>
	/// 添加数据
	/// </summary>
	/// <param name="_key">key</param>
	/// <param name="_value">value</param>
	public void addData(string _key, string _value)
	{
		if (null == _m_dParameters)
		{
			return;
		}

		// Dictionary.Add throws on a duplicate key, including a second "type".
		_m_dParameters.Add(_key, _value);
	}

	public string getSDKExtDataJsonStr()
	{
		if (null == _m_dParameters)
		{
			return null;
		}

		return LitJson.JsonMapper.ToJson(_m_dParameters);
	}
}
