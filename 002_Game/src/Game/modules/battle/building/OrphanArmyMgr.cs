/*
 * Keeps squads that have been handed over, keyed by the id passed to TakeOverSquad, until each one
 * reports through onSquadEntered. That callback sends the attack message for squads of the local
 * army or of a color this client is trustee for. It plays a fight sound when the army's color
 * differs from its destination's color, then drops the squad. Reset destroys any squads still
 * held.
 */
using System.Collections.Generic;
using UnityEngine;
using Engine;
using game.modules.battle.fightunit;
using game.modules.battle.AI;

namespace game.modules.battle.building
{
  class OrphanArmyMgr
  {
    private static OrphanArmyMgr uniqueInstance;
    /// <summary>
    /// Entries leave only through onSquadEntered or Reset; GetSoldierNumByColor reads whatever is
    /// still here.
    /// </summary>
    public Dictionary<uint,UnitSquad> m_dictSquads;

    public OrphanArmyMgr ()
    {
      m_dictSquads = new Dictionary<uint, UnitSquad> ();
    }

    public static OrphanArmyMgr Instance
    {
      get{
        if (uniqueInstance == null) {
          uniqueInstance = new OrphanArmyMgr();
        }

        return uniqueInstance;
      }
    }

    public void TakeOverSquad( UnitSquad sqd, ushort id )
    {
      // Indexer assignment, so a repeated id replaces the earlier squad instead of throwing.
      m_dictSquads [id] = sqd;
      sqd.ChangeBoss(onSquadEntered);
    }

    public int GetSoldierNumByColor( ARMY_COLOR color )
    {
      int ret = 0;
      // Sums m_headCount over held squads of the given color; 0 when none match.
      foreach (UnitSquad sqd in m_dictSquads.Values) {
        if( sqd.m_myColor == color ) {
          ret += sqd.m_headCount;
        }
      }
      return ret;
    }

    void onSquadEntered( UnitSquad theSquad )
    {
      // A squad without a server id returns here and stays in the dictionary.
      if (theSquad.m_InSrvId == 0) {
        UnityEngine.Debug.Log( "InSrvId not received, client id:" + theSquad.m_InCliId );
        return;
      }
      if (theSquad.m_myColor == BattleManager.Instance.myArmyColor||
          TrustorManager.Instance.IsMyTrustee(theSquad.m_myColor) ) {
        BaseController<BattleController>.Instance.SendAttackMsg (theSquad.m_InSrvId, (byte)theSquad.m_myArmy.m_DstBuildId, 0);
      }
      if (theSquad.m_myArmy.m_Color != theSquad.m_myArmy.m_DstBB.m_BaseData.m_color) {
        SoundPlayCtrl.Instance.PlaySound("mushrooms_figh_4");
      }
      // Removal is keyed by m_InCliId, so it only drops an entry taken over under that same id.
      m_dictSquads.Remove ((uint)theSquad.m_InCliId);
    }

    public void Reset()
    {
      foreach (game.modules.battle.fightunit.UnitSquad squad in m_dictSquads.Values) {
        squad.Destroy();
      }
      m_dictSquads.Clear ();
    }
  }
}
