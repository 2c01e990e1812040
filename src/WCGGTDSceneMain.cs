/*
 * Main TD scene singleton that uses the game resource core and, once inited, applies the main
 * camera settings from the common game info.
 */
using UnityEngine;
using GarvaFen;

public class WCGGTDSceneMain : _ATWCGBasicTDScene<WCGGTDSceneMain>
{
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onSceneInited()
    {
        // 默认使用的相机配置信息
        WCGCameraController.instance.setCamera(WCGGameCommonInfo.instance.obj.mainCameraSettingInfo);
    }
}
