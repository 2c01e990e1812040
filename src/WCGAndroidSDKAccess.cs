/*
 * Sends a JSON request string to the Android side by calling connectUnityToSDK on Unity's current
 * activity, which it gets through the UnityPlayer class.
 */
using UnityEngine;

using YouMe;
using LitJson;
using YIMEngine;


public class WCGAndroidSDKAccess : WCGSDKAccessInterface
{
    public WCGAndroidSDKAccess() { }

    public void connectUnityToSDK(string _jsonStr)
    {
        // Null or empty input is only logged, and the string is still passed to the Java call
        // below.
        if (_jsonStr == null || _jsonStr.Length < 1)
        {
            Debug.LogError(" connectUnityToSDK _jsonStr is null");
        }

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("connectUnityToSDK", _jsonStr);
            }
        }
    }
}
