/*
 * Holds per-unit steering settings: mass, force and speed limits, neighbour and collision radii
 * with their squares, and an arrival distance, mostly read from DirVecPathFindUtil parameters.
 */
using UnityEngine;

namespace game.modules.battle.pathFinding {
	#region Boid Attributes
	public struct BoidAttributes {   
		public float mMass;
		public float mMaxForce;
		public float mSpeed;
		public float mMaxSpeed;
		public float mNeighborRadius;		//邻居半径,改方法未启用
		public float mSqrNeighborRadius;
		/// <summary>
		/// These two radii read Grid.MAP_TILE_SIZE once, when the struct's static fields
		/// initialise, and not on each construction.
		/// </summary>
		public static float COLLIDE_REDIUS_TL 			= 2.5f * Grid.MAP_TILE_SIZE;
		public static float COLLIDE_REDIUS_NON_TL 	= 1.5f * Grid.MAP_TILE_SIZE;
		/// <summary>
		/// Static and shared, so each constructor call overwrites it with the current parameter
		/// value.
		/// </summary>
		public static float LOST_TL_DIS;
		public float mCollisionRadius;
		public float mSqrCollisionRadius;
		
		public float mArriveDis;
		
		/// <summary>
		/// The argument is not read. Every field is filled here, and each squared field is computed
		/// from its radius, so change a radius and its square together.
		/// </summary>
		public BoidAttributes( float x ){   
			mMass = 1;
			mMaxForce = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_MAX_TOTAL_FORCE);
			mSpeed = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_CONST_SPEED);
			mMaxSpeed = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_MAX_SPEED);
			mNeighborRadius = Grid.MAP_TILE_SIZE/2;
			mSqrNeighborRadius = mNeighborRadius * mNeighborRadius;
			mCollisionRadius = COLLIDE_REDIUS_NON_TL;
			mSqrCollisionRadius = mCollisionRadius * mCollisionRadius;
			mArriveDis  = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_ARRIVED_DIS);
			LOST_TL_DIS = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_LOST_TL_DIS);
		}   
	}
	#endregion
}
