using System;
using System.IO;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The game keeps static singletons: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test: its own data folder, a stand-in time server, the screen caught, Random seeded; Start
/// builds the scene that example/ builds, with fresh singletons, as a new start of the game does.
/// </summary>
public abstract class ChangJingTest : IDisposable
{
    private readonly TimeServer server = new TimeServer();
    private readonly StringWriter screen = new StringWriter();
    private readonly string folder = Path.Combine(Path.GetTempPath(), "ChongWuTest_" + Guid.NewGuid().ToString("N"));

    protected ChangJingTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        Console.SetOut(screen);
        UnityEngine.Random.InitState(7);
    }

    protected void Start(bool online = true)
    {
        Environment.SetEnvironmentVariable("TIME_URL", online ? server.Url : "http://127.0.0.1:9/");
        foreach (Type t in typeof(PlayerData).Assembly.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.FieldType == t && !f.IsLiteral) f.SetValue(null, null);
        FrameLoop.Clear();
        Program.BuildScene();
        FrameLoop.Run(0);
    }

    protected string Screen { get { return screen.ToString(); } }
    protected static ChongWuPool ChiZi { get { return ChongWuPool.Instens; } }
    protected static PlayerDataModel Model { get { return PlayerDataModel.GetInstance(); } }
    protected static ShengMingShuDate Shu { get { return ShengMingShuDate.GetIntance(); } }

    protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    protected static ChongWuClass Pet(string name) { return Get<ChongWuClass>("ChongWu_" + name); }
    protected static void Wait(float seconds) { FrameLoop.Run(seconds); }
    protected static void Give(string key, long value) { ObscuredPrefs.SetLong(key, value); }

    public void Dispose()
    {
        server.Dispose();
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        File.Delete(folder + ".prefs");
    }
}
