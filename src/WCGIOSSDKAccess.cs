/*
 * iOS version of the SDK access interface: it logs an empty or null request string but sends
 * nothing.
 */
using UnityEngine;

using YouMe;
using LitJson;
using YIMEngine;

// IOS版本暂时先做成空方法，暂时不做处理
public class WCGIOSSDKAccess : WCGSDKAccessInterface
{
    public WCGIOSSDKAccess() { }

    public void connectUnityToSDK(string _jsonStr)
    {
        if (_jsonStr == null || _jsonStr.Length < 1)
        {
            Debug.LogError(" connectUnityToSDK _jsonStr is null");
        }
    }
}
