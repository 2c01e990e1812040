using UnityEngine;

/// <summary>
/// Shared settings of the platform (login) side: the login scene, its camera and the texture a
/// window shows while its own is loading. Loaded from the platform settings bundle.
/// </summary>
[System.Serializable]
public class WCGPSOLoginCommonInfo : ScriptableObject
{
    public static string assetPath
    {
        get
        {
            return "settings/plat_common_info.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "login_common_info";
        }
    }

    public WCGPSceneIndex loginSceneIndex;
    public WCGCameraSettingInfo cameraSettingInfo;
    public Texture2D defaultTexture;
}
