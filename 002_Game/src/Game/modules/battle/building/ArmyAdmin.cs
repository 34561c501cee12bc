/*
 * Queues soldiers from one building toward destination buildings and releases them as squads over
 * time. Local and trustee sends only add to a pending count in the per-destination ArmyData cache
 * and register with TickManager; OnTick then spawns a UnitSquad of up to 8 per destination every
 * 0.85 seconds, deducts those troops from the building and sends a move message. A server-driven
 * send spawns a squad at once and already carries its server id. Squads stay in the dictionary
 * under their client id until the arrival callback reports the attack and removes them.
 */
using UnityEngine;
using Engine;
using System.Collections.Generic;
using Game;
using game.modules.battle.fightunit;
using game.modules.battle.battleutil;
using game.modules.battle.AI;

namespace game.modules.battle.building
{
	/// <summary>
	/// Instant Defence Manager For Battle Building
	/// </summary>
	public class ArmyAdmin : ITick
	{
		private BaseBuilding m_BB = null;
		public Transform m_SrcTransform = null;
		public Dictionary<uint, UnitSquad> m_dictSquads = null;


		/// <summary>
		/// Holds the pending counts as well as the path data, so Reset must replace it to drop
		/// queued soldiers.
		/// </summary>
		private Dictionary<uint, ArmyData> m_ArmyStaticDataCache = null; // dest id - data

		/// <summary>
		/// Time since the last release; OnTick releases a squad once it reaches 0.85.
		/// </summary>
		private float m_timeSinceLastSend = 0;

		public ArmyAdmin (BaseBuilding BB)
		{
			m_BB = BB;
			m_SrcTransform = m_BB.gameObject.transform;
			m_dictSquads = new Dictionary<uint, UnitSquad> ();
			m_ArmyStaticDataCache = new Dictionary<uint, ArmyData> ();
			m_timeSinceLastSend = 0;
			TickManager.Instance.AddTick (this);
		}

		/// <summary>
		/// Clears the squad dictionary without destroying the squads, and stops ticking.
		/// </summary>
		public void Reset ()
		{
			m_dictSquads.Clear ();
			m_ArmyStaticDataCache = new Dictionary<uint, ArmyData> ();
			m_timeSinceLastSend = 0;
			TickManager.Instance.RemoveTick (this);
		}

		/// <summary>
		/// Passes each tracked squad to OrphanArmyMgr with its key narrowed to ushort; the
		/// dictionary itself is left as it is.
		/// </summary>
		public void HandOverSoldiers ()
		{
			foreach (var theKey in m_dictSquads.Keys) {
				var theSquad = m_dictSquads [theKey];
				OrphanArmyMgr.Instance.TakeOverSquad (theSquad, (ushort)theKey);
			}
		}

		public Dictionary<uint, UnitSquad> getAllSquads ()
		{
			return m_dictSquads;
		}
		
		// call from squad myself
		public void SendArmy (Transform dst)
		{
			if (m_BB.m_BaseData.m_troops_in_home <= 0) {
				return; 
			}
			BaseBuilding dstBB = dst.gameObject.GetComponent<BaseBuilding> ();
			// The fraction is truncated, e.g. 15 troops at a send rate of 0.5 gives 7. No troops
			// are deducted here; OnTick does that as squads leave.
			int sendNum = (int)(m_BB.m_BaseData.m_troops_in_home * BattleManager.Instance.sendRate);
			if (sendNum <= 0) {
				return;
			}
			var ad = getArmyData (dstBB.m_BaseData.m_buildingid, dst);
			ad.m_UnSendNum += sendNum;
			// A value above 0.85 makes the next tick release a squad at once instead of waiting a
			// full interval.
			m_timeSinceLastSend = 100.85f;
			TickManager.Instance.AddTick (this);
			// The integer Random.Range excludes its upper bound, so the suffix is 1 to 6.
			SoundPlayCtrl.Instance.PlaySound ("race_1_0" + Random.Range (1, 7).ToString ());
		}

		public void SendArmyForTrustee(Transform dst, float rate = 0.5f)
		{
			if (m_BB.m_BaseData.m_troops_in_home <= 0) {
				return; 
			}
			BaseBuilding dstBB = dst.gameObject.GetComponent<BaseBuilding> ();
			int sendNum = (int)(m_BB.m_BaseData.m_troops_in_home * rate);
			if (sendNum <= 0) {
				return;
			}
			var ad = getArmyData (dstBB.m_BaseData.m_buildingid, dst);
			ad.m_UnSendNum += sendNum;
			m_timeSinceLastSend = 100.85f;
			TickManager.Instance.AddTick (this);
		}

