// The start program: what the Unity player does for the game, and no more. It loads the boot scene
// (assets/scenes/boot.unity: its main camera, whose WCGMainCameraMono starts the game) and runs the
// engine stand-in's frames in real time until the game quits or Ctrl+C. For tries,
// `--frames N` runs N frames of 1/30 s at once instead.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = 0;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames" && i + 1 < args.Length && int.TryParse(args[i + 1], out frames) && frames > 0)
            {
                i++;
                continue;
            }
            Console.Error.WriteLine("usage: WCG.Start [--frames N]");
            return 2;
        }
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; EngineLoop.requestStop(); };

        // The game's scripts, whose classes the scene names.
        Assembly.Load(new AssemblyName("Assembly-CSharp"));
        AssetBundle scene = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "scenes/boot.unity"));
        GameObject mainCamera = UnityEngine.Object.Instantiate(scene.LoadAsset<GameObject>("Main Camera"));
        mainCamera.name = "Main Camera";
        mainCamera.tag = "MainCamera";
        scene.Unload(false);

        if (frames > 0)
        {
            EngineLoop.run(frames, 1f / 30f);
        }
        else
        {
            EngineLoop.runRealTime();
        }
        return 0;
    }
}
