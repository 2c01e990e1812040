using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The platform SDK bridge as the boot uses it: a request goes out through WCGSDKAccessMgr (the
/// Android access) and its answer comes back through WCGUnitySDKAccess.connectSDKToUnity, in a
/// later frame, to the caller's callback.
/// </summary>
[Collection("EngineLoop")]
public class PlatformSdkTests
{
    [Fact]
    public void StorageSizeTheBootWaitsOnIsAnsweredFromTheDisk()
    {
        string dataPath = Path.Combine(Path.GetTempPath(), "wcg-platformsdk-" + Guid.NewGuid().ToString("N"));
        EngineLoop.reset(dataPath);
        new GameObject(PlatformSDK.SDKActivity.unityObjectName).AddComponent<WCGUnitySDKAccess>();
        EngineLoop.runFrame(0.02f);

        bool isAnswered = false;
        bool isSuc = false;
        long size = 0;
        WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqStorageSizeByPath(Application.persistentDataPath, (_isSuc, _size) =>
        {
            isAnswered = true;
            isSuc = _isSuc;
            size = _size;
        });
        Assert.False(isAnswered);
        EngineLoop.run(2, 0.02f);

        Assert.True(isAnswered);
        Assert.True(isSuc);
        // The free space of one of the real disks (others write meanwhile).
        Assert.Contains(DriveInfo.GetDrives(), d => d.IsReady && Math.Abs(d.AvailableFreeSpace - size) < (256L << 20));
    }
}
