/*
 * Defines the bullet kinds and a tower's attack settings. The constructor caches the squared
 * range, so towers can compare squared distances without taking square roots.
 */
using UnityEngine;

// ========================================

namespace game.modules.battle.building.vo
{
  public enum BULLET_TYPE
  {
    LINE   = 1,     // 线性子弹
    POINT  = 2,     // 点状子弹
    PARAB  = 3      // 抛物线子弹
  };
  
  class TowerBuildingData
  {
    public float m_atk_interval;
    public float m_atk_range;
    public BULLET_TYPE m_bullet_type;

    /// <summary>
    /// Set only in the constructor, so it goes stale if m_atk_range is changed afterwards.
    /// </summary>
    public float m_range_sq;
    
    public TowerBuildingData (BULLET_TYPE type, float range, float interval)
    {
      m_bullet_type = type;
      m_atk_range = range;
      m_atk_interval = interval;
      m_range_sq = m_atk_range * m_atk_range;
    }
  }
}
