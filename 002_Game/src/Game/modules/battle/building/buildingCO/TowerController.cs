/*
 * Drives one tower's targeting and firing once Start registers it with the TickManager. tryScan
 * snapshots every soldier not already aimed at from all buildings' squads, once per
 * TOWER_SCAN_INTERVAL, and only when no targets are queued and no earlier snapshot is still being
 * walked. processingFieldImage then walks that snapshot in batches over later ticks and queues
 * living enemy soldiers in range, up to TOWER_HIGH_PRI_QUEUE_LEN. tryAttack fires at most one
 * PointBullet per attack interval at the first queued soldier still in range. Stop unregisters the
 * tower and destroys the range circle.
 */
using System.Collections.Generic;
using UnityEngine;
using Engine;
using game.modules.battle.building.vo;
using game.modules.battle.fightunit;
using game.modules.battle.bullet;
using game.modules.battle.scene;

// ========================================

namespace game.modules.battle.building.buildingCO
{
  public class TowerController : Engine.ITick
  {
    // ------------------------------------
    bool m_processing_field_img;
    float m_sinceLatestScanTime;
    float m_sinceLatestShot;
    // ------------------------------------
    BaseBuilding m_BB;
    TowerBuildingData m_TowerData;

    /// <summary>
    /// Targets ready to shoot, oldest first; while non-empty, both scanning and snapshot walking
    /// pause.
    /// </summary>
    List<UnitSoldier> m_HighPriorityAttackList;
    List<UnitSoldier> m_FieldImage_SoldierList;
    int m_FieldImage_CurrIndex;
    // ------------------------------------
    
    public static float ATTACK_RANGE_SCALE = 1.35f;
    GameObject m_RangeEffGO;

    public TowerController (BaseBuilding BB)
    {
      m_BB = BB;
      // Range 1.8 gives m_range_sq 3.24; one shot at most every 0.9 seconds.
      m_TowerData = new TowerBuildingData(BULLET_TYPE.POINT, 1.8f, 0.9f );
      m_processing_field_img = false;
      m_HighPriorityAttackList = new List<UnitSoldier> ();
      m_FieldImage_SoldierList = new List<UnitSoldier> ();
    }
    
    public void Start()
    {
      TickManager.Instance.AddTick (this);
      // Both timers start past their thresholds, so the first tick scans at once and a shot can
      // follow as soon as a target is queued.
      m_sinceLatestScanTime = BATTLE_CONST.TOWER_SCAN_INTERVAL + 1;
      m_sinceLatestShot = m_TowerData.m_atk_interval + 1;

      if( null == m_RangeEffGO ) {
        var resPre = ResourceManager.Instance.GetResource( URLConst.TOWER_RANGE_CIRCLE ).MainAsset;
        m_RangeEffGO = (UnityEngine.GameObject)Object.Instantiate (resPre, m_BB.transform.position, m_BB.transform.localRotation);
        // Scales x and y only; z scale is 0 from the two-argument Vector3.
        m_RangeEffGO.transform.localScale = new Vector3 (ATTACK_RANGE_SCALE, ATTACK_RANGE_SCALE);
      }
    }
    
    public void Stop()
    {
      TickManager.Instance.RemoveTick (this);

      if( null != m_RangeEffGO ) {
        Object.Destroy( m_RangeEffGO );
      }
    }

    public void SetEffPos( Vector3 newPos )
    {
      if (null != m_RangeEffGO) {
        m_RangeEffGO.transform.position = newPos;
      }
    }
    
    public void OnTick(float dt)
    {
      // Order matters: a fresh snapshot is taken, partly walked, and can be shot at within the
      // same tick.
      tryScan(dt);
      processingFieldImage ();
      tryAttack (dt);
    }

