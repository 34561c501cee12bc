// The host's part of the start, as Unity does it on launch: GameDriver on a new GameObject, then the frame loop.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 900;
        // The remote config is a setting: it points at the stand-in server on this machine.
        GameConfig.CONFIG_PATH = Environment.GetEnvironmentVariable("GAME_CONFIG_URL") ?? "http://127.0.0.1:8765/config.cfg";
        new GameObject("GameDriver").AddComponent<GameDriver>();
        int ran = EngineLoop.Run(frames);
        Debug.Log("frames run: " + ran);
        return 0;
    }
}
