/// <summary>
/// Static voice SDK settings: version string, app id, app key and secret.
/// </summary>
public class WCGYouMeTalkSDKConfig {
	public static string YouMeTalkSDK_SDKVersion = "2.5.5.3779";
	public static int YouMeTalkSDK_AppID = 0;
    public static string YouMeTalkSDK_AppKey = "YOUR_APP_KEY";
    public static string YouMeTalkSDK_AppSecret = "YOUR_APP_SECRET";
}
