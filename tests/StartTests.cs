using GarvaFen;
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
        GameRun.asNewProcess(() =>
        {
            using (GameRun game = GameRun.start(false))
            {
                game.runUntil(() => GameRun.isShown(WCGPGUIWndLoginWay.instance.wnd), 60);

                Assert.Same(game.mainCamera.GetComponent<WCGMainCameraMono>(), WCGSingleton<WCGGame>.instance.mainCamera);
                Assert.Same(WCGPStageLogin.instance, ALGameStageCore.instance.curGameStage);
                Assert.True(WCGPStageLogin.instance.isInited);
                Assert.True(_ATWCGBasicTDScene<WCGPTDSceneNormal>.instance.isInited);
                Assert.True(_ATWCGBasicAdditionUIScene<WCGPUIAddSceneVersion>.instance.isInited);
                Assert.True(_ATWCGBasicAdditionUIScene<WCGPUIAddSceneLogo>.instance.isInited);
                Assert.Same(WCGPUISceneLogin.instance, _AWCGBasicUIScene.curWCGUIScene);
                Assert.False(GameRun.isShown(WCGPGUIWndLogin.instance.wnd));
                Assert.NotNull(WCGPGUIWndLogin.instance.wnd);
            }
        });
    }
}
