/*
 * Builds relative resource paths for scenes, sounds, UI, models, effects and textures from fixed
 * folder names and small concatenation helpers. Most results end in ".assetbundle". The sound
 * paths, effect names and create-role effects carry no extension, and voices end in ".mp3", so
 * callers add any suffix they need.
 */
using UnityEngine;

public class URLConst
{
    /// <summary>
    /// Format slots {0} and {1} both receive the scene name in GetLightMap.
    /// </summary>
    public static readonly string LIGHTMAP_URL = "Scenes/{0}/s_{1}/LightmapFar-0.assetbundle";

    public static readonly string SCENE_PATH = "Scenes/";
    public static readonly string VOICE_PATH = "Musics/voice/";
    public static readonly string SOUND_PATH = "Musics/sounds/";
    public static readonly string MUSIC_PATH = "Musics/";

    public static readonly string CHAR_CHANGE_PATH = "sounds/common/char_change";
    public static readonly string GOLD_COLLECT_PATH = "sounds/common/gold_collect";
    public static readonly string LOW_WARN_PATH = "sounds/common/low_warn";
    public static readonly string UI_SOUND_PATH = "sounds/ui/";
    /// <summary>
    /// SoundPlayCtrl prefixes this to a sound name without adding an extension, so "hit" becomes
    /// "sounds/battle/hit".
    /// </summary>
    public static readonly string BATTLE_SOUND_PATH = "sounds/battle/";
    public static readonly string BUFF_SOUND_PATH = "sounds/common/";

    public static readonly string GUIDE_VOICE_PATH = "voice/guide/";

    public static readonly string DATA_CONFIG = "data.assetbundle";
    public static readonly string SHADER_CONFIG = "shader.assetbundle";

    /// <summary>
    /// Static fields initialise in textual order, each one through GetUI, so UI_MAIN is
    /// "UI/UIMain.assetbundle".
    /// </summary>
    public static readonly string UI_MAIN = GetUI("UIMain");
    public static readonly string UI_GAME_LOGIN = GetUI("UIGameLogin");
    public static readonly string UI_FIGHT = GetUI("UIFight");
    public static readonly string UI_LOADING = GetUI("UILoading");

    public static readonly string ARLAS_COMMON = "Materials/UI/atlas_commonUI.assetbundle";
    public static readonly string FONT = "Fonts/arial.assetbundle";

    //camp  模型
    public static readonly string CAMP_MODE_1 = "Model/52010.assetbundle";
    public static readonly string CAMP_MODE_2 = "Model/52011.assetbundle";
    public static readonly string CAMP_MODE_3 = "Model/52012.assetbundle";
    public static readonly string CAMP_MODE_4 = "Model/52013.assetbundle";
    public static readonly string CAMP_MODE_5 = "Model/52110.assetbundle";
    public static readonly string CAMP_MODE_6 = "Model/52111.assetbundle";
    public static readonly string CAMP_MODE_7 = "Model/52112.assetbundle";
    public static readonly string CAMP_MODE_8 = "Model/52113.assetbundle";
    public static readonly string CAMP_MODE_9 = "Model/53010.assetbundle";
    public static readonly string CAMP_MODE_10 = "Model/53011.assetbundle";
    public static readonly string CAMP_MODE_11 = "Model/53012.assetbundle";
    public static readonly string CAMP_MODE_12 = "Model/53110.assetbundle";
    public static readonly string CAMP_MODE_13 = "Model/53111.assetbundle";
    public static readonly string CAMP_MODE_14 = "Model/53112.assetbundle";
    public static readonly string CAMP_MODE_15 = "Model/54010.assetbundle";
    public static readonly string CAMP_MODE_16 = "Model/54011.assetbundle";
    public static readonly string CAMP_MODE_17 = "Model/54012.assetbundle";
    public static readonly string CAMP_MODE_18 = "Model/54110.assetbundle";
    public static readonly string CAMP_MODE_19 = "Model/54111.assetbundle";
    public static readonly string CAMP_MODE_20 = "Model/54112.assetbundle";
    public static readonly string CAMP_MODE_21 = "Model/53310.assetbundle";

    //soldier 模型
    public static readonly string SOLDIER_MODE_01 = "Scene/SceneUnit/Soldier/s01.assetbundle";
    public static readonly string SOLDIER_MODE_11 = "Scene/SceneUnit/Soldier/s11.assetbundle";
    public static readonly string SOLDIER_MODE_21 = "Scene/SceneUnit/Soldier/s21.assetbundle";
    public static readonly string SOLDIER_MODE_31 = "Scene/SceneUnit/Soldier/s31.assetbundle";

