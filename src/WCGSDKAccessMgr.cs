/*
 * Carries requests from game code to the native SDK and carries its replies back. A request
 * registers its optional dealer with WCGSDKCallbackMgr to get a serial. _makeRealData then packs
 * the serial and ids into JSON for the platform access object. Replies arrive as JSON in
 * connectSDKToUnity and go, by their callback value, to the one-shot request dealers or to the
 * SDK-to-Unity dealers.
 */
using System;
using UnityEngine;

using YouMe;
using LitJson;
using YIMEngine;


public class WCGSDKAccessMgr : WCGSingleton<WCGSDKAccessMgr>
{
    private WCGSDKAccessInterface _m_wSDKAccessInterface;

    public WCGSDKAccessMgr()
    {
        // The constructor always creates the Android access object.
        _m_wSDKAccessInterface = new WCGAndroidSDKAccess();
    }

    public void connectUnityToSDK(byte _mainId, byte _subId, _IWCGSDKCallbackDealer _callback, object _obj = null)
    {
        if (_m_wSDKAccessInterface != null)
        {
            int callbackSerialize = 0;

            if (_callback != null)
            {
                callbackSerialize = WCGSingleton<WCGSDKCallbackMgr>.instance.regCallback(_callback);
            }
            else
            {
                // -1 marks a request sent without a dealer.
                callbackSerialize = -1;
            }

            _m_wSDKAccessInterface.connectUnityToSDK(_makeRealData(_mainId, _subId, callbackSerialize, _obj));
            
        }
        else
        {
            Debug.LogError("WCGSDKAccessMgr _m_wSDKAccessInterface is null");
        }
    }

    public void connectSDKToUnity(string _jsonStr)
    {
        try
        {
            WCGSDKCallBackData sdkCallBackData = JsonMapper.ToObject<WCGSDKCallBackData>(_jsonStr);

            if (sdkCallBackData == null)
            {
                Debug.LogError("Get SDK Return Data Error! data: " + _jsonStr);
                return;
            }

            // Values 1 to 99999 are serials from WCGSDKCallbackMgr. Anything else, such as 300007
            // for mainId 3 and subId 7, is a WCGSDKToUnityCallBackMgr key. A reply carrying -1
            // takes the first branch, finds no entry and is logged.
            if (sdkCallBackData.callback != 0 && sdkCallBackData.callback < 100000)
            {
                // popCallbackDealer removes the entry, so each request dealer answers at most one
                // reply.
                _IWCGSDKCallbackDealer sdkCallbackDelear = WCGSingleton<WCGSDKCallbackMgr>.instance.popCallbackDealer(sdkCallBackData.callback);

                if (sdkCallbackDelear == null)
                {
                    Debug.LogError("Get Callback Dealer Error! data: " + _jsonStr);
                    return;
                }

                if (sdkCallBackData.errorcode != 0)
                {
                    sdkCallbackDelear.onFail(sdkCallBackData.errorcode, sdkCallBackData.data);
                }
                else
                {
                    sdkCallbackDelear.onSuc(sdkCallBackData.data);
                }
            }
            else
            {
                _IWCGSDKToUnityCallbackDealer sdkToUnityCallbackDealer = WCGSingleton<WCGSDKToUnityCallBackMgr>.instance.popCallbackDealer(sdkCallBackData.callback);

                if (sdkToUnityCallbackDealer == null)
                {
                    Debug.LogError("Get Callback Dealer Error! data: " + _jsonStr);
                    return;
                }

                sdkToUnityCallbackDealer.sdkToUnity(sdkCallBackData.data);
            }
        }
        catch (Exception _e)
        {
            // Malformed JSON and exceptions thrown by a dealer end here; they are logged and not
            // rethrown.
            Debug.LogError("Get SDK Return Data Error! data: " + _jsonStr);
            Debug.LogError("Error Msg: " + _e.Message);
        }
    }

    private string _makeRealData(byte _mainId, byte _subId, int _callbackSerialize, object _obj)
    {
        JsonData jData = new JsonData();

        jData["mainId"]     = (int)_mainId;
        jData["subId"]      = (int)_subId;
        jData["callback"]   = _callbackSerialize;

        if (_obj == null)
        {
            // The data field is always a string: empty when there is no payload, otherwise the
            // object's JSON text nested as a string value.
            jData["data"] = string.Empty;
        }
        else
        {
            jData["data"]   = JsonMapper.ToJson(_obj);
        }

        return JsonMapper.ToJson(jData);
    }
}

// jsonha解析为Dictionary较为耗费时间
public class WCGSDKCallBackData
{
    /// <summary>
    /// JsonMapper fills these by field name from the reply; connectSDKToUnity treats errorcode 0 as
    /// success.
    /// </summary>
    public int      errorcode;
    public int      callback;
    public string   data;
}