		// call from attack
		// 服务端派兵
		public void SendArmy (uint SrvId, Transform dst, int pa_persons)
		{
			BaseBuilding dstBB = dst.gameObject.GetComponent<BaseBuilding> ();
			if (null == dstBB) {
				Debug.LogError ("Send Army: wrong bb");
				return;
			}
			var ad = getArmyData (dstBB.m_BaseData.m_buildingid, dst);
			// Cancels any soldiers still queued for this destination.
			ad.m_UnSendNum = 0;
			GameObject go = new GameObject ();
			UnitSquad us = go.AddComponent<UnitSquad> ();
			// Init returns the client id that keys the squad in m_dictSquads.
			ushort theCliId = us.Init (ad, pa_persons, onSquadEntered);
			us.m_InSrvId = SrvId;
			us.Go ();
			m_dictSquads [theCliId] = us;
		}
	
		public void OnTick (float dt)
		{
			m_timeSinceLastSend += dt;
			if (m_timeSinceLastSend < 0.85f) { // 0.85f
				return;
			}
			m_timeSinceLastSend = 0;
			// With no troops at home, every queued count is dropped and ticking stops until the
			// next send.
			if (m_BB.m_BaseData.m_troops_in_home <= 0) {
				ResetAllArmyUnsend ();
				TickManager.Instance.RemoveTick (this);
				return;
			}
			if (getTotalUnsendNum () <= 0) {
				TickManager.Instance.RemoveTick (this);
				Debug.Log ("All soldier send out!");
				return;
			}
			foreach (var item in m_ArmyStaticDataCache.Values) {
				// Checked for each destination, because earlier iterations in this loop may
				// already have emptied the building.
				if (m_BB.m_BaseData.m_troops_in_home <= 0) {
					ResetAllArmyUnsend ();
					TickManager.Instance.RemoveTick (this);
					return;
				}
				// 每次最多出8人
				if (item.m_UnSendNum <= 0) {
					continue;
				}
				// E.g. 20 pending with 5 at home: capped to 8, then to 5; pending drops to 12 and
				// home to 0, so the next iteration clears all queues.
				int sendNumber = item.m_UnSendNum > 8 ? 8 : item.m_UnSendNum;
				if (sendNumber > m_BB.m_BaseData.m_troops_in_home) {
					sendNumber = (int)m_BB.m_BaseData.m_troops_in_home;
				}
				GameObject go = new GameObject ();
				UnitSquad us = go.AddComponent<UnitSquad> ();
				var id = us.Init (item, sendNumber, onSquadEntered);
				us.Go ();
				m_dictSquads [id] = us;
				item.m_UnSendNum -= sendNumber;
				if (item.m_UnSendNum < 0) {
					Extensions.LogError ("Minus too much more!" + item.m_UnSendNum);
				}
				m_BB.setTroops (m_BB.m_BaseData.m_troops_in_home - sendNumber);
						
				m_fight_move_tos fmt = new m_fight_move_tos ();
				fmt.client_id = id;
				fmt.from = m_BB.m_BaseData.m_buildingid;
				// The destination id is narrowed to a byte for the message.
				fmt.to = (byte)item.m_DstBuildId;
				fmt.cnt = (ushort)sendNumber;
				BaseController<BattleController>.Instance.SendSndArmyMsg (fmt);
			}
		}

		private void ResetAllArmyUnsend ()
		{
			foreach (var item in m_ArmyStaticDataCache.Values) {
				item.m_UnSendNum = 0;
			}
		}

		// 兵团配置
		private ArmyData getArmyData (uint dstId, Transform dstTsf = null)
		{
			// Builds and caches the data on the first request for a destination, so dstTsf must be
			// non-null then; later calls ignore dstTsf.
			ArmyData ad;
			if (!m_ArmyStaticDataCache.ContainsKey (dstId)) {
				ad = new ArmyData ();
				ad.m_Color = m_BB.m_BaseData.m_color;
				ad.m_DstBuildId = dstId;
				ad.m_DstBuilding = dstTsf;
				ad.m_DstBB = dstTsf.gameObject.GetComponent<BaseBuilding> ();
				ad.m_SrcBuilding = m_BB.gameObject.transform;

				// 一队兵的移动节点集
				List<Vector2> listPNodes = new List<Vector2> ();
				listPNodes.Add (new Vector2 (m_SrcTransform.position.x, m_SrcTransform.position.y));
				listPNodes.Add (new Vector2 (dstTsf.position.x, dstTsf.position.y));
				ad.m_PathNodeList = listPNodes;

				// 每个人的移动节点集
				var curPoses = TeamShapeUtil.getPositionsInArch (listPNodes [0], Vector2Ext.Angle (Vector2.right, listPNodes [1] - listPNodes [0]), TeamShapeUtil.REDIUS);
				var dstPoses = TeamShapeUtil.getPositionsInArch (listPNodes [1], Vector2Ext.Angle (Vector2.right, listPNodes [0] - listPNodes [1]), TeamShapeUtil.REDIUS);
				dstPoses.Reverse ();

				ad.m_PathNodeList_PerSingleInSquad = new List<List<Vector2>> ();
				ad.m_PathNodeList_PerSingleInSquad.Add (curPoses);
				ad.m_PathNodeList_PerSingleInSquad.Add (dstPoses);

				// 士兵速度
				ad.m_SpeedRatePerSingleInSquad = new List<float> ();
				float totalDistance = Vector2.Distance (listPNodes [0], listPNodes [1]);
				// Needs at least 8 slots in each list. Each rate is one soldier's straight-line
				// distance over the centre distance, e.g. 12 over 10 gives 1.2.
				for (int i = 0; i < 8; i++) {
					var posA = curPoses [i];
					var posB = dstPoses [i];
					float rate = Vector2.Distance (posA, posB) / totalDistance;
					ad.m_SpeedRatePerSingleInSquad.Add (rate);
				}
				m_ArmyStaticDataCache [dstId] = ad;
			} else {
				ad = m_ArmyStaticDataCache [dstId];
			}
			return ad;
		}