    void processingFieldImage()
    {
      if (m_HighPriorityAttackList.Count > 0) {
        return;
      }
      // Also ends an empty snapshot at once, since Count - 1 is -1, and frees tryScan for the next
      // interval.
      if (m_FieldImage_CurrIndex > m_FieldImage_SoldierList.Count - 1) {
        m_FieldImage_CurrIndex = 0;
        m_processing_field_img = false;
        m_FieldImage_SoldierList.Clear ();
        return;
      }
      int first = m_FieldImage_CurrIndex;
      // The batch is inclusive, so up to TOWER_PROCESS_NUM_PER_FRAME + 1 entries are checked; a
      // constant of 5 from index 0 checks 0 to 5.
      int last = first + BATTLE_CONST.TOWER_PROCESS_NUM_PER_FRAME;
      if (last > m_FieldImage_SoldierList.Count - 1) {
        last = m_FieldImage_SoldierList.Count - 1;
      }
      
      int i = first;
      for( ; i <= last; ++i ) {
        UnitSoldier sd = m_FieldImage_SoldierList[i];
        if (false == sd.isAlive ()) {
          continue;
        }
        // Soldiers of the tower's own color are skipped.
        if (sd.m_mySquad.m_myColor == m_BB.m_BaseData.m_color) {
          continue;
        }
        
        Vector3 srcPos = m_BB.transform.position;
        Vector3 dstPos = sd.transform.position;
        Vector3 delt = dstPos - srcPos;
        // Elliptical range with vertical reach half the horizontal: at range_sq 3.24, a soldier
        // 1.0 to the side passes (1 ≤ 3.24) but one 1.0 above fails (4 > 3.24).
        if( delt.x * delt.x + 4 * delt.y * delt.y > m_TowerData.m_range_sq ) {
          continue;
        }
        
        m_HighPriorityAttackList.Add( sd);
        
        if( m_HighPriorityAttackList.Count >= BATTLE_CONST.TOWER_HIGH_PRI_QUEUE_LEN ){
          // Without this, the next batch would re-examine the soldier just queued.
          ++i;
          break;
        }
      }
      // i is the index just after the last entry examined, so the next batch resumes there.
      m_FieldImage_CurrIndex = i;
    }

    void tryAttack(float dt)
    {
      // The timer keeps growing while nothing is queued, so a target found later can be shot at
      // once.
      m_sinceLatestShot += dt;
      if (m_sinceLatestShot < m_TowerData.m_atk_interval) {
        return;
      }
      if (m_HighPriorityAttackList.Count == 0) {
        return;
      }
      
      bool bShoted = false;
      while (m_HighPriorityAttackList.Count > 0) {
        UnitSoldier sd = m_HighPriorityAttackList[0];
        // Entries are consumed as they are checked; a soldier that has left range is dropped, not
        // kept for later.
        m_HighPriorityAttackList.RemoveAt(0);
        
        if (null == sd) {
          continue;
        }
        
        Vector3 srcPos = m_BB.transform.position;
        Vector3 dstPos = sd.transform.position;
        Vector3 delt = dstPos - srcPos;
        if( delt.x * delt.x + 4 * delt.y * delt.y > m_TowerData.m_range_sq ) {
          continue;
        }
        
        // Later scans skip this soldier; PointBullet clears the flag if the target leaves range.
        sd.isBeAimed = true;
        PointBullet point_bullet = new PointBullet(m_BB, sd, m_TowerData.m_atk_range);
        point_bullet.StartFly ();
        bShoted = true;
        break;
      }
      if (false == bShoted) {
        return;
      }
      // Reset only after an actual shot, so an emptied queue leaves the tower ready to fire on the
      // next target.
      m_sinceLatestShot = 0;
    }

    void tryScan(float dt)
    {
      // Time accumulates even while scanning is blocked by queued targets or an unfinished
      // snapshot.
      m_sinceLatestScanTime += dt;
      if (m_HighPriorityAttackList.Count > 0) {
        return;
      }
      if (m_processing_field_img) {
        return;
      }
      
      if (m_sinceLatestScanTime < BATTLE_CONST.TOWER_SCAN_INTERVAL) {
        return;
      }
      
      m_sinceLatestScanTime = 0;
      m_FieldImage_SoldierList.Clear ();
      m_HighPriorityAttackList.Clear ();
      
      List<BaseBuilding> BlgList = Scene.Instance.getAllBuildings ();
      int bbNum = BlgList.Count;
      for (int i = 0; i < bbNum; ++i) {
        BaseBuilding bb = BlgList[i];
        // Buildings without an army admin have no squads to scan.
        if( null == bb.m_ArmyAdmin ) {
          continue;
        }
        Dictionary<uint, UnitSquad> Squads = bb.m_ArmyAdmin.getAllSquads();
        foreach( UnitSquad sqd in Squads.Values){
          List<UnitSoldier> soldiers = sqd.getAllSoldiers();
          for(int j = 0; j < soldiers.Count;++j){
            UnitSoldier sd = soldiers[j];
            if(sd.isBeAimed) {
              continue;
            }
            m_FieldImage_SoldierList.Add(sd);
          }
        }
      }
      m_processing_field_img = true;
      m_FieldImage_CurrIndex = 0;
    }

  }
  
  
}
