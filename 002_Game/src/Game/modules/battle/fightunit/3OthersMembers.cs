/*
 * Holds shared soldier constants and builds soldier bundle paths. It also caches weapon sprites by
 * army color and level: each key's weapon bundle is loaded on first request, and the cached sprite
 * is reused after that.
 */
using UnityEngine;
using Engine;
using System;
using System.Collections.Generic;

namespace game.modules.battle.fightunit
{
  class UnitConst
  {
    public static readonly int END_TYPE_EMIT = 0;
    public static readonly int END_TYPE_WALK = 1;
    public static readonly int END_TYPE_ARRIVED = 2;
    public static readonly int END_TYPE_ATTACKED = 3;
    
    public static readonly int ANI_TYPE_UPG = 1;
    public static readonly int ANI_TYPE_DWNG = 2;

    public static string getSoldierBundlePath(int color, int lev)
    {
      // Digits are concatenated: color 2 and level 3 give
      // "Scene/SceneUnit/Soldier/s23.assetbundle".
      string str = color.ToString() + lev.ToString();
      return "Scene/SceneUnit/Soldier/s" + str + ".assetbundle";
    }

  }

  class UnitSkinCache
  {
    private static UnitSkinCache uniqueInstance;
    Dictionary<int,Sprite> m_dictWeaponSkin;

    public UnitSkinCache ()
    {
      m_dictWeaponSkin = new Dictionary<int, Sprite> ();
    }

    public static UnitSkinCache Instance
    {
      get{
        if (uniqueInstance == null) {
          uniqueInstance = new UnitSkinCache();
        }
        
        return uniqueInstance;
      }
    }

    public void getSprite(ARMY_COLOR color, ushort lev, EventCallback<Sprite> callback)
    {
      // Color 2 and level 3 give key 100 + 20 + 3 = 123.
      int key = 100 + (int)color * 10 + lev;
      if( m_dictWeaponSkin.ContainsKey( key ) ){
        // On a cache hit the callback runs synchronously, before getSprite returns.
        callback( m_dictWeaponSkin[key] );
        return;
      }
      string path = "Scene/SceneUnit/Soldier/w" + ((int)color).ToString() + lev.ToString() + ".assetbundle";
      // On a miss the callback runs only when the download completes. Requests for the same key
      // made before then each download again.
      ResourceManager.Instance.DownLoadBundle(path, (object str) => {
        UnityEngine.Object resPre = ResourceManager.Instance.GetResource( path ).MainAsset;
        GameObject go = (UnityEngine.GameObject)UnityEngine.Object.Instantiate( resPre );
        SpriteRenderer spRenderer = go.GetComponent<SpriteRenderer> ();
        // The sprite is taken from a temporary instance, which is destroyed once its sprite has
        // been cached.
        m_dictWeaponSkin[key] = spRenderer.sprite;
        UnityEngine.Object.Destroy(go);
        callback( spRenderer.sprite );
      }, 100);
    }
  }
}
