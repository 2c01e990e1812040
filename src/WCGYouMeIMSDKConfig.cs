/*
 * Holds the SDK version and app identity as static fields for other code to read; nothing here
 * validates them.
 */
using UnityEngine;

public class WCGYouMeIMSDKConfig {
    public WCGYouMeIMSDKConfig() {
    }

    public static string YouMeIMSDK_SDKVersion = "2.1.3.6217";
    public static int YouMeIMSDK_AppID = 0;
    public static string YouMeIMSDK_AppKey = "YOUR_APP_KEY";
    public static string YouMeIMSDK_AppSecret = "YOUR_APP_SECRET";

}
