/*
 * Tests for the effect components: MovieClip atlas animation, moving, rotating and UV-scrolling
 * effects, delayed children, the screen-break animation, render ordering, shader lookup, the
 * Logger, and the Lua animation callback. Each test runs EngineLoop.Step one frame at a time and
 * reads transforms, material values or sprites. Begin sets 0.04 s frames, clears MovieClipCache's
 * static lists, and creates a GlobalTimer when none exists. Run and Gaps turn a clip's shown
 * sprite into a per-frame record and the spacing between changes. Tests that change FrameTime put
 * back 1/30 s in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Engine;
using Game;
using LuaInterface;
using UnityEngine;
using Xunit;

public class EffectsTests
{
    // Resets the engine with 0.04 s frames; the tick driver is made again, as the reset drops it.
    private static void Begin()
    {
        EngineLoop.Reset();
        // At 0.04 s per frame, one second is 25 frames, so timings below can be traced in whole
        // ticks.
        EngineLoop.FrameTime = 0.04f;
        // The clip cache is static: a list cached by an earlier test holds sprites of a bundle the reset dropped.
        foreach (string field in new[] { "m_spriteCache", "m_frameDataCache" })
        {
            // The cache type is looked up by name. A wrong name makes GetType or GetField return
            // null and throw.
            typeof(MovieClip).Assembly.GetType("Game.MovieClipCache").GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }
        // Unity's bool operator also treats a destroyed GlobalTimer as missing, so a new one is
        // created.
        if (!GlobalTimer.Instance)
        {
            new GameObject("GlobalTimer").AddComponent<GlobalTimer>();
        }
    }

    // The atlas rect the clip shows after each of n frames ("" before the first).
    private static List<string> Run(MovieClip clip, int frames)
    {
        // The clip draws through the SpriteRenderer on its container's first child.
        SpriteRenderer shown = clip.getContainer().transform.GetChild(0).GetComponent<SpriteRenderer>();
        List<string> seen = new List<string>();
        for (int i = 0; i < frames; i++)
        {
            EngineLoop.Step();
            seen.Add(shown.sprite == null ? "" : shown.sprite.rect.x + "," + shown.sprite.rect.y);
        }
        return seen;
    }

    // Frames between each change of the shown frame.
    private static List<int> Gaps(List<string> seen)
    {
        // Example: seen = ["", a, a, a, b, b, b, c] changes at 1, 4 and 7, giving gaps [3, 3].
        List<int> changes = Enumerable.Range(1, seen.Count - 1).Where(i => seen[i] != seen[i - 1]).ToList();
        return changes.Zip(changes.Skip(1), (a, b) => b - a).ToList();
    }

    [Fact]
    public void MovieClipLoopsThroughTheShippedAtlasFrames()
    {
        Begin();
        try
        {
            MovieClip clip = new MovieClip(URLConst.BUILD_IN_PROGRESS_EFF);
            clip.Play(true);
            List<string> seen = Run(clip, 40);

            // The frames of the atlas JSON, in its order, flipped to the texture's bottom-left origin.
            TextAsset json = ResourceManager.Instance.GetResource(URLConst.BUILD_IN_PROGRESS_EFF + MovieClip.JSON_SURFIX).MainAsset as TextAsset;
            Texture atlas = ResourceManager.Instance.GetResource(URLConst.BUILD_IN_PROGRESS_EFF + MovieClip.PIC_SURFIX).MainAsset as Texture;
            // Atlas JSON rects use a top-left origin. Subtracting y and the height from the
            // texture height gives the bottom-left y the sprite rect reports.
            List<string> frames = AtlasJsonParser.ParseFrameData(json).Values.Select(r => r.x + "," + (atlas.height - r.y - r.height)).ToList();
            // Keeps the first shown frame and each change, so every displayed frame is counted
            // once.
            List<string> played = seen.Where((s, i) => s != "" && (i == 0 || s != seen[i - 1])).ToList();
            Assert.Equal(4, frames.Count);
            // A frame change every third tick over 40 ticks gives 13 frames. These cycle through
            // the 4 atlas frames in order.
            Assert.Equal(13, played.Count);
            Assert.Equal(Enumerable.Range(0, 13).Select(i => frames[i % 4]), played);
            Assert.True(clip.getContainer().activeSelf);
        }
        finally
        {
            EngineLoop.FrameTime = 1f / 30f;
        }
    }

    // A frame that the packer stored rotated is placed its width (1 px, 0.01 units) further left.
    [Fact]
    public void MovieClipPlacesARotatedFrameItsWidthToTheLeft()
    {
        Begin();
        string effects = Path.Combine(Application.streamingAssetsPath, "Assetbundles", "Effects");
        string pic = Path.Combine(effects, "turned.assetbundle"), json = Path.Combine(effects, "turned_json.assetbundle");
        try
        {
            Directory.CreateDirectory(pic);
            Directory.CreateDirectory(json);
            // The shipped texture and JSON are copied under a new name so that only the rotated
            // flag differs.
            File.Copy(Path.Combine(effects, "upgrade_progress.assetbundle", "upgrade_progress.png"), Path.Combine(pic, "turned.png"));
            string frames = File.ReadAllText(Path.Combine(effects, "upgrade_progress_json.assetbundle", "upgrade_progress_json.txt"));
            File.WriteAllText(Path.Combine(json, "turned_json.txt"), frames.Replace("\"rotated\":false", "\"rotated\":true"));
            MovieClip clip = new MovieClip("Effects/turned");
            clip.Play(true);
            Run(clip, 5);
            Assert.Equal(-0.01f, clip.getContainer().transform.GetChild(0).localPosition.x, 4);
        }
        finally
        {
            EngineLoop.FrameTime = 1f / 30f;
            Directory.Delete(pic, true);
            Directory.Delete(json, true);
        }
    }

    [Fact]
    public void MovieClipAdvancesAtMostOneFramePerIntervalAndDropsTheRest()
    {
        Begin();
        try
        {
            MovieClip clip = new MovieClip(URLConst.BUILD_IN_PROGRESS_EFF);
            clip.Play(true);
            // 0.1 s per frame: every third 0.04 s tick, the 0.02 s over is not carried.
            List<int> gaps = Gaps(Run(clip, 40));
            // Thirteen changes, three ticks apart, give twelve gaps of 3.
            Assert.Equal(Enumerable.Repeat(3, 12), gaps);
            // At 20 fps a frame lasts 0.05 s. One 0.04 s tick falls short and two give 0.08 s, so
            // the clip advances every second tick.
            clip.SetFrameRate(20);
            gaps = Gaps(Run(clip, 20));
            Assert.True(gaps.Count >= 8);
            Assert.All(gaps, g => Assert.Equal(2, g));
        }
        finally
        {
            EngineLoop.FrameTime = 1f / 30f;
        }
    }

    [Fact]
    public void MovieClipPlayedOnceStopsAfterItsLastFrameAndAutoDestroyEndsAfterACycle()
    {
        Begin();
        try
        {
            MovieClip once = new MovieClip(URLConst.BUILD_IN_PROGRESS_EFF);
            once.Play();
            List<string> seen = Run(once, 40);
            // Played without looping, the clip shows its 4 frames once. The last ten samples
            // match, so it has stopped, and its container is then hidden.
            Assert.Equal(4, seen.Where((s, i) => s != "" && (i == 0 || s != seen[i - 1])).Count());
            Assert.Equal(seen[^1], seen[^10]);
            Assert.False(once.getContainer().activeSelf);

            MovieClip looped = new MovieClip(URLConst.BUILD_IN_PROGRESS_EFF) { isAutoDestroy = true };
            GameObject root = looped.getContainer();
            looped.Play(true);
            // Thirteen ticks cover one full cycle of 4 frames at 3 ticks each. The auto-destroy
            // clip then destroys its root and clears its container.
            for (int i = 0; i < 13; i++)
            {
                EngineLoop.Step();
            }
            Assert.False(root);
            Assert.Null(looped.getContainer());
        }
        finally
        {
            EngineLoop.FrameTime = 1f / 30f;
        }
    }

    [Fact]
    public void EffectMoveAndRotateChangeTheTransformEachFrameAndRotateHonoursStop()
    {
        Begin();
        GameObject go = new GameObject("fx");
        go.transform.localPosition = new Vector3(1, 0, 0);
        EffectMove move = go.AddComponent<EffectMove>();
        move.speed = new Vector3(2, 0, 0);
        EffectRotate rotate = go.AddComponent<EffectRotate>();
        rotate.rotateSpeedZ = 90;

        for (int i = 0; i < 5; i++)
        {
            EngineLoop.Step();
        }
        // Five ticks are 0.2 s: x moves from 1 by 2 × 0.2 to 1.4, and z turns by 90 × 0.2 = 18
        // degrees.
        Assert.Equal(1.4f, go.transform.position.x, 3);
        Assert.Equal(18f, go.transform.localEulerAngles.z, 2);

        rotate.stop();
        EngineLoop.Step();
        Assert.Equal(18f, go.transform.localEulerAngles.z, 2);
        move.restart();
        // restart puts the object back at its starting local position.
        Assert.Equal(1f, go.transform.localPosition.x, 3);
    }

    [Fact]
    public void UvEffectsScrollEachFrameWrapPastTenAndResetWhenDisabled()
    {
        Begin();
        GameObject mesh = new GameObject("mesh");
        Material material = new Material(Shader.Find("Unlit/Texture")) { mainTexture = new Texture2D(4, 4) };
        mesh.AddComponent<MeshRenderer>().sharedMaterial = material;
        EffectUV uv = mesh.AddComponent<EffectUV>();
        uv.scrollSpeedX = 25;
        uv.scrollSpeedY = -1;
        UITexture tex = new GameObject("tex").AddComponent<UITexture>();
        tex.gameObject.AddComponent<UIEffectUV>().scrollSpeedY = 5;
        EffectUV bare = new GameObject("bare").AddComponent<EffectUV>();

        for (int i = 0; i < 11; i++)
        {
            EngineLoop.Step();
        }
        // 11 frames of 0.04 s: 25 * 0.44 = 11 wraps to 1.
        Assert.Equal(1f, material.mainTextureOffset.x, 3);
        // The y speed of -1 gives -0.44 without wrapping. The UITexture's scroll of 5 × 0.44 moves
        // uvRect.y to 2.2.
        Assert.Equal(-0.44f, material.mainTextureOffset.y, 3);
        Assert.Equal(2.2f, tex.uvRect.y, 3);
        // An EffectUV with no renderer disables itself.
        Assert.False(bare.enabled);

        uv.enabled = false;
        tex.GetComponent<UIEffectUV>().enabled = false;
        // Disabling either component puts its offset back to zero straight away.
        Assert.Equal(Vector2.zero, material.mainTextureOffset);
        Assert.Equal(0f, tex.uvRect.y);
    }

    [Fact]
    public void SpecialEffectUvWaitsItsColdTimeBeforeScrolling()
    {
        Begin();
        GameObject go = new GameObject("fx");
        Material material = new Material(Shader.Find("Unlit/Texture")) { mainTexture = new Texture2D(4, 4) };
        go.AddComponent<MeshRenderer>().sharedMaterial = material;
        SpecialEffectUV uv = go.AddComponent<SpecialEffectUV>();
        uv.coldTime = 0.2f;
        uv.scrollSpeedY = 1;

        for (int i = 0; i < 5; i++)
        {
            EngineLoop.Step();
        }
        // Five ticks are exactly the 0.2 s cold time, and the offset has not moved yet.
        Assert.Equal(Vector2.zero, material.mainTextureOffset);
        EngineLoop.Step();
        Assert.Equal(0.54f, material.mainTextureOffset.y, 3);
    }

    [Fact]
    public void EffectDelayShowsItsChildrenOnceTheDelayHasPassed()
    {
        Begin();
        GameObject go = new GameObject("fx");
        GameObject child = new GameObject("child");
        child.transform.SetParent(go.transform);
        go.SetActive(false);
        // The object is inactive while the component is added and configured, so the delay starts
        // when it is activated.
        go.AddComponent<EffectDelay>().delayTime = 0.1f;
        go.SetActive(true);

        EngineLoop.Step();
        EngineLoop.Step();
        // Two ticks are 0.08 s, short of the 0.1 s delay. The third tick passes it and the child
        // is shown.
        Assert.False(child.activeSelf);
        EngineLoop.Step();
        Assert.True(child.activeSelf);
    }

    [Fact]
    public void ScreenBreakShowsTheLockedFrameThenBreaksAfterItsDelayAndCallsBackOnce()
    {
        Begin();
        GameObject go = new GameObject("ScreenBreak");
        Animator animator = go.AddComponent<Animator>();
        ScreenBreakMgr mgr = go.AddComponent<ScreenBreakMgr>();
        mgr.leftScreen = new GameObject("left").AddComponent<MeshRenderer>();
        mgr.rightScreen = new GameObject("right").AddComponent<MeshRenderer>();
        mgr.leftScreen.sharedMaterial = mgr.rightScreen.sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
        // Adding ScreenBreakMgr hides its object until a texture is locked.
        Assert.False(go.activeSelf);

        Texture2D frame = new Texture2D(8, 8);
        mgr.LockScreenTexture(frame);
        Assert.True(go.activeSelf);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("default"));
        // The locked frame goes on the screen material while the animator stays in its default
        // state.
        Assert.Same(frame, mgr.rightScreen.material.mainTexture);

        int ended = 0;
        // The break animation waits 3 ticks and switches to screenBreak on the third.
        mgr.PlayBreakAnimation(() => ended++, 3);
        EngineLoop.Step();
        EngineLoop.Step();
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("default"));
        EngineLoop.Step();
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("screenBreak"));

        // The clip's end event.
        mgr.OnPlayBreakEnd();
        // A second end event does not call back again. The first one also hides the object.
        mgr.OnPlayBreakEnd();
        Assert.Equal(1, ended);
        Assert.False(go.activeSelf);
    }

    [Fact]
    public void RenderOrderFollowsTheSortSettingAndTheNearestPanel()
    {
        Begin();
        UIPanel panel = new GameObject("panel").AddComponent<UIPanel>();
        GameObject fx = new GameObject("fx");
        fx.transform.SetParent(panel.transform);
        MeshRenderer mesh = fx.AddComponent<MeshRenderer>();
        mesh.sharedMaterial = new Material(Shader.Find("Particles/Additive"));
        fx.AddComponent<RendererSort>().relativeOrder = 3;
        RenderQueueModifier modifier = fx.AddComponent<RenderQueueModifier>();
        modifier.m_type = RenderQueueModifier.RenderType.BACK;

        for (int i = 0; i < 3; i++)
        {
            EngineLoop.Step();
        }
        Assert.Equal(15, mesh.sortingOrder);
        // With BACK, the material's queue is one below the nearest panel's starting render queue.
        Assert.Equal(panel.startingRenderQueue - 1, mesh.material.renderQueue);
    }

    [Fact]
    public void ShadersFindAsksTheGlobalShaderBundleFirst()
    {
        Begin();
        // The cache holds a shader-config folder with one shader, so the bundle below loads from
        // it.
        string cache = Path.Combine(Path.GetTempPath(), "effects_cache_" + Guid.NewGuid().ToString("N")) + "/";
        Directory.CreateDirectory(cache + URLConst.SHADER_CONFIG);
        File.WriteAllText(cache + URLConst.SHADER_CONFIG + "/Scroll.shader", "Shader \"Custom/Scroll\" { SubShader { Pass { } } }");
        string oldCache = GameConfig.CACHE_PATH;
        GameConfig.CACHE_PATH = cache;
        GameConfig.useCacheResource = true;
        try
        {
            GlobalShader finder = null;
            // Any loaded shader bundle is dropped first, so the download reads the cache copy.
            ResourceManager.Instance.DestoryResource(URLConst.SHADER_CONFIG, true, true);
            ResourceManager.Instance.DownLoadBundle(URLConst.SHADER_CONFIG, delegate(object data)
            {
                finder = new GlobalShader();
                finder.Init();
            }, 100);
            // Up to three frames are run for the download callback to create the finder.
            for (int i = 0; i < 3 && finder == null; i++)
            {
                EngineLoop.Step();
            }
            Shaders.finder = finder;

            Shader found = Shaders.Find("Custom/Scroll");
            Assert.Same(finder.Find("Custom/Scroll"), found);
            // Find prefers the finder's shader over the built-in lookup and falls back to
            // Shader.Find for names the finder lacks.
            Assert.NotSame(Shader.Find("Custom/Scroll"), found);
            Assert.Same(Shader.Find("Unlit/Other"), Shaders.Find("Unlit/Other"));

            GameObject go = new GameObject("model");
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Custom/Scroll"));
            Shaders.RefreshShader(go);
            // RefreshShader swaps each material's shader for the finder's shader of the same name.
            Assert.Same(found, go.GetComponent<MeshRenderer>().sharedMaterial.shader);
        }
        finally
        {
            Shaders.finder = null;
            GameConfig.useCacheResource = false;
            GameConfig.CACHE_PATH = oldCache;
            ResourceManager.Instance.DestoryResource(URLConst.SHADER_CONFIG, true, true);
            Directory.Delete(cache, true);
        }
    }

    [Fact]
    public void LoggerWritesThroughGameLoggerAndKeepsWarningsOutByDefault()
    {
        EngineLoop.Reset();
        string id = Guid.NewGuid().ToString("N");
        Logger.Log("log " + id);
        Logger.LogWarn("warn " + id);
        Logger.LogError("error " + id, new InvalidOperationException("boom"));

        string text;
        // ReadWrite sharing lets the read open game.log while the logger may still hold it open
        // for writing.
        using (FileStream f = new FileStream(Path.Combine(Application.persistentDataPath, "game.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (StreamReader r = new StreamReader(f))
        {
            text = r.ReadToEnd();
        }
        Assert.Contains("[LOG] log " + id, text);
        // The error line carries the exception message after a newline and a label.
        Assert.Contains("[ERROR] error " + id + "\n错误类型：boom", text);
        Assert.DoesNotContain("warn " + id, text);
    }

    [Fact]
    public void SoldierAnimationEventCallsTheLuaFunctionWithItsObject()
    {
        Begin();
        using (LuaState lua = new LuaState())
        {
            lua.DoString("function onAniEnd(para, go) hit, hitGo = para, go end function last() return hit, hitGo end");
            GameObject skin = new GameObject("s01");
            skin.AddComponent<UnitSoldierAniCtl>().setCallBack(lua.GetFunction("onAniEnd"));

            // SendMessage calls AniEventHandler with 3. The Lua function stores the value and the
            // object, and last returns them.
            skin.SendMessage("AniEventHandler", 3);
            object[] last = lua.GetFunction("last").Call();
            // Lua numbers come back as double, so the value is converted before comparing.
            Assert.Equal(3.0, Convert.ToDouble(last[0]));
            Assert.Same(skin, last[1]);
        }
    }
}