		private int getTotalUnsendNum ()
		{
			int total = 0;
			foreach (var ad in m_ArmyStaticDataCache.Values) {
				Debug.Log ("Unsend num:" + ad.m_DstBuildId + "UnSend:" + ad.m_UnSendNum);
				total += ad.m_UnSendNum;
			}
			return total;
		}

		private void onSquadEntered (UnitSquad theSquad)
		{
			// A squad with no server id yet sends no attack message and is not removed from the
			// dictionary.
			if (theSquad.m_InSrvId == 0) {
				Debug.Log ("InSrvId not received, client id:" + theSquad.m_InCliId);
				return;
			}
			// Only squads of the player's colour or of a trustee colour report the attack.
			if (theSquad.m_myColor == BattleManager.Instance.myArmyColor || TrustorManager.Instance.IsMyTrustee(theSquad.m_myColor)) {
				BaseController<BattleController>.Instance.SendAttackMsg (theSquad.m_InSrvId, (byte)theSquad.m_myArmy.m_DstBuildId, 0);
			}
			// The sound plays only when the army's colour differs from the destination building's
			// colour.
			if (theSquad.m_myArmy.m_Color != theSquad.m_myArmy.m_DstBB.m_BaseData.m_color) {
				SoundPlayCtrl.Instance.PlaySound ("mushrooms_figh_4");
			}

			m_dictSquads.Remove (theSquad.m_InCliId);
		}

		// from server
		// 客户端上线id更新
		public void updateArmyId (ushort clientId, uint serverId)
		{
			// The squad may already have arrived and been removed, in which case the id is logged
			// and dropped.
			if (!m_dictSquads.ContainsKey (clientId)) {
				Debug.LogError ("not found the squad");
				return;
			}
			UnitSquad us = m_dictSquads [clientId];
			us.m_InSrvId = serverId;
		}

		/// <summary>
		/// Counts only soldiers in squads still tracked, i.e. still in transit.
		/// </summary>
		public int getTotalSoldierNum ()
		{
			int total = 0;
			foreach (var squad in m_dictSquads.Values) {
				total += squad.m_headCount;
			}
			return total;
		}

		public void allSoldierPlayHappy (bool isHappy)
		{
			foreach (var us in m_dictSquads.Values) {
				us.allSoldierPlayHappy (isHappy);
			}
		}

		/// <summary>
		/// Destroys every tracked squad and nulls all references; the instance cannot be used
		/// afterwards.
		/// </summary>
		public void Destroy ()
		{
			TickManager.Instance.RemoveTick (this);
			m_BB = null;
			m_SrcTransform = null;
			foreach (var us in m_dictSquads.Values) {
				us.Destroy ();
			}
			m_dictSquads.Clear ();
			m_dictSquads = null;
			m_ArmyStaticDataCache.Clear ();
			m_ArmyStaticDataCache = null;
		}
	
	}

	// 帮工类
	public class ArmyData
	{
		public Transform m_DstBuilding;
		public BaseBuilding m_DstBB;
		public Transform m_SrcBuilding;
		public uint m_DstBuildId;

		public ARMY_COLOR m_Color;
		public List<List<Vector2>> m_PathNodeList_PerSingleInSquad = null;
		public List<float> m_SpeedRatePerSingleInSquad = null;
		public List<Vector2> m_PathNodeList = null;
		/// <summary>
		/// Soldiers queued for this destination that have not yet left the building.
		/// </summary>
		public int m_UnSendNum;
	}
}
