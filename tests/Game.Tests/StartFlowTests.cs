using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>
/// The start as the example runs it: GameDriver on a phone (Android setting) against the stand-in file server,
/// each test with its own persistent folder.
/// </summary>
public class StartFlowTests : IDisposable
{
    private readonly string m_persistent = Path.Combine(Path.GetTempPath(), "start_" + Guid.NewGuid().ToString("N"));
    private readonly string m_oldPersistent = Environment.GetEnvironmentVariable("GAME_PERSISTENT");
    private readonly RuntimePlatform m_oldPlatform = Application.platform;
    private readonly HashSet<string> m_subtitles = new HashSet<string>();
    private FileServer m_server;

    public StartFlowTests()
    {
        Environment.SetEnvironmentVariable("GAME_PERSISTENT", m_persistent);
        UnityEngine.EngineLoop.Reset();
        Application.platform = RuntimePlatform.Android;
        NewSdk();
    }

    public void Dispose()
    {
        m_server?.Stop();
        UnityEngine.EngineLoop.Reset();
        Application.platform = m_oldPlatform;
        NewSdk();
        Environment.SetEnvironmentVariable("GAME_PERSISTENT", m_oldPersistent);
        if (Directory.Exists(m_persistent)) Directory.Delete(m_persistent, true);
    }

    private string Cache { get { return Path.Combine(m_persistent, "Assetbundles"); } }

    [Fact]
    public void StartGoesFromGameDriverThroughTheUpdatePackToMainInitGame()
    {
        // Done when main.InitGame has run: it gives GameStarter its assets loader.
        Run(Path.Combine(Path.GetDirectoryName(Application.dataPath), "stubs", "Servers", "www"),
            () => GameStarter.Instance != null && GameStarter.Instance.prepareAssetsLoaderMgr != null);

        Assert.Contains("正在获取游戏配置信息", m_subtitles);
        Assert.Contains(m_subtitles, s => s.StartsWith("正在下载  1/1 ") && s.EndsWith("KB最新：1.0.0.1当前：1.0.0.0"));
        // The installed app is the served program version: the pack was unzipped into the cache, the shipped files were not copied.
        Assert.False(File.Exists(Path.Combine(Cache, "Lua/com/game/main.lua")));
        Assert.Contains("version=\"1.0.0.1\"", File.ReadAllText(Path.Combine(Cache, "BundleVersion.xml")));
        Assert.Equal("1.0.0.1", GameConfig.curentResVersion.ToString());
        Assert.Equal("Version=1.0.0.1", File.ReadAllText(Path.Combine(Cache, "Lua/version.cfg")).Trim());
    }

    [Fact]
    public void UpdatesCfgChainsFromTheLocalVersionToTheRemoteOneInOrder()
    {
        string www = Www("1.0.0.3");
        File.WriteAllText(Path.Combine(www, "updates.cfg"), "0.9.0.0-1.0.0.0\n1.0.0.1-1.0.0.3\nnot a line\n1.0.0.0-1.0.0.1\n");
        Pack(www, "1.0.0.0_1.0.0.1", "patch.txt", "1");
        Pack(www, "1.0.0.0_1.0.0.1", "first.txt", "1");
        Pack(www, "1.0.0.1_1.0.0.3", "patch.txt", "3");

        Run(www, () => GameStarter.Instance != null);

        Assert.Equal("1", File.ReadAllText(Path.Combine(Cache, "first.txt")));
        Assert.Equal("3", File.ReadAllText(Path.Combine(Cache, "patch.txt")));
        Assert.Equal("Version=1.0.0.3", File.ReadAllText(Path.Combine(Cache, "Lua/version.cfg")).Trim());
    }

    [Fact]
    public void APackThatDoesNotUnzipStopsTheStartWithAnAlertAndTheCacheKeepsItsVersion()
    {
        string www = Www("1.0.0.1");
        File.WriteAllText(Path.Combine(www, "updates.cfg"), "1.0.0.0-1.0.0.1\n");
        File.WriteAllText(Path.Combine(www, "1.0.0.0_1.0.0.1.zip"), "not a zip");

        Run(www, () => GameObject.Find("MessageBox(Clone)") != null);
        UnityEngine.EngineLoop.Run(10);

        Assert.StartsWith("资源包解压失败", Label("MessageBox(Clone)", "p_content/l_message_text").text);
        string luaVersion = Path.Combine(Cache, "Lua/version.cfg");
        Assert.False(File.Exists(luaVersion) && File.ReadAllText(luaVersion).Contains("1.0.0.1"));
    }

