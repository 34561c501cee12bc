/*
 * xUnit tests that drive the game's resource loading, data tables and sound playback frame by
 * frame through EngineLoop.Run, checking only what the game code leaves behind. Each test resets
 * EngineLoop and calls Fresh, which nulls the static singleton fields by reflection, so no state
 * carries over from an earlier test. Most tests call LoadTablesAndSound first, which loads the
 * shipped data bundle, lets DataManager read it, and adds a SoundManager. The assertions then read
 * tables through Global, Errors, NameCreator and the filter classes, or read sound state from the
 * SoundManager's child AudioSources. Tests that need made-up tables use TempAssets to point
 * GAME_ASSETS at a scratch folder and set DataManager.fileLoadMode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Engine;
using Game;
using UnityEngine;
using Xunit;

public class ConfigResourceSoundTests
{
    // The game's singletons outlive EngineLoop.Reset: each test starts them afresh.
    private static void Fresh()
    {
        // Each pair names a type and a private static field that holds its instance or cache. A
        // renamed field makes GetField return null, so SetValue throws and every test that calls
        // Fresh fails.
        foreach ((Type type, string field) in new[] { (typeof(ResourceManager), "m_instance"), (typeof(DataManager), "_instance"),
            (typeof(SoundPlayCtrl), "uniqueInstance"), (typeof(Language), "m_texts"), (typeof(Errors), "code_errors"),
            (typeof(Singleton<Global>), "s_instance"), (typeof(Singleton<ViewLoaderMgr>), "s_instance") })
        {
            type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }

    // The shipped data bundle, loaded and handed to DataManager as PrepareAssetsLoaderMgr does.
    private static SoundManager LoadTablesAndSound()
    {
        // The bundle is requested without a callback. It gets two frames to finish loading before
        // DataManager.Init reads its tables.
        ResourceManager.Instance.DownLoadBundle(URLConst.DATA_CONFIG, null, 100);
        EngineLoop.Run(2);
        DataManager.Instance.Init();
        return new GameObject("SoundManager").AddComponent<SoundManager>();
    }

    private static string[] Playing(SoundManager sm)
    {
        // Lists the clip names of the SoundAudio children that are playing now. Finished or
        // stopped effects drop out, so the tests count concurrent effects with this.
        return sm.GetComponentsInChildren<SoundAudio>().Where(a => a.soundSource.isPlaying).Select(a => a.soundSource.clip.name).ToArray();
    }

    [Fact]
    public void EnterGameAssetsLoadThroughPrepareAssetsLoaderIntoDataManager()
    {
        EngineLoop.Reset();
        Fresh();
        GameObject go = new GameObject("GameStarter");
        LuaFramework.LuaManager lua = go.AddComponent<LuaFramework.LuaManager>();
        GameStarter starter = go.AddComponent<GameStarter>();
        // The rest of this test calls the loader's steps directly instead of through the disabled
        // starter.
        starter.enabled = false; // no main.lua: the loader is driven here as main.InitGame drives it
        starter.singleLuaManager = lua;
        // Global.lua is loaded before the asset loader is created, so that Lua globals exist when
        // the loader's callbacks run.
        lua.DoFile("com/game/Global.lua");
        PrepareAssetsLoaderMgr mgr = go.AddComponent<PrepareAssetsLoaderMgr>();
        Shaders.finder = null;
        int completes = 0;
        // Once bundle versions load, the actor-login assets are requested. The first
        // assetsComplete then requests the enter-game assets, so completes reaches 2 only if both
        // sets finished within the ten frames.
        mgr.bundleVersionLoadComplete = mgr.LoadActorLoginAssets;
        mgr.assetsComplete = () => { if (++completes == 1) mgr.LoadEnterGameAssets(); };
        mgr.InitBundleVersion();
        EngineLoop.Run(10);

        Assert.Equal(2, completes);
        Assert.Equal("金币不足", Errors.GetError(3, new List<string> { "金币" }));
        Assert.Equal("bgm", Global.Instance.GetSoundPath("Background_Music"));
        // Shaders.finder was nulled above, so a GlobalShader here must have been installed during
        // the loading run.
        Assert.NotNull(Assert.IsType<GlobalShader>(Shaders.finder).Find("Unlit/Transparent Colored"));
        Assert.True(ResourceManager.Instance.IsWholeDone(URLConst.UI_MAIN) && ResourceManager.Instance.IsWholeDone(URLConst.UI_FIGHT));
        // The config bundle has been let go after DataManager took its tables, so it no longer
        // reports itself loaded.
        Assert.False(ResourceManager.Instance.GetResource(URLConst.DATA_CONFIG).IsSelfDone);
    }

    [Fact]
    public void DownloadReportsEachBundleDependenciesFirstAndFailures()
    {
        EngineLoop.Reset();
        Fresh();
        // The bundle version data is loaded first, as on the start-up path, before the two-bundle
        // download is requested.
        new GameObject().AddComponent<PrepareAssetsLoaderMgr>().InitBundleVersion();
        EngineLoop.Run(2);
        List<string> seen = new List<string>(), failed = new List<string>();
        bool done = false;
        // The final-callback argument is the user data "me", so done is set only when that object
        // comes back. Each per-bundle report appends the path, the count still left and the
        // running index.
        ResourceManager.Instance.DownLoadBundlesExt(new[] { URLConst.UI_FIGHT, "UI/None.assetbundle" }, u => done = (string)u == "me",
            (r, left, index) => seen.Add(r.BundlePath + left + index), null, (r, e) => failed.Add(r.BundlePath), "me", 100);
        EngineLoop.Run(3);

        // The shader dependency of UIFight is reported first (2 left, index 1), then UIFight
        // itself (1, 2), then the missing bundle (0, 3). The missing bundle is also passed to the
        // failure callback.
        Assert.Equal(new[] { "shader.assetbundle21", "UI/UIFight.assetbundle12", "UI/None.assetbundle03" }, seen);
        Assert.Equal(new[] { "UI/None.assetbundle" }, failed);
        Assert.True(done);
    }

    [Fact]
    public void CachedBundleIsTakenBeforeTheShippedOne()
    {
        EngineLoop.Reset();
        // The cache folder gets a directory named after UI_MAIN only. GetURL points UI_MAIN there
        // and falls back to streamingAssets/Assetbundles for UI_FIGHT.
        string cache = Directory.CreateTempSubdirectory("w5cache").FullName + "/", oldCache = GameConfig.CACHE_PATH;
        Directory.CreateDirectory(cache + URLConst.UI_MAIN);
        bool oldUse = GameConfig.useCacheResource;
        GameConfig.CACHE_PATH = cache;
        GameConfig.useCacheResource = true;
        Assert.Equal("file://" + cache + URLConst.UI_MAIN, ResourceManager.GetURL(URLConst.UI_MAIN));
        Assert.Equal("file://" + Application.streamingAssetsPath + "/Assetbundles/" + URLConst.UI_FIGHT, ResourceManager.GetURL(URLConst.UI_FIGHT));
        // The static config is put back so later tests read shipped bundles again.
        GameConfig.useCacheResource = oldUse;
        GameConfig.CACHE_PATH = oldCache;
        Directory.Delete(cache, true);
    }

    [Fact]
    public void ViewLoadsQueueBehindTheWaitingCircleAndFreeTheirBundles()
    {
        EngineLoop.Reset();
        Fresh();
        // Closing the circle first means the assertion below sees a show caused by these loads.
        DefaultUI.ForceCloseWaitingCircle();
        List<string> got = new List<string>();
        ViewLoaderMgr.Instance.Load(URLConst.UI_MAIN, r => got.Add(r.BundlePath + r.IsSelfDone));
        ViewLoaderMgr.Instance.Load(URLConst.UI_FIGHT, r => got.Add(r.BundlePath + r.IsSelfDone));
        GameObject circle = GameObject.Find("WaitingCircle(Clone)");
        // The waiting circle is shown while both loads are pending, and neither callback has run
        // yet.
        Assert.True(circle.activeSelf);
        Assert.Empty(got);
        EngineLoop.Run(4);

        // The callbacks come in request order, and each bundle is loaded at the moment its
        // callback runs. Afterwards the UI_MAIN bundle is released, as the last assertion shows.
        Assert.Equal(new[] { URLConst.UI_MAIN + true, URLConst.UI_FIGHT + true }, got);
        Assert.False(circle.activeSelf);
        Assert.False(ResourceManager.Instance.GetResource(URLConst.UI_MAIN).IsSelfDone);
    }

    [Fact]
    public void LuaDownloadCallsBackOnceItsBundlesLoad()
    {
        EngineLoop.Reset();
        Fresh();
        LuaFramework.LuaManager lua = new GameObject("Lua").AddComponent<LuaFramework.LuaManager>();
        string script = Path.GetTempFileName();
        // The script counts how often the download callback runs and exposes the count through
        // Loads.
        File.WriteAllText(script, "loads = 0\nEngine.ResourceManagerForLua.Instance:downloadBundles({ 'UI/UIMain.assetbundle', 'UI/UIFight.assetbundle' }, function() loads = loads + 1 end, false, false)\nfunction Loads() return loads end");
        lua.DoFile(script);
        // Zero before any frame runs, so the callback is not called synchronously. After three
        // frames it has run exactly once for both bundles together.
        Assert.Equal(0, Convert.ToInt32(lua.CallFunction("Loads")[0]));
        EngineLoop.Run(3);
        Assert.Equal(1, Convert.ToInt32(lua.CallFunction("Loads")[0]));
        Assert.True(ResourceManager.Instance.IsWholeDone(URLConst.UI_FIGHT));
        File.Delete(script);
    }

    [Fact]
    public void MusicKeyFromSoundTablePlaysAndFadesUnderFightMusic()
    {
        EngineLoop.Reset();
        Fresh();
        SoundManager sm = LoadTablesAndSound();
        GameSettings.music_enable = true;
        GameSettings.music_volume = 1f;
        // The sound table maps the key Background_Music to the clip bgm.
        sm.PlayMusic(Global.Instance.GetSoundPath("Background_Music"));
        EngineLoop.Run(3);
        AudioSource back = sm.transform.Find("BackMusic").GetComponent<AudioSource>();
        Assert.True(back.isPlaying);
        Assert.Equal("bgm", back.clip.name);
        // The volume starts low and fades in, reaching 0.3 at music_volume 1 after 35 more frames.
        Assert.InRange(back.volume, 0.01f, 0.2f);
        EngineLoop.Run(35);
        Assert.Equal(0.3f, back.volume, 3);

        // The resource is held here so its reference count can be checked after the background
        // music has stopped.
        Resource res = ResourceManager.Instance.GetResource(URLConst.GetMusic("bgm"));
        sm.PlaySubMusic(Global.Instance.GetSoundPath("Match_Timer"));
        EngineLoop.Run(15);
        // Fifteen frames into the sub music, the background music still plays but is fading down.
        // After 40 more frames it has stopped, its bundle has no references, and FightMusic plays
        // match_timer.
        Assert.True(back.isPlaying && back.volume < 0.3f);
        EngineLoop.Run(40);
        AudioSource fight = sm.transform.Find("FightMusic").GetComponent<AudioSource>();
        Assert.False(back.isPlaying);
        Assert.Equal(0, res.referenceCount);
        Assert.True(fight.isPlaying);
        Assert.Equal("match_timer", fight.clip.name);
    }

    // Background music started under the fight music stays silent, comes back when the fight music stops, and
    // then follows the music volume.
    [Fact]
    public void MusicUnderTheFightMusicComesBackWhenItStopsAndFollowsTheVolume()
    {
        EngineLoop.Reset();
        Fresh();
        SoundManager sm = LoadTablesAndSound();
        GameSettings.music_enable = true;
        GameSettings.music_volume = 1f;
        sm.PlaySubMusic(Global.Instance.GetSoundPath("Match_Timer"));
        EngineLoop.Run(40);
        sm.PlayMusic(Global.Instance.GetSoundPath("Background_Music"));
        EngineLoop.Run(60);
        AudioSource back = sm.transform.Find("BackMusic").GetComponent<AudioSource>();
        Assert.True(back.isPlaying);
        // While the fight music plays, the background track runs at volume 0 and does not fade in.
        Assert.Equal(0f, back.volume);

        sm.StopSubMusic();
        EngineLoop.Run(60);
        Assert.False(sm.transform.Find("FightMusic").GetComponent<AudioSource>().isPlaying);
        Assert.True(back.isPlaying);
        Assert.Equal(0.3f, back.volume, 3);
        sm.MusicVolume = 0.5f;
        // The setter applies at once, with no frames run.
        Assert.Equal(0.5f, back.volume, 3);
    }

    [Fact]
    public void SettingsComeFromPlayerPrefsAndMusicSwitchHoldsMusicBack()
    {
        EngineLoop.Reset();
        Fresh();
        SoundManager sm = LoadTablesAndSound();
        PlayerPrefs.SetInt("setting_bgm", 0);
        PlayerPrefs.SetFloat("setting_sound_volume", 0.25f);
        // InitSettings reads the setting_bgm and setting_sound_volume keys written just above.
        GameSettings.InitSettings();
        Assert.False(GameSettings.music_enable);
        Assert.Equal(0.25f, GameSettings.sound_volume);
        sm.PlayMusic("bgm");
        EngineLoop.Run(3);
        // With music disabled, PlayMusic leaves BackMusic silent even after frames run.
        Assert.False(sm.transform.Find("BackMusic").GetComponent<AudioSource>().isPlaying);

        GameSettings.music_enable = true;
        // GameSettings is static and Fresh does not clear it, so these values are put back for
        // later tests.
        GameSettings.sound_volume = GameSettings.music_volume = 1f;
        // Setting music_enable writes the switch back to PlayerPrefs as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("setting_bgm", 0));
    }

    [Fact]
    public void EffectObeysItsOncePerWindowRule()
    {
        EngineLoop.Reset();
        Fresh();
        SoundManager sm = LoadTablesAndSound();
        SoundPlayCtrl.Instance.PlaySound("building_fire_1");
        EngineLoop.Run(3);
        SoundPlayCtrl.Instance.PlaySound("building_fire_1");
        EngineLoop.Run(3);
        // The second request inside the effect's window is ignored, so only one copy plays, at the
        // volume 0.7.
        Assert.Equal(new[] { "building_fire_1" }, Playing(sm));
        Assert.Equal(0.7f, sm.GetComponentInChildren<SoundAudio>().soundSource.volume, 3);

        EngineLoop.Run(30);
        // Once the clip has ended and the window has passed, the same effect can be played again.
        Assert.Empty(Playing(sm));
        SoundPlayCtrl.Instance.PlaySound("building_fire_1");
        EngineLoop.Run(3);
        Assert.Single(Playing(sm));
    }

    [Fact]
    public void VoicePlaysFromBytesClipAndUrlAndReportsItsEnd()
    {
        EngineLoop.Reset();
        Fresh();
        SoundManager sm = new GameObject("SoundManager").AddComponent<SoundManager>();
        AudioSource voice = sm.transform.Find("Sound").GetComponent<AudioSource>();
        // A 32000-byte buffer becomes a 2-second clip on the Sound source.
        sm.PlayVoice(new byte[32000], 0.5f);
        Assert.True(voice.isPlaying);
        Assert.Equal(2f, voice.clip.length);

        int ends = 0;
        // 500 samples at 1000 Hz make a 0.5 s clip. It ends within the 20 frames, and the end
        // callback runs once.
        sm.PlayVoice(AudioClip.Create("v", 500, 1, 1000, false, false), 1f, () => ends++);
        EngineLoop.Run(20);
        Assert.Equal(1, ends);

        string file = Path.Combine(Path.GetTempPath(), "w5_voice.audio");
        // The file holds "0.5", and the clip loaded from this URL is 0.5 s long.
        File.WriteAllText(file, "0.5");
        sm.PlayVoice("file://" + file);
        EngineLoop.Run(2);
        Assert.Equal(0.5f, voice.clip.length);
        EngineLoop.Run(20);
        // No callback is passed with the URL, yet ends reaches 2, so the callback given to the
        // earlier call still runs.
        Assert.Equal(2, ends);
        File.Delete(file);
    }

    [Fact]
    public void BundleReleasedByEveryHolderIsUnloaded()
    {
        EngineLoop.Reset();
        Fresh();
        SoundManager sm = LoadTablesAndSound();
        string url = URLConst.GetMusic("bgm");
        Resource res = null;
        sm.LoadSound(url, r => res = r);
        EngineLoop.Run(2);
        sm.LoadSound(url, r => { });
        // Two LoadSound calls on one URL share one Resource, and each call adds a reference.
        Assert.Equal(2, res.referenceCount);
        sm.ReleaseSound(url, true);
        Assert.Same(res, ResourceManager.Instance.GetResource(url));
        // The first release only drops a reference. The second removes the Resource from the
        // manager and unloads its bundle.
        sm.ReleaseSound(url, true);
        Assert.NotSame(res, ResourceManager.Instance.GetResource(url));
        Assert.False(res.IsSelfDone);

        string other = URLConst.GetMusic("match_timer");
        sm.LoadSound(other, r => res = r);
        EngineLoop.Run(2);
        // Without the second argument, a release keeps the Resource until ReleaseUnused clears it.
        sm.ReleaseSound(other);
        Assert.Same(res, ResourceManager.Instance.GetResource(other));
        sm.ReleaseUnused();
        Assert.NotSame(res, ResourceManager.Instance.GetResource(other));
    }

    [Fact]
    public void NamesAndFiltersComeFromTheirTables()
    {
        EngineLoop.Reset();
        Fresh();
        LoadTablesAndSound();
        // The name cache is cleared so RandomName builds from the tables just loaded. Every result
        // is one surname followed by one given name from those tables.
        NameCreator.ClearNames();
        Assert.Matches("^(李|王|欧阳)(云|大山|小月)$", NameCreator.RandomName());
        FilterNameUtil names = new FilterNameUtil();
        Assert.False(names.CheckNameFilter("李.云&2"));
        Assert.True(names.CheckNameFilter("李云!"));
        FilterWordUtil words = new FilterWordUtil { SourctText = "用外挂软件的笨蛋" };
        Assert.True(words.CheckFilter());
        Assert.Equal(new[] { "外挂软件", "笨蛋" }, words.IllegalWords);
        // Each character of an illegal word becomes one mask character: 外挂软件 becomes **** and 笨蛋
        // becomes **.
        Assert.Equal("用****的**", words.Filter('*'));
    }

    // A scratch Assets folder (GAME_ASSETS) for DataManager's file mode and made-up tables.
    private sealed class TempAssets : IDisposable
    {
        /// <summary>
        /// Root lies inside a fresh temp directory. Dispose deletes that parent directory.
        /// </summary>
        public readonly string Root = Path.Combine(Directory.CreateTempSubdirectory("w5").FullName, "Assets");
        /// <summary>
        /// The previous GAME_ASSETS value is kept so Dispose can put it back.
        /// </summary>
        private readonly string m_assets = Environment.GetEnvironmentVariable("GAME_ASSETS");

        public TempAssets() { Environment.SetEnvironmentVariable("GAME_ASSETS", Root); }

        /// <summary>
        /// Creates any missing parent folders, writes the text, and returns the full path.
        /// </summary>
        public string Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Root, path)));
            File.WriteAllText(Path.Combine(Root, path), text);
            return Path.Combine(Root, path);
        }

        // A binary table as the readers take it: a ushort count, then each row's write.
        public void Table(string name, params m_base[] rows)
        {
            ByteArray buf = new ByteArray();
            buf.WriteUShort(rows.Length);
            foreach (m_base row in rows) row.write(buf);
            // Write creates the folders and an empty file, which is then overwritten. Only the
            // first buf.Length bytes of Buff are written, since the buffer can be larger than its
            // data.
            File.WriteAllBytes(Write("GameAssets/Configs/configbinary/" + name + ".bytes", ""), buf.Buff.AsSpan(0, buf.Length).ToArray());
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_ASSETS", m_assets);
            // The engine is reset before the folder is deleted, so nothing loaded from it outlives
            // the scratch files.
            EngineLoop.Reset();
            Directory.Delete(Path.GetDirectoryName(Root), true);
        }
    }

    [Fact]
    public void FileModeReadsBinaryAndXmlTablesFromTheConfigsFolder()
    {
        EngineLoop.Reset();
        Fresh();
        using TempAssets assets = new TempAssets();
        // Row 7 has a {0} placeholder that the argument list fills.
        assets.Table("f_errno", new ConfigError { id = 7, desc = "等级不足{0}" });
        // The language key unknow gives the text for error codes that have no row, so code 8
        // becomes "code 8".
        assets.Write("GameAssets/Configs/language.xml", "<language><row key=\"unknow\" value=\"code {0}\"/></language>");
        DataManager.Instance.fileLoadMode = true;
        Errors.ParseErrors();
        Assert.Equal("等级不足5", Errors.GetError(7, new List<string> { "5" }));
        Assert.Equal("code 8", Errors.GetError(8, new List<string>()));
    }

    [Fact]
    public void ReEnterTypesAndForceDecideWhatPlays()
    {
        EngineLoop.Reset();
        Fresh();
        using TempAssets assets = new TempAssets();
        foreach (string n in new[] { "t0", "t1", "t2", "force" })
        {
            // Each name gets its own bundle folder holding one .audio file, so every table row has
            // a clip to load.
            assets.Write("StreamingAssets/Assetbundles/Musics/sounds/battle/" + n + ".assetbundle/" + n + ".audio", "2");
        }
        assets.Table("f_sound_eff", new SoundCfgData { id = "t0", vol = 100 }, new SoundCfgData { id = "t1", re_enter_type = 1, vol = 100 },
            new SoundCfgData { id = "t2", re_enter_type = 2, vol = 100 }, new SoundCfgData { id = "force", force_int = 1, vol = 100 });
        DataManager.Instance.fileLoadMode = true;
        SoundManager sm = new GameObject("SoundManager").AddComponent<SoundManager>();
        foreach (string name in new[] { "t0", "t0", "t1", "t1", "t2", "unknown" })
        {
            SoundPlayCtrl.Instance.PlaySound(name);
            EngineLoop.Run(2);
        }
        // Type 0 plays each time it is asked, and type 1 ignores the repeat. The type-2 sound and
        // the name with no row add nothing.
        Assert.Equal(new[] { "t0", "t0", "t1" }, Playing(sm).OrderBy(n => n));

        SoundPlayCtrl.Instance.PlaySound("force");
        EngineLoop.Run(2);
        // The forced sound plays, and afterwards only it and one t0 are still playing.
        Assert.Equal(new[] { "force", "t0" }, Playing(sm).OrderBy(n => n));
    }

    [Fact]
    public void EffectPoolPlaysAtMostFifteenAtOnce()
    {
        EngineLoop.Reset();
        Fresh();
        SoundManager sm = LoadTablesAndSound();
        // The clip is loaded before the loop, so all 16 PlaySound calls happen within a single
        // frame.
        sm.LoadSound(URLConst.GetMusic("sounds/battle/lose"), null);
        EngineLoop.Run(2);
        SoundAudio[] played = Enumerable.Range(0, 16).Select(i => sm.PlaySound("sounds/battle/lose")).ToArray();
        Assert.Equal(15, played.Count(a => a != null && a.soundSource.isPlaying));
        // The pool holds 15 SoundAudio objects, so the sixteenth request gets null.
        Assert.Null(played[15]);
        played[0].Release();
        // Releasing a SoundAudio returns it to the pool, and the next request reuses that same
        // object.
        Assert.Same(played[0], sm.PlaySound("sounds/battle/lose"));
    }

    [Fact]
    public void MissingTableIsEmptyAndBadRowEndsTheRead()
    {
        EngineLoop.Reset();
        Fresh();
        LoadTablesAndSound();
        // A missing table gives an empty dictionary rather than an error.
        Assert.Empty(XMLReader.ReadBinaryConfigs<string, SoundData>("f_missing", "missing"));
        Assert.Equal("bgm", Global.Instance.GetSoundPath("Background_Music"));
        // f_sound was already read by DataManager.Init, and reading it again returns nothing.
        Assert.Empty(XMLReader.ReadBinaryConfigs<string, SoundData>("f_sound", "read once"));

        Dictionary<int, ConfigError> rows = XMLReader.ReadTexts<int, ConfigError>("<f_errno><row id=\"1\" desc=\"a\"/><row id=\"x\" desc=\"b\"/><row id=\"3\" desc=\"c\"/></f_errno>", "bad row");
        // The row with id "x" fails to parse and ends the read, so row 3 is lost as well.
        Assert.Equal(new[] { 1 }, rows.Keys);
    }
}
