// The start program: what the Unity player does for the game, and no more. It loads the game's
// scripts and the boot scene (assets/scenes/boot.unity: its main camera, whose WCGMainCameraMono
// starts the game) and runs the engine stand-in's frames in real time until the game quits or
// Ctrl+C; for tries, `--seconds S` stops it after S seconds.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        double seconds = 0;
        if (args.Length != 0 && (args.Length != 2 || args[0] != "--seconds" || !double.TryParse(args[1], out seconds) || seconds <= 0))
        {
            Console.Error.WriteLine("usage: WCG.Start [--seconds S]");
            return 2;
        }
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; EngineLoop.requestStop(); };
        using Timer stopTimer = seconds > 0 ? new Timer(_ => EngineLoop.requestStop(), null, TimeSpan.FromSeconds(seconds), Timeout.InfiniteTimeSpan) : null;

        // The game's scripts, whose classes the scene names.
        Assembly.Load(new AssemblyName("Assembly-CSharp"));
        AssetBundle scene = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "scenes/boot.unity"));
        GameObject mainCamera = UnityEngine.Object.Instantiate(scene.LoadAsset<GameObject>("Main Camera"));
        mainCamera.name = "Main Camera";
        mainCamera.tag = "MainCamera";
        scene.Unload(false);

        EngineLoop.runRealTime();
        return 0;
    }
}