    //建造升级时建筑闪动资源
    public static readonly string RIGHT_ARROW = "Scene/SceneUnit/right_arrow.assetbundle";
    public static readonly string UPG_ARROW = "Scene/SceneUnit/up_arrow.assetbundle";

    //攻击射程显示
    public static readonly string TOWER_RANGE_CIRCLE = "Scene/SceneUnit/DaoJu/fanweiquan.assetbundle";

    /// <summary>
    /// Effect paths carry no extension.
    /// </summary>
    public static readonly string BUILD_IN_PROGRESS_EFF = "Effects/upgrade_progress";
    public static readonly string ATTACKED_FIRE_EFF = "Effects/attacked_fire";

    public static readonly string GUIDE_CURSOR_PATH = "Effects/guide_cursor";

    public static readonly string BALL_BULLET_BODY = "Effects/ball_bullet_body";
    public static readonly string BALL_BULLET_HIT_EFF = "Effects/ball_bullet_hit_eff";

    /// <summary>
    /// Builds a file URL for path inside the Resources folder under Application.dataPath.
    /// </summary>
    public static string GetLocalPath(string path)
    {
        return "file:///" + Application.dataPath + "/Resources/" + path;
    }

    /// <summary>
    /// Level 3 gives "Effects/C3.assetbundle".
    /// </summary>
    public static string getMyPosFlagPath(int required_level)
    {
        return  "Effects/C" + required_level + ".assetbundle";
    }
    
    /// <summary>
    /// "forest" gives "Scenes/forest/s_forest/LightmapFar-0.assetbundle".
    /// </summary>
    public static string GetLightMap(string sceneName)
    {
        return string.Format(URLConst.LIGHTMAP_URL, sceneName, sceneName);
    }

    /// <summary>
    /// Scene "101" gives "Scenes/101/scene_101.assetbundle", while GetScene gives
    /// "Scenes/101/s_101.assetbundle" in the same folder.
    /// </summary>
    public static string GetScenePrefab(string sceneId)
    {
        return SCENE_PATH + sceneId + "/scene_" + sceneId + ".assetbundle";
    }

    public static string GetScene(string sceneId)
    {
        return SCENE_PATH + sceneId + "/s_" + sceneId + ".assetbundle";
    }

    /// <summary>
    /// Voices are plain mp3 files, not bundles.
    /// </summary>
    public static string GetVoice(string voiceId)
    {
        return VOICE_PATH + voiceId + ".mp3";
    }

    public static string GetMusic(string musicName)
    {
        return MUSIC_PATH + musicName + ".assetbundle";
    }

    public static string GetUI(string name)
    {
        return "UI/" + name + ".assetbundle";
    }

    public static string GetActor(string name)
    {
        return "Actor/" + name + ".assetbundle";
    }

    public static string GetItemTexture(string itemID)
    {
        return "Textures/ItemIcons/" + itemID + ".assetbundle";
    }

    /// <summary>
    /// Item "7" gives "Textures/HeadIcon/headicon_7.assetbundle"; artbook textures follow the same
    /// pattern with an "art_" prefix.
    /// </summary>
    public static string GetHeadTexture(string itemID)
    {
        return "Textures/HeadIcon/headicon_" + itemID + ".assetbundle";
    }


    public static string GetArtbookTexture(string itemID)
    {
        return "Textures/Artbook/art_" + itemID + ".assetbundle";
    }

    /// <summary>
    /// The atlas name is followed directly by "IconAtlas", so "Item" gives
    /// "Icon/ItemIconAtlas.assetbundle".
    /// </summary>
    public static string GetIcon(string atlas)
    {
        return "Icon/" + atlas + "IconAtlas.assetbundle";
    }
    
    public static string GetMinimap(string mapName)
    {
        return "Textures/minimap/" + mapName + ".assetbundle";
    }

    public static string GetUITexture(string name)
    {
        return "Textures/UI/" + name + ".assetbundle";
    }

    /// <summary>
    /// Yields "1001/tx_1001_show" plus any suffix, so "_b" gives "1001/tx_1001_show_b"; a null or
    /// empty suffix gives the same result as no suffix.
    /// </summary>
    public static string GetCreateRoleEffect(string effectId, string extend = "")
    {
        if (string.IsNullOrEmpty(extend))
        {
            return effectId + "/tx_" + effectId + "_show";
        }
        else
        {
            return effectId + "/tx_" + effectId + "_show" + extend;
        }
    }

    /// <summary>
    /// SpriteAnimationUtil downloads from here, so "fire" gives
    /// "Effects/SpriteAnims/fire.assetbundle".
    /// </summary>
    public static string GetSpriteAnim(string name)
    {
        return "Effects/SpriteAnims/" + name + ".assetbundle";
    }
}
