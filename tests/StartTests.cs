using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using GarvaFen;
using UnityEngine;
using Xunit;

/// <summary>
/// The program's start as the start program runs it: the boot scene's main camera (with
/// WCGMainCameraMono) and the engine's frames, up to the login screen. No server is needed, and the
/// persistent data is new, so no account is remembered and the login-way window shows.
/// </summary>
[Collection("EngineLoop")]
public class StartTests
{
    [Fact]
    public void StartReachesTheLoginScreen()
    {
        EngineLoop.reset(Path.Combine(Path.GetTempPath(), "wcg_start_" + Guid.NewGuid().ToString("N")));
        _quitLogin();
        List<string> exceptions = new List<string>();
        Application.LogCallback onLog = (_condition, _stackTrace, _type) =>
        {
            if (_type == LogType.Exception)
                exceptions.Add(_condition + "\n" + _stackTrace);
        };
        Application.logMessageReceived += onLog;
        try
        {
            AssetBundle scene = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "scenes/boot.unity"));
            GameObject mainCamera = UnityEngine.Object.Instantiate(scene.LoadAsset<GameObject>("Main Camera"));
            mainCamera.tag = "MainCamera";
            scene.Unload(false);

            Stopwatch watch = Stopwatch.StartNew();
            while (!_isShown(WCGPGUIWndLoginWay.instance.wnd) && exceptions.Count == 0 && watch.Elapsed.TotalSeconds < 60)
                EngineLoop.runFrame(1f / 30f);

            Assert.Empty(exceptions);
            Assert.Same(mainCamera.GetComponent<WCGMainCameraMono>(), WCGSingleton<WCGGame>.instance.mainCamera);
            Assert.Same(WCGPStageLogin.instance, ALGameStageCore.instance.curGameStage);
            Assert.True(WCGPStageLogin.instance.isInited);
            Assert.True(_ATWCGBasicTDScene<WCGPTDSceneNormal>.instance.isInited);
            Assert.True(_ATWCGBasicAdditionUIScene<WCGPUIAddSceneVersion>.instance.isInited);
            Assert.True(_ATWCGBasicAdditionUIScene<WCGPUIAddSceneLogo>.instance.isInited);
            Assert.Same(WCGPUISceneLogin.instance, _AWCGBasicUIScene.curWCGUIScene);
            Assert.True(_isShown(WCGPGUIWndLoginWay.instance.wnd));
            Assert.False(_isShown(WCGPGUIWndLogin.instance.wnd));
            Assert.NotNull(WCGPGUIWndLogin.instance.wnd);
        }
        finally
        {
            Application.logMessageReceived -= onLog;
            _quitLogin();
        }
    }

    /// <summary>
    /// Leaves the login side as before a start: the game's stages, scenes, windows and managers
    /// outlive EngineLoop.reset, which destroys their objects, so a start earlier in this process
    /// (this test's or another's) would keep the next one from entering them again.
    /// </summary>
    static void _quitLogin()
    {
        if (null != ALGameStageCore.instance.curGameStage)
            WCGPStageEmpty.instance.enterStage();
        _AWCGBasicAdditionUIScene.quitAllWCGAddtionScene();
        _AWCGBasicUIScene.quitCurUIScene();
        _ATWCGBasicTDScene<WCGPTDSceneNormal>.instance.quitScene();
        WCGPGUILoginWndMgr.instance.discardAllObj();
        // The accounts remembered are read from the (new) persistent data again.
        typeof(WCGSingleton<LANRARIAAccountMgr>).GetField("_g_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    static bool _isShown(MonoBehaviour _wnd)
    {
        return null != _wnd && _wnd.gameObject.activeInHierarchy;
    }
}