    /// <summary>
    /// A cache at least as new as the shipped resources is used as it is (no update list is served here);
    /// an older one is removed and the shipped Lua files are copied in again.
    /// </summary>
    [Theory]
    [InlineData("1.0.0.1", "1.0.0.1", true)]
    [InlineData("0.9.0.0", "1.0.0.0", false)]
    public void CacheIsKeptOnlyWhenNotOlderThanTheShippedResources(string cacheVersion, string remoteVersion, bool kept)
    {
        Directory.CreateDirectory(Path.Combine(Cache, "Lua"));
        File.WriteAllText(Path.Combine(Cache, "version.cfg"), "Program=1.0.0.0\nResources=" + cacheVersion + "\n");
        File.WriteAllText(Path.Combine(Cache, "Lua/version.cfg"), "Version=" + cacheVersion + "\n");
        File.WriteAllText(Path.Combine(Cache, "keep.txt"), "cached");

        Run(Www(remoteVersion), () => GameStarter.Instance != null);

        Assert.Equal(kept, File.Exists(Path.Combine(Cache, "keep.txt")));
        Assert.Equal(kept, GameConfig.useCacheResource);
        Assert.Equal(!kept, File.Exists(Path.Combine(Cache, "Lua/com/game/main.lua")));
        Assert.Equal("当前版本号:" + (kept ? cacheVersion : "1.0.0.0"), Label("UILoading(Clone)", "l_tip_version").text);
    }

    [Fact]
    public void ConfigServerDownShowsTheAlertWhoseButtonQuits()
    {
        FileServer stopped = new FileServer(Www("1.0.0.0"), 0);
        stopped.Start();
        stopped.Stop();
        GameConfig.CONFIG_PATH = "http://127.0.0.1:" + stopped.Port + "/config.cfg";
        Run(null, () => GameObject.Find("MessageBox(Clone)") != null);

        Assert.StartsWith("网络异常导致配置文件加载失败", Label("MessageBox(Clone)", "p_content/l_message_text").text);
        GameObject ok = GameObject.Find("MessageBox(Clone)/p_content/btn_mb_OK");
        UICamera.Notify(ok, "OnPress", true);
        UICamera.Notify(ok, "OnPress", false);
        Assert.True(Application.isQuitting);
        Assert.Null(GameObject.Find("MessageBox(Clone)"));
    }

    /// <summary>FNSdk keeps its device link from its first use: made again so it sees the platform set here.</summary>
    private static void NewSdk()
    {
        typeof(FNSdk).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>Serves www (when given), puts GameDriver on a new GameObject and runs frames until done (20 s at most).</summary>
    private void Run(string www, Func<bool> done)
    {
        if (www != null)
        {
            m_server = new FileServer(www, 0);
            m_server.Start();
            GameConfig.CONFIG_PATH = "http://127.0.0.1:" + m_server.Port + "/config.cfg";
        }
        new GameObject("GameDriver").AddComponent<GameDriver>();
        Stopwatch clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < 20)
        {
            UnityEngine.EngineLoop.Step();
            UILabel sub = Label("UILoading(Clone)", "p_progress/l_loadingrandomHint");
            if (sub != null) m_subtitles.Add(sub.text);
            Thread.Sleep(1);
        }
        Assert.True(done(), "the start did not get there");
    }

    private static UILabel Label(string view, string path)
    {
        GameObject go = GameObject.Find(view);
        return go == null ? null : go.transform.Find(path).GetComponent<UILabel>();
    }

    /// <summary>A served folder: the shipped config, and a version file with the app's own program version.</summary>
    private string Www(string resources)
    {
        string www = Path.Combine(m_persistent, "www");
        Directory.CreateDirectory(www);
        File.Copy(Path.Combine(Path.GetDirectoryName(Application.dataPath), "stubs/Servers/www/config.cfg"), Path.Combine(www, "config.cfg"), true);
        File.WriteAllText(Path.Combine(www, "version.cfg"), "Program=1.0.0.0\nResources=" + resources + "\n");
        return www;
    }

    private static void Pack(string www, string pack, string file, string text)
    {
        Directory.CreateDirectory(Path.Combine(www, pack, "Assetbundles"));
        File.WriteAllText(Path.Combine(www, pack, "Assetbundles", file), text);
    }
}
