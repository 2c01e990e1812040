/*
 * Platform TD scene singleton that uses the platform resource core and, once inited, applies the
 * camera settings from the login common info.
 */
using UnityEngine;
using GarvaFen;

public class WCGPTDSceneNormal : _ATWCGBasicTDScene<WCGPTDSceneNormal>
{
    protected override ALResourceCore _resourceCore
    {
        get { return WCGPlatResCore.instance; }
    }

    protected override void _onSceneInited()
    {
        // 默认使用的相机配置信息
        WCGCameraController.instance.setCamera(WCGPLoginCommonInfo.instance.obj.cameraSettingInfo);
    }
}
