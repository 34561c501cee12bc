/*
 * Moves one squad member toward a destination transform, one Run call per fixed step, through
 * emitting, walking, preparing-to-enter and entering states. The member at index
 * PathTool.TL_POS_IN_SQUAD leads: its constructor gets a waypoint path from its birth cell to the
 * destination cell, and it walks that path point by point. Other members steer in grid coordinates
 * with a direction-field force and an obstacle push, then are pulled to a slot beside the leader
 * that comes from the leader's last move. Run moves nothing in the initial state until
 * SetMoveState is called from outside; every later transition happens here.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

using Boid;

using System.Linq;

using Debugger;

namespace game.modules.battle.pathFinding
{
	public class Unit
	{
		/// <summary>
		/// Run only has branches for EMITING, WALK, WALK_END and ENTERING, so in INIT, EMIT_END and
		/// DEAD the unit does not move, though its facing and z are still updated.
		/// </summary>
		public static readonly int SHAPE_STATE_INIT = 0;

		/// <summary>
		/// Number of Run calls skipped between facing updates: with 15 the delay runs 0, then 15
		/// down to 1, so facing is adjusted on every 16th call.
		/// </summary>
		public static readonly ushort NO_FACE_CHG_TIME = 15;

		public static readonly int SHAPE_STATE_EMITING = 1;

		public static readonly int SHAPE_STATE_EMIT_END = 2;

		public static readonly int SHAPE_STATE_WALK = 3;

		public static readonly int SHAPE_STATE_WALK_END = 4;

		public static readonly int SHAPE_STATE_ENTERING = 5;

		public static readonly int SHAPE_STATE_DEAD = 6;

        /// <summary>
        /// Tuning values loaded from DirVecPathFindUtil in the constructor; they are public, so
        /// they can be changed after construction.
        /// </summary>
        public float MOVE_TO_ALLIGN_POS_TIME;

        public float ALLIGN_DIS;

        public float SQR_WALK_END_DIS;

        public float OBSTACLE_FORCE_RATE;

        /// <summary>
        /// Kept equal to the square of OBSTACLE_FORCE_MAX so the clamp can compare squared
        /// magnitudes; if one of them is changed, the other must be changed with it.
        /// </summary>
        public float OBSTACLE_FORCE_SQR_MAX;

        public float OBSTACLE_FORCE_MAX;

        public float TL_OBSTACLE_FORCE_BY_RATE;

        public float TL_PATH_FOLLOW_BY_RATE;


        /// <summary>
        /// Collects force only during one Steer call and is reset to zero at its end, so no force
        /// carries over into the next step.
        /// </summary>
        private Vector2 mAcceleration = new Vector2(0f, 0f);

		/// <summary>
		/// Displacement added to mPosition on each Steer call, in grid coordinates and not scaled
		/// by time; it is seeded when emitting ends.
		/// </summary>
		private Vector2 mVelocity = new Vector2(0f, 0f);

		private Smoother mHeadingSmoother = new Smoother(10);

		private Vector2 mHeading = new Vector2(0f, 0f);

		private BoidAttributes mAttributes;

		/// <summary>
		/// Every move is written back through SetPositionX and SetPositionY on this transform.
		/// </summary>
		public Transform mTransform;


        private Transform mTLTransform;

		private Transform mDstTransfrom;

		/// <summary>
		/// Working position, in Unity coordinates between steps; WalkOneStep converts it to grid
		/// coordinates around Steer and back again.
		/// </summary>
		private Vector2 mPosition = new Vector2(0f, 0f);

		/// <summary>
		/// Index into the list from PathTool.GenEnteringPosList, and, after subtracting the leader
		/// index, the multiplier for the alignment offset.
		/// </summary>
		private int mPosInSquad;

		public Grid mMyPathGrid;

		private int mMyMoveState;

		/// <summary>
		/// Current target; depending on state it is the emit target set before emitting, a leader
		/// waypoint, the formation entry slot, or the destination.
		/// </summary>
		public Vector2 mNextTargetPos = new Vector2(0f, 0f);

		public Vector2 mMoveDir = new Vector2(0f, 0f);

		/// <summary>
		/// Leader position at the last alignment update; it starts at the destination position, so
		/// the first update happens once the leader is anywhere else.
		/// </summary>
		private Vector3 mTLOldPos = default(Vector3);

		/// <summary>
		/// Slot beside the leader, recomputed by ComputeAlignmentForce; walking non-leaders are
		/// pulled toward it after steering.
		/// </summary>
		private Vector2 mAllignTargetPos = new Vector2(0f, 0f);

		private bool mIsTeamLeader;

		/// <summary>
		/// Obstacle avoidance is skipped within squared cell distance 4 of this cell, and the
		/// leader's path starts here.
		/// </summary>
		private GridCell mBirthCell = default(GridCell);

		private bool mIsLostTL;

		private Vector2 mBirthPos = default(Vector2);

		private ushort mFaceChgDelay = 0;

		/// <summary>
		/// Lower bound on the speed of the pull toward the alignment slot; for example, a parameter
		/// of 0.5 and a speed of 2 give 1.
		/// </summary>
		private float mAllignTLSpd = 0f;

		/// <summary>
		/// Cap on the speed multiplier applied when walking ends.
		/// </summary>
		private float mEnterMaxSpdRate = 0f;

		/// <summary>
		/// mSpeed is restored to this value once the entry slot is reached.
		/// </summary>
		private float mInitSpeed = 0f;

		/// <summary>
		/// Built only for the leader; it stays null for other members.
		/// </summary>
		private List<Vector2> mPathWorldPosList = null;

		/// <summary>
		/// Set to 1 when emitting ends, so the leader's first target is path element 1, not element
		/// 0.
		/// </summary>
		private int mTL_PathNodeIdx = 0;

		/// <summary>
		/// Debug arrow objects keyed by resource name; UpdateDirDisp creates the dictionary lazily.
		/// </summary>
		private Dictionary<string, GameObject> mDictDirDisp = null;
		/// <summary>
		/// When true, Run returns at once, so there is no movement, no facing change and no z
		/// update.
		/// </summary>
		public bool stopWalk = false;

        public Unit(Transform srcTsf, Transform TLTransform, Transform dstTsf, int PosInSquad, Grid inGrid,float speed,float maxSpeed)
		{
			mInitSpeed = speed;
            ALLIGN_DIS = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_ALLIGN_DIS);
            SQR_WALK_END_DIS = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_SQR_WALK_END_DIS);
            mAllignTLSpd = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_MOVE_TO_ALLIGN_POS_MIN_SPD) * speed;
            OBSTACLE_FORCE_MAX = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_OBSTACLE_FORCE_MAX);
			OBSTACLE_FORCE_RATE = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_OBSTACLE_FORCE_RATE);
			OBSTACLE_FORCE_SQR_MAX = OBSTACLE_FORCE_MAX * OBSTACLE_FORCE_MAX;
            TL_OBSTACLE_FORCE_BY_RATE = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_TL_OBSTACLE_FORCE_BY_RATE);
            TL_PATH_FOLLOW_BY_RATE = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_TL_PATH_FOLLOW_BY_RATE);
            mEnterMaxSpdRate = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_ENTER_MAX_SPD_RATE);
            MOVE_TO_ALLIGN_POS_TIME = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_MOVE_TO_ALLIGN_POS_TIME);
			// 一切相关属性 都从模版表读取
			mAttributes = new BoidAttributes(1f);
			// 出生点
			mTransform = srcTsf;
			// mBirthPos stays in Unity coordinates and later sets the direction of the initial
			// walking velocity.
			mBirthPos = srcTsf.position;

			// 领队信息
			mTLTransform = TLTransform;

			// 目的地信息
			mDstTransfrom = dstTsf;

			// 在队伍中的位置编号
			mPosInSquad = PosInSquad;

			// 对应的寻路地图信息
			mMyPathGrid = inGrid;

			// 阵型状态
			mMyMoveState = SHAPE_STATE_INIT;

			// 移动方向
			mMoveDir = Vector2.zero;

			// 设置领队旧的位置
			mTLOldPos = dstTsf.position;

			// 领队标识
			mIsTeamLeader = false;

			mAttributes.mSpeed = speed;
			mAttributes.mMaxSpeed = maxSpeed;

            //计算出生 格子
            var srcPos = (Vector2)srcTsf.position;
            // srcPos is a local copy, so converting it in place to grid coordinates leaves the
            // transform unchanged; mBirthCell must be set before the leader path below is
            // computed.
            mMyPathGrid.UnityPosToGridPos(ref srcPos);
            mBirthCell = mMyPathGrid.GetCellAtPoint(srcPos);

            // mFaceChgDelay
            mFaceChgDelay = 0;

			// 如果IsTeamLeader是领队
			// 不设置阵型里领队的坐标信息
			// 计算行走的路线信息
			if (PosInSquad == PathTool.TL_POS_IN_SQUAD) {
				// The squared radius is cached because obstacle avoidance compares it with squared
				// distances.
				mAttributes.mCollisionRadius = BoidAttributes.COLLIDE_REDIUS_TL;
				mAttributes.mSqrCollisionRadius = mAttributes.mCollisionRadius * mAttributes.mCollisionRadius;
			
				// 计算领队的路线信息
				computePathCellList_TLOnly ();

				// 标识领队
				mIsTeamLeader = true;
			}
		}

		/// <summary>
		/// Each call advances the unit by Time.fixedDeltaTime worth of movement, except in Steer,
		/// which adds a full velocity per call.
		/// </summary>
		public void Run() 
		{
			if (stopWalk == true)
				return;
			// Taken before moving so that AdjustFaceDir can compare the old and new positions.
			Vector2 oldPosition = mTransform.position;
			// Emiting
			if (mMyMoveState == SHAPE_STATE_EMITING) {
				EmitOneStep ();
			}
			// Walk Start
			else if(mMyMoveState == SHAPE_STATE_WALK) {
				WalkOneStep ();
			}
			// Walk End
			else if (mMyMoveState == SHAPE_STATE_WALK_END) {
				PrepareEnterOneStep ();
			}
			// Enter
			else if (mMyMoveState == SHAPE_STATE_ENTERING) {
				EnterOneStep ();
			}

			if (0 == mFaceChgDelay) {
				PathTool.AdjustFaceDir (mTransform, oldPosition);
				mFaceChgDelay = NO_FACE_CHG_TIME;
			} else {
				mFaceChgDelay--;
			}
            // z follows y, for example y 3.5 gives z 0.035, so depth order tracks vertical
            // position.
            mTransform.SetPositionZ(mTransform.position.y / 100f);
        }

        /// <summary>
        /// Returns the same list object the leader walks, or null for non-leaders.
        /// </summary>
        public List<Vector2> getPathWorldPosList()
        {
            return mPathWorldPosList;
        }

        // Emitting_Stat
        private void EmitOneStep() {
			Vector2 curPos = mTransform.position;

			// 发射的时候的偏移位置
			List<Vector2> targetPosList = PathTool.GenEnteringPosList (mDstTransfrom.position, mTLTransform.position);

			// 当前单位的对
			Vector2 targetPos = targetPosList [mPosInSquad];

			// 当前位置和出生地的向量
			Vector2 cur_src_Pos = mTransform.position - mDstTransfrom.position;
			Vector2 target_src_Pos;
			target_src_Pos.x = targetPos.x - mDstTransfrom.position.x;
			target_src_Pos.y = targetPos.y - mDstTransfrom.position.y;

			// 如果到达重置状态
			if (target_src_Pos.sqrMagnitude >= cur_src_Pos.sqrMagnitude) {
				SetMoveState (SHAPE_STATE_ENTERING);
				mNextTargetPos = mDstTransfrom.position;
				return;
			}

			// 向指定位置移动一步
			float arriveDis = mAttributes.mSpeed * Time.fixedDeltaTime; 
            Vector2 result = Vector2.MoveTowards (curPos, mNextTargetPos, arriveDis);
            mTransform.SetPositionX(result.x);
            mTransform.SetPositionY(result.y);

            // 判定是否移动到了当前位置
            var sqrDis = (mNextTargetPos - result).sqrMagnitude;
            // mArriveDis is compared with a squared distance here, as in IsArrived and the
            // leader's waypoint test.
            if (sqrDis < mAttributes.mArriveDis) {
				mPosition = new Vector2 (mTransform.position.x, mTransform.position.y);
				mVelocity = mPosition - mBirthPos;
				// For example, an offset of (3,4) from the birth point becomes (0.6,-0.8) times
				// mMaxSpeed.
				mVelocity.y = -mVelocity.y;
				mVelocity = mVelocity.normalized * mAttributes.mMaxSpeed;
				SetMoveState (SHAPE_STATE_WALK);

				if (mIsTeamLeader == true) {
					// 沙漏寻路
					mTL_PathNodeIdx = 1;
					mNextTargetPos = mPathWorldPosList [mTL_PathNodeIdx];
				}
			}
		}

		// Walk_State
		// 如果是领队 走沙漏路线
		// 否则走阵型计算的路线
		private void WalkOneStep() {

			// Only when the leader is within reach of its waypoint does the index advance, and
			// that step does not move it.
			if (mIsTeamLeader == true) {
				
				// 判断是否到底路点
				Vector2 dirVec = new Vector2 ();
				dirVec.x = mNextTargetPos.x - mTLTransform.position.x;
				dirVec.y = mNextTargetPos.y - mTLTransform.position.y;
                if (dirVec.sqrMagnitude < mAttributes.mArriveDis)
                {
                    // 路点+1
                    mTL_PathNodeIdx++;
                    // 获得下一个目标
                    mNextTargetPos = mPathWorldPosList[mTL_PathNodeIdx];
                }
				else
				{					
					// 想目标前进一步
					float arriveDis = mAttributes.mSpeed * Time.fixedDeltaTime; 
                // The leader moves from mPosition, set when emitting ended and kept in step with
                // the transform below.
                Vector2 newPosition = Vector2.MoveTowards(mPosition,mNextTargetPos,arriveDis);
                    mPosition = newPosition;
					mTransform.SetPositionX(mPosition.x);
					mTransform.SetPositionY(mPosition.y);
				}	
			}
			else
			{	

				// 取得目标方向
				mMyPathGrid.UnityPosToGridPos(ref mPosition);
				Steer();
				mMyPathGrid.GridPos2UnityPos(ref mPosition);

				mTransform.SetPositionX(mPosition.x);
				mTransform.SetPositionY(mPosition.y);

				Vector2 onlyAllignForce = mAllignTargetPos - mPosition;
				float onlyAllignDis = onlyAllignForce.magnitude;
				// For example, distance 2 and time 0.5 give 4 per second; if mAllignTLSpd is 5 it
				// is used instead, moving 0.1 per 0.02 step.
				float finalSpd = onlyAllignDis / MOVE_TO_ALLIGN_POS_TIME;
				if (finalSpd < mAllignTLSpd) {
					finalSpd = mAllignTLSpd;
				} 
					
				float arriveDis = finalSpd * Time.fixedDeltaTime; 
				Vector2 onlyAllignResult = Vector2.MoveTowards (mPosition,mAllignTargetPos,arriveDis);

				mPosition = onlyAllignResult;
				mTransform.SetPositionX(mPosition.x);
				mTransform.SetPositionY (mPosition.y);
			}

			// 判断是阵型是否到达完成点，进行到下一步
			Vector2 walkEndForce = mDstTransfrom.position - mTLTransform.position;
			// The test uses only leader and destination positions, so every walking member sees
			// the same condition.
			if (walkEndForce.sqrMagnitude < SQR_WALK_END_DIS) {
				SetMoveState (SHAPE_STATE_WALK_END);

				List<Vector2> enterListForce = PathTool.GenEnteringPosList (mDstTransfrom.position, mTLTransform.position);
				mNextTargetPos = enterListForce [mPosInSquad];

				// 如果怪物进入的地点离自己这怪物过远时
				// 怪物将以3倍速进行入位
				Vector2 tsfForce = mTLTransform.position;
				float nextPosDis = (tsfForce - enterListForce [PathTool.TL_POS_IN_SQUAD]).magnitude;
				float myCurDis = (mPosition - mNextTargetPos).magnitude;
				// Ratio of this unit's distance to its slot to the leader's distance to its own
				// slot: with 8 and 2 the ratio is 4, which a cap of 3 lowers. If the leader's
				// distance is 0 the ratio is infinite and is capped; if both are 0 the speed is
				// left alone.
				float adjType = myCurDis / nextPosDis;
				if (myCurDis > nextPosDis) {					
					if (adjType > mEnterMaxSpdRate) {
						adjType = mEnterMaxSpdRate;
					}
					// The boost is undone in PrepareEnterOneStep; on the direct-entry path below,
					// mSpeed keeps it.
					mAttributes.mSpeed *= adjType;
				}

				// 移动时间比领队进入时间过长时
				// 怪物直接进入
				Vector2 myOldPt;
				myOldPt.x = mPosition.x - mDstTransfrom.position.x;
				myOldPt.y = mPosition.y - mDstTransfrom.position.y;
				Vector2 myNewPt;
				myNewPt.x = mNextTargetPos.x - mDstTransfrom.position.x;
				myNewPt.y = mNextTargetPos.y - mDstTransfrom.position.y;
				// A slot farther from the destination than the unit is skipped, and the unit goes
				// straight to entering.
				if (myNewPt.sqrMagnitude > myOldPt.sqrMagnitude) {
					SetMoveState (SHAPE_STATE_ENTERING);
					mNextTargetPos = mDstTransfrom.position;
				}
			} 
		}

		// Walk_End_State
		private void PrepareEnterOneStep()
		{
			// 准备向目标移动
			float arriveDis = mAttributes.mSpeed * Time.fixedDeltaTime; 
			// Moves from the transform position, not from mPosition.
			Vector2 result = Vector2.MoveTowards ((Vector2)mTransform.position, mNextTargetPos, arriveDis);
			mTransform.SetPositionX( result.x );
			mTransform.SetPositionY (result.y );

			// Here mArriveDis is compared with an unsquared distance.
			float dis = Vector2.Distance (result, mNextTargetPos);
			if (dis < mAttributes.mArriveDis) {
				// 设置进入状态
				SetMoveState (SHAPE_STATE_ENTERING);
				mNextTargetPos = mDstTransfrom.position;
				mAttributes.mSpeed = mInitSpeed;
			}
		}

		// Enter State
		private void EnterOneStep()
		{
			// 准备向目标移动
			float arriveDis = mAttributes.mSpeed * Time.fixedDeltaTime; 
			Vector2 result = Vector2.MoveTowards ((Vector2)mTransform.position, mNextTargetPos, arriveDis);
			mTransform.SetPositionX(result.x );
			mTransform.SetPositionY (result.y );
		}

		public void SetMoveState(int stat)
		{
			mMyMoveState = stat;
		}

		public bool IsArrived()
		{
			// The Vector3 difference includes z, which Run sets from y, so arrival also depends on
			// the z gap.
			if ((mDstTransfrom.position - mTransform.position).sqrMagnitude < mAttributes.mArriveDis) {
				return true;
			}

			return false;
		}



		/// <summary>
		/// Adds the forces to velocity, clamps the velocity to mMaxSpeed, and adds it to mPosition,
		/// which the caller must already have converted to grid coordinates.
		/// </summary>
		public void Steer() 
		{
			// Update our position, based on our current velocity and the 
			// force we're feeling at the moment.

            // Accumulate all of the influencing forces
            Vector2 force = AccumulateSteeringForces();

            mAcceleration = mAcceleration + force;
			mVelocity = mVelocity + mAcceleration;

			// Don't let us cheat!
			if(mVelocity.magnitude > mAttributes.mMaxSpeed) 
			{
				mVelocity.Normalize();
				mVelocity = mVelocity * mAttributes.mMaxSpeed;
			}
			mPosition = mPosition + mVelocity;

			// forces are applied to the acceleration, so that they will last for
			// only one cycle. Once we've applied here, we'll want to zero it out so 
			// they do not accidentally continue into the next movement update cycle
			mAcceleration = Vector2.zero;
		}

		private Vector2 ComputeDirVecFollowForce(Grid g) 
		{
			Vector2 power = g.GetDirVecForPoint (mPosition);
			// A zero field vector stays zero, because Unity's Normalize sets too-small vectors to
			// zero.
			power.Normalize ();
			return power;
		}

		/// <summary>
		/// Finds, among blocked neighbour cells whose rectangles overlap the unit's collision box,
		/// the push vector from the nearest point on a cell to the unit, and keeps the shortest.
		/// Inside the collision radius that vector becomes its unit direction divided by the
		/// squared distance, so closer obstacles push harder.
		/// </summary>
		private Vector2 CalculateObstacleAvoidanceSteeringForce()
		{
			Vector2 result = new Vector2 (0f, 0f);
			// 当前位置
			GridCell currCell = mMyPathGrid.GetCellAtPoint (mPosition);

			// 在出生点圆圈内的，不考虑障碍
			int row_off = currCell.mRow - mBirthCell.mRow; 
			int col_off = currCell.mCol - mBirthCell.mCol; 
			// For example, 2 rows and 0 columns give 4 and avoidance is still skipped, while 2
			// rows and 1 column give 5 and it runs.
			float sqrDis = row_off * row_off + col_off * col_off ; 

			if (sqrDis <= 4) {
				return result;
			}
				
			// 寻找附近有阻挡的
			List<GridCell> blockNeighborCells = mMyPathGrid.GetBlockedNeighborCells (currCell,6);
			int blockCellCount = blockNeighborCells.Count ();

		    // 转圈算法来算出推动力
			float ObstacleX_Min =  mPosition.x - mAttributes.mCollisionRadius;
			float ObstacleX_Max = mPosition.x + mAttributes.mCollisionRadius;
			float ObstacleY_Min = mPosition.y - mAttributes.mCollisionRadius;
			float ObstacleY_Max = mPosition.y + mAttributes.mCollisionRadius;

			float cellSize = Grid.MAP_TILE_SIZE;
			Vector2 minObstaclePower = Vector2.zero;
			for (int j = 0; j < blockCellCount;j++)
			{
				GridCell checkCell = blockNeighborCells [j];


				// 障碍范围
				float look_X_Min = cellSize * checkCell.mCol;
				float look_X_Max = look_X_Min + cellSize;
				
				float look_Y_Min = cellSize * checkCell.mRow;
				float look_Y_Max = look_Y_Min + cellSize;
				// 四个角碰撞
				bool ifPointInX = (ObstacleX_Min >= look_X_Min && ObstacleX_Min <= look_X_Max) 
					|| (ObstacleX_Max >= look_X_Min && ObstacleX_Max <= look_X_Max);
				bool ifPointInY = (ObstacleY_Min >= look_Y_Min && ObstacleY_Min <= look_Y_Max) 
					|| (ObstacleY_Max >= look_Y_Min && ObstacleY_Max <= look_Y_Max);
				
				// 中间交叉碰撞
				bool ifXInRange = (look_X_Min > ObstacleX_Min) && (look_X_Max < ObstacleX_Max);
				bool ifYInRange = (look_Y_Min > ObstacleY_Min) && (look_Y_Max < ObstacleY_Max);

				// 包围盒
				bool ifXContainRange = (ObstacleX_Min <= look_X_Min) && (ObstacleX_Max >= look_X_Max) 
					&& (ObstacleY_Min <= look_Y_Min) && (ObstacleY_Max >= look_Y_Max);

				if (ifXContainRange || (ifPointInX && ifPointInY) 
					|| (ifPointInX && ifYInRange) || (ifPointInY && ifXInRange))
				{

		    		// 找出障碍中心点到自己的力量推动向量
					Vector2 nearestPoint = Vector2.zero;
					// Clamps the unit's centre into the cell rectangle to get the cell's nearest
					// point.
					nearestPoint.x = Mathf.Min (Mathf.Max (look_X_Min, mPosition.x), look_X_Max);
					nearestPoint.y = Mathf.Min (Mathf.Max (look_Y_Min, mPosition.y), look_Y_Max);

					Vector2 obstaclePower = mPosition - nearestPoint;
					
					
					// A cell containing the unit's centre gives a zero vector, which this test
					// treats as no candidate yet.
					if (minObstaclePower.sqrMagnitude == 0) {
						minObstaclePower = obstaclePower;
					} else if (obstaclePower.sqrMagnitude < minObstaclePower.sqrMagnitude) {
						minObstaclePower = obstaclePower;
					}

				}
			}

			// 归一化 & 范围判定
			if (minObstaclePower.sqrMagnitude > 0) {
				float curSqrDistance = minObstaclePower.sqrMagnitude;
				if (curSqrDistance < mAttributes.mSqrCollisionRadius) {
					// For example, a distance of 0.5 gives squared 0.25 and a push of length 4; a
					// vector at or beyond the radius is returned unscaled.
					minObstaclePower = minObstaclePower.normalized / curSqrDistance;
				}
			}

			return minObstaclePower;
		}

		/// <summary>
		/// Always returns zero; its effect is to update mAllignTargetPos and mTLOldPos, and no
		/// update happens when the leader's x exceeds 99 or the leader has not moved.
		/// </summary>
		private Vector2 ComputeAlignmentForce()
		{
			if (mIsTeamLeader == true) {
				return Vector2.zero;
			}
			// 计算队伍里队形的力
			// 取得上一帧x位置
			Vector3 oldLeaderPos = mTLOldPos;

			// 取得本帧x位置
			Vector3 currentLeaderPos = mTLTransform.position;

            if (currentLeaderPos.x > 99)
            {
                return Vector2.zero;
            }

			if (oldLeaderPos == currentLeaderPos) {
				return Vector2.zero;
			}

			// 计算偏离值
			Vector3 leaderOffset = currentLeaderPos - oldLeaderPos;
			Vector3 targetDir;

			// 原点
			Vector3 centerPoint = mTransform.position;

			// 角度
			Quaternion rotation = Quaternion.AngleAxis (90, Vector3.forward);

			// 偏移点位
			targetDir = rotation * leaderOffset;
			targetDir.Normalize ();

			// 相当于leader 原先的点
			Vector3 afterMoveVec = targetDir + currentLeaderPos;

			// 0 在距离上面什么也不做
			mAllignTargetPos = (Vector2)Vector3.MoveTowards (currentLeaderPos, afterMoveVec, ALLIGN_DIS * (mPosInSquad - PathTool.TL_POS_IN_SQUAD));

			// Stored only after the target is computed, so the next call measures movement since
			// this update.
			mTLOldPos = currentLeaderPos;

			return Vector2.zero;
		}

		/// <summary>
		/// The obstacle push comes first and gets up to 0.3 of mMaxForce, and the direction-field
		/// force fills what is left of mMaxForce, so the obstacle push takes priority.
		/// </summary>
		private Vector2 AccumulateSteeringForces()
		{
		    Vector2 totalForce = new Vector2 (0f, 0f);

			bool ifInBlock = mMyPathGrid.IsObjInBlockCell(mTransform);
			if (ifInBlock == false) {
                var force = CalculateObstacleAvoidanceSteeringForce();
                force *= OBSTACLE_FORCE_RATE;
                var max = OBSTACLE_FORCE_SQR_MAX;
                var max2 = OBSTACLE_FORCE_MAX;
                if (force.sqrMagnitude > OBSTACLE_FORCE_SQR_MAX)
                {
                    force = force.normalized * OBSTACLE_FORCE_MAX;
                }
                // For example, with mMaxForce 1, an obstacle push of 0.3 leaves 0.7 for a unit
                // direction vector.
                AccumulateForce(force, ref totalForce, mAttributes.mMaxForce*0.3f);
			} 

			Vector2 desire_ForceDir = ComputeDirVecFollowForce(mMyPathGrid);
			AccumulateForce (desire_ForceDir, ref totalForce, mAttributes.mMaxForce);

			// + Alignment behavior
			ComputeAlignmentForce ();

			return totalForce;
		}

		// 计算进行到尽头
		private bool AccumulateForce(Vector2 inForceToAdd, ref Vector2 inTotalForces, float inMaximumMagnitude) 
		{		
			// 计算为剩余
			float magnitudeToAdd = inForceToAdd.magnitude;

			// 计算剩余的推动力还有多少
			float magnitudeRemaining = inMaximumMagnitude - inTotalForces.magnitude;

			bool retVal = magnitudeToAdd < magnitudeRemaining;

			if (!retVal) 
			{
				inForceToAdd.Normalize();
				inForceToAdd *= magnitudeRemaining;

			}

			inTotalForces = inTotalForces + inForceToAdd;

			return retVal;
		}
			
		// Used by Steer: Computes the force to steer toward a given velocity
		private Vector2 ComputeForceToSteerToVelocity(Vector2 inDesiredVelocity) 
		{
			Vector2 result = inDesiredVelocity;
			result -= mVelocity;

			// Get the ratio of our current velocity and the desired velocity
			// so we can slow down if we must
			float velocityRatio = result.magnitude / inDesiredVelocity.magnitude;

			// Clamp velocityRatio to the range 0..1
			velocityRatio = Math.Max(0.0f, Math.Min(1.0f, velocityRatio));

			result.Normalize();
			result *= (mAttributes.mMaxForce * velocityRatio);
			return result;
		}

		/// <summary>
		/// Needs mBirthCell to be set; the destination is converted to grid coordinates before its
		/// cell is looked up.
		/// </summary>
		private void computePathCellList_TLOnly() 
		{
			// 获取目标单位
			Vector2 destPos = mDstTransfrom.position;
			mMyPathGrid.UnityPosToGridPos (ref destPos);
		
			// 取得单位周围的Cell位置信息
			GridCell destCell = mMyPathGrid.GetCellAtPoint (destPos);

			// 计算出当前单位的路径
			mPathWorldPosList = mMyPathGrid.generatePath (mBirthCell, destCell);
		}

		// ===== Debug Func =====
		public void DestroyAllDirDisp()
		{
			if (mDictDirDisp == null) {
				return;
			}

			foreach (var item in mDictDirDisp.Values) {
				UnityEngine.GameObject.Destroy (item);
			}
			mDictDirDisp.Clear ();
		}

		private void HideDirDisp(string iconName)
		{
			if (mDictDirDisp == null) {
				return;
			}

			if (mDictDirDisp.ContainsKey (iconName) == false) {
				return;
			}

			var currObj = mDictDirDisp [iconName];
			UnityEngine.GameObject.Destroy (currObj);

			mDictDirDisp.Remove (iconName);
		}

		/// <summary>
		/// Y is flipped and the vector scaled by 5; the arrow's x scale becomes that length. A zero
		/// vector returns early and leaves any existing arrow unchanged.
		/// </summary>
		private void UpdateDirDisp(string iconName, Vector2 power)
		{
			power.y = -power.y;
			power *= 5f;

			if (mDictDirDisp == null) {
				mDictDirDisp = new Dictionary<string, GameObject> ();
			}

			if (power.sqrMagnitude == 0) {
				return;
			}

			GameObject goPower;
			// establish parent-child relationship
			if (mDictDirDisp.ContainsKey (iconName) == false) {
				goPower  = new GameObject ();
				goPower.transform.SetParent (mTransform);

				// align child to parent
				goPower.transform.localPosition = Vector3.zero;

				// child also needs a renderer, with an arrow material (I use sprite in my game)
				goPower.layer = 9;
				SpriteRenderer sr = goPower.AddComponent<SpriteRenderer>();
				Texture2D tmpTex = Resources.Load(iconName) as Texture2D;
				Rect textureRect = new Rect(0,0,tmpTex.width,tmpTex.height);
				// A pivot at the left middle makes the arrow start at the unit and grow in the
				// direction it points.
				Vector2 center = new Vector2(0f, 0.5f);
				sr.sprite = Sprite.Create(tmpTex,textureRect,center);


				mDictDirDisp[iconName] = goPower; 
			} else {
				goPower = mDictDirDisp [iconName];
			}

			// Vector2.Angle gives 0 to 180 degrees, so the sign is taken from y.
			float angleDeg = Vector2.Angle (Vector2.right, power);
			if (power.y < 0) {
				angleDeg = -angleDeg;
			}

			goPower.transform.localEulerAngles = new Vector3 (0f, 0f, angleDeg);
			goPower.transform.localScale = new Vector3 (power.magnitude, 1f, 1f);
		}

	}
}
