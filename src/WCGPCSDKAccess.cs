/*
 * SDK access component whose connectUnityToSDK ignores every request.
 */
using UnityEngine;

using YouMe;
using LitJson;
using YIMEngine;


public class WCGPCSDKAccess : MonoBehaviour, WCGSDKAccessInterface
{
    public WCGPCSDKAccess() { }

    public void connectUnityToSDK(string _jsonStr)
    {
    }
}
