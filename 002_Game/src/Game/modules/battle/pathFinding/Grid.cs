/*
 * Builds a flow field over an isometric tile grid and follows it to produce routes and distances
 * toward one exit cell. The first constructor only stores the row and column counts and the block
 * list, and sets the static tile sizes. The second constructor copies those from it, builds the
 * cells, puts the exit at a transform's position, unblocks blocked cells around it and runs
 * GenerateDirVec. GenerateDirVec spreads cost outward breadth-first and leaves each reached cell a
 * unit step toward the exit. Callers convert positions with UnityPosToGridPos, look up cells with
 * GetCellAtPoint, then call GetDistance or generatePath, which both walk those steps.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.battle.pathFinding {
	public class Grid {
		/// <summary>
		/// Shared by every grid and set only by the first constructor, so one must run before any
		/// conversion or before the second constructor.
		/// </summary>
		public static int MAP_TILE_WIDTH;
		public static int MAP_TILE_HEIGHT;
		public static int MAP_TILE_SIZE;
		
		public int mNumRows;
		public int mNumColumns;
		public List<GridCell> mEntranceCells = new List<GridCell>();
		public List<GridCell> mExitCells = new List<GridCell>();
		public List<GridCell> mBlockedCells = new List<GridCell>();
		/// <summary>
		/// Flat row-major block flags: entry k belongs to row k / mNumColumns, column k %
		/// mNumColumns.
		/// </summary>
		public List<bool> mRawBlockData;
		public float mPixelWidth;
		public float mPixelHeight;
		public float mHalfPixelHeight;
		public float mHalfPixelWidth;
		/// <summary>
		/// The vertical pixel offset that UnityPosToGridPos adds, half the grid's height in
		/// tile-height units.
		/// </summary>
		public float mHalfGridPixelHeight;
		public float mWorldWidth;
		public float mWorldHeight;
		public float mHalfWorldHeight;
		public float mHalfWorldWidth;
		/// <summary>
		/// Indexed [row, col] and allocated only by InitMembers, so a grid made by the first
		/// constructor has no cells.
		/// </summary>
		public GridCell[,] mGridCells;
		
		/// <summary>
		/// Stores sizes and the block list only; it builds no cells and no flow field.
		/// </summary>
		public Grid( int inNumRows, int inNumCols, List<bool> blockData ) {
			MAP_TILE_WIDTH = (int)DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_MAP_TILE_WIDTH);
			MAP_TILE_HEIGHT = (int)DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_MAP_TILE_HEIGHT);
			MAP_TILE_SIZE = (int)DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_MAP_TILE_SIZE);
			mNumColumns = inNumCols;
			mNumRows = inNumRows;
			mRawBlockData = blockData;
		}
		
		/// <summary>
		/// The block list is the same reference as srcGrid's, but the cells are new, so unblocking
		/// cells here leaves the source list unchanged.
		/// </summary>
		public Grid( Grid srcGrid, Transform dstTsf ) {
			mNumColumns = srcGrid.mNumColumns;
			mNumRows = srcGrid.mNumRows;
			mRawBlockData = srcGrid.mRawBlockData;
			InitMembers();
			
			// The z coordinate is dropped; only x and y decide the exit cell.
			Vector2 tlPos = new Vector2(dstTsf.position.x,dstTsf.position.y);
			UnityPosToGridPos(ref tlPos);
			GridCell targetGridCell = GetCellAtPoint( tlPos );
			this.mExitCells.Add(targetGridCell);
			
			// With range 4 this scans a 9 by 9 square, up to 80 cells, and clears the blocked ones
			// so the flood in GenerateDirVec can leave the exit.
			List<GridCell> nbGridCells = GetBlockedNeighborCells( targetGridCell, 4 );//顶点旁边八方格子
			int nbCnt = nbGridCells.Count();
			for( int i = 0; i < nbCnt; i++ ) {
				GridCell nbCell = nbGridCells[i];
				nbCell.mbIsBlocked = false;
			}
			
			// Must run after the exit is added and its surroundings unblocked, because the flood
			// starts from mExitCells and skips blocked cells.
			GenerateDirVec();
		}
		
		/// <summary>
		/// Squared cell distances used by hasBarrier. With 18, an offset of (4,1) gives 17 and
		/// counts as near, while (3,3) gives 18 and does not.
		/// </summary>
		public static int SQR_NEAR_BEGIN_CELL_DIS = 18;
		public static int SQR_NEAR_END_CELL_DIS = 8;
		/// <summary>
		/// World sizes are pixels divided by 100. The cell array is then filled from the flat block
		/// list, which must not hold more than mNumRows * mNumColumns entries.
		/// </summary>
		void InitMembers( ) {
			mPixelWidth 	   = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_SCENE_PIXEL_WIDTH);
			mPixelHeight       = DirVecPathFindUtil.GetPara(DirVecPathFindUtil.PARA_NAME_SCENE_PIXEL_HEIGHT);
			mHalfPixelHeight   = mPixelHeight / 2;
			mHalfPixelWidth    = mPixelWidth / 2;
			mWorldWidth        = mPixelWidth / 100;
			mWorldHeight       = mPixelHeight / 100;
			mHalfWorldHeight   = mWorldHeight / 2;
			mHalfWorldWidth    = mWorldWidth / 2;
			
			// Computed in integer arithmetic before the float store, so an odd product truncates:
			// 41 rows of height 25 give 1025 / 2 = 512.
			mHalfGridPixelHeight = mNumRows * Grid.MAP_TILE_HEIGHT / 2;
			
			mGridCells = new GridCell[mNumRows, mNumColumns];
            for (int i = 0; i < mNumRows; ++i) {
                for (int j = 0; j < mNumColumns; ++j) {
                    mGridCells[i, j] = new GridCell(i, j);
                }
            }
			
			int count = mRawBlockData.Count;
			for( int i = 0; i < count; i++ ) {
				int row = i / mNumColumns;
				int col = i % mNumColumns;
				mGridCells[row,col].mbIsBlocked = mRawBlockData[i];
			}
		}
		
		/// <summary>
		/// Turns world units into pixels, flips y around the grid's half height, then applies the
		/// isometric transform. Each axis is scaled by the tile height so GetCellAtPoint can divide
		/// it back out. Example with width 100, height 50 and 40 rows (offset 1000): world (1, 0)
		/// gives x 100 and y 1000, so i = 20 + 1 = 21 and j = 20 - 1 = 19. The result (1050, 950)
		/// maps to column 21, row 19.
		/// </summary>
		public void UnityPosToGridPos ( ref Vector2 UnityPos ) {   //屏幕中心点为0,0,向右为X,向上为Y
			float x = UnityPos.x * 100;
			float y = this.mHalfGridPixelHeight - UnityPos.y * 100;
			float i = y / Grid.MAP_TILE_HEIGHT + x / Grid.MAP_TILE_WIDTH;
            float j = y / Grid.MAP_TILE_HEIGHT - x / Grid.MAP_TILE_WIDTH;
			UnityPos.x = i * Grid.MAP_TILE_HEIGHT;	//交由GetCellAtPoint方法。根据世界坐标除以格子大小得到格子索引投影
			UnityPos.y = j * Grid.MAP_TILE_HEIGHT; 
		}
		
		/// <summary>
		/// Inverse of UnityPosToGridPos up to scale. The vertical offset uses mNumRows, as the
		/// forward transform does.
		/// </summary>
		public void GridPos2UnityPos ( ref Vector2 GridPos ) {
			float i = GridPos.x / Grid.MAP_TILE_HEIGHT;
            float j = GridPos.y / Grid.MAP_TILE_HEIGHT;
            float x = i * Grid.MAP_TILE_WIDTH / 2 - j * Grid.MAP_TILE_WIDTH / 2;
            float y = i * Grid.MAP_TILE_HEIGHT / 2 + j * Grid.MAP_TILE_HEIGHT / 2;
			GridPos.x = x / 100;
			GridPos.y = (mNumRows * Grid.MAP_TILE_HEIGHT / 2 - y) / 100;
		}
		
		/// <summary>
		/// Takes fractional indices, x as column and y as row, and reverses UnityPosToGridPos.
		/// Column 21, row 19 gives x = 1050 - 950 = 100 and y = 525 + 475 = 1000, then (1000 -
		/// 1000) / 100 = 0, so world (1, 0). Adding 0.5 to each index yields a cell centre.
		/// </summary>
		public void GridIdx2UnityPos ( ref Vector2 GridIdx ) {
			float i = GridIdx.x;
            float j = GridIdx.y;
            float x = i * Grid.MAP_TILE_WIDTH / 2 - j * Grid.MAP_TILE_WIDTH / 2;
            float y = i * Grid.MAP_TILE_HEIGHT / 2 + j * Grid.MAP_TILE_HEIGHT / 2;
			GridIdx.x = x / 100;
			GridIdx.y = (mNumRows * Grid.MAP_TILE_HEIGHT / 2 - y) / 100;
		}
		
		/// <summary>
		/// Because GetCellAtPoint clamps, a transform outside the grid reports the nearest edge
		/// cell's flag.
		/// </summary>
		public bool IsObjInBlockCell( Transform tsf ){
			Vector2 pos=tsf.position;
			UnityPosToGridPos(ref pos);
			GridCell cell = GetCellAtPoint(pos);
			return cell.mbIsBlocked;
		}
		
		/// <summary>
		/// Returns the distance/cost of travelling from one cell to another
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <returns></returns>
		float ComputeCost( GridCell inFrom, GridCell inTo ) {
			if( inFrom.mRow == inTo.mRow && inFrom.mCol == inTo.mCol) {
				return 0;
			}
			
			float result = inFrom.mCost;
			
			if( inFrom.mRow == inTo.mRow || inFrom.mCol == inTo.mCol ) {
				result++;
			} else {
				result += (float)Math.Sqrt(2);
			}
			
			/// <summary>
			///爬坡消耗
			/// </summary>
			if( inFrom.mRow > inTo.mRow ) {
				result -= 0.02f;
			}
			return result;
		}
		
		/// <summary>
		/// Skips cells out of bounds, blocked cells, and cells already marked, that is, dequeued by
		/// GenerateDirVec.
		/// </summary>
		void AddCellIfValid( int inRow, int inColumn, List<GridCell> ioGridCellList) {
			if( inColumn >= 0 && inColumn < mNumColumns && inRow >= 0 && inRow < mNumRows ) {
				GridCell theGridCell = mGridCells[inRow,inColumn];
				if( theGridCell.mbIsBlocked == false && theGridCell.mbIsMarked == false) {
					ioGridCellList.Add(theGridCell);
				}
			}
		}
		void AddCellIfNotBlock( int inRow, int inColumn, List<GridCell> ioGridCellList) {
			if( inColumn >= 0 && inColumn < mNumColumns && inRow >= 0 && inRow < mNumRows ) {
				GridCell theGridCell = mGridCells[inRow,inColumn];
				if( theGridCell.mbIsBlocked == false ) {
					ioGridCellList.Add(theGridCell);
				}
			}
		}
		void AddCellIfBlock( int inRow, int inColumn, List<GridCell> ioGridCellList) {
			if( inColumn >= 0 && inColumn < mNumColumns && inRow >= 0 && inRow < mNumRows ) {
				GridCell theGridCell = mGridCells[inRow,inColumn];
				if( theGridCell.mbIsBlocked == true) {
					ioGridCellList.Add(theGridCell);
				}
			}
		}
		
		/// <summary>
		/// Returns up to eight surrounding cells. Because marked cells are excluded, a cell that
		/// GenerateDirVec has finished is never updated again.
		/// </summary>
		List<GridCell> GetNeighborCells( GridCell inCell ) {
			List<GridCell> result = new List<GridCell>();
			
			for (int i = -1; i < 2; ++i) {
				for (int j = -1; j < 2; ++j) {
					if( i == 0 && j == 0) {
						continue;
					}
					
					AddCellIfValid( inCell.mRow + j, inCell.mCol + i, result);
				}
			}
			
			return result;
		}
		/// <summary>
		/// Takes the whole (2·Range+1)² square minus the centre, keeps only unblocked cells, and
		/// ignores the marks.
		/// </summary>
		public List<GridCell> GetNeighborCellsExt( GridCell inCell, int Range ) {
			List<GridCell> result = new List<GridCell>();
			int nBegin = -1 * Range;
			for (int i = nBegin; i <= Range; ++i) {
				for (int j = nBegin; j <= Range; ++j) {
					if (i == 0 && j == 0) {
						continue;
					}
					
					AddCellIfNotBlock( inCell.mRow + j, inCell.mCol + i, result);
				}
			}
			
			return result;
		}
		/// <summary>
		/// The loops step by 2, so only the four diagonal neighbours (row ±1, col ±1) are checked.
		/// </summary>
		public List<GridCell> GetBlockedNeighborCells_4Side( GridCell inCell ) {
			List<GridCell> result = new List<GridCell>();
			for (int i = -1; i < 2; i += 2) {
				for (int j = -1; j < 2; j += 2) {
					AddCellIfBlock( inCell.mRow + j, inCell.mCol + i, result);
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the blocked cells in the (2·Range+1)² square around inCell, not counting inCell
		/// itself.
		/// </summary>
		public List<GridCell> GetBlockedNeighborCells( GridCell inCell, int Range ) {
			List<GridCell> result = new List<GridCell>();
			int nBegin = -1 * Range;
			for (int i = nBegin; i <= Range; ++i) {
				for (int j = nBegin; j <= Range; ++j) {
					if (i == 0 && j == 0) continue;					
					AddCellIfBlock( inCell.mRow + j, inCell.mCol + i, result);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Breadth-first flood from the exits. Each cell is enqueued once, guarded by
		/// mIsEverInOpenList, and marked when dequeued, so its cost can only be lowered by cells
		/// dequeued before it. Each lowering also points its flow direction at that cell as a
		/// (column, row) step with components in -1..1. Blocked cells and cells the flood cannot
		/// reach get no new direction.
		/// </summary>
		public void GenerateDirVec() {
			Queue<GridCell> openQueue = new Queue<GridCell>();
			int exitCellCnt = mExitCells.Count();
			for( int i = 0; i < exitCellCnt; i++) {
				GridCell currentCell = mExitCells[i];
				// Any later step costs at least 1 - 0.02, so this zero is never replaced.
				currentCell.mCost = 0f;
				openQueue.Enqueue( currentCell );
				currentCell.mIsEverInOpenList = true;
			}
			
			while( openQueue.Count() > 0 ) {
				GridCell currentCell = openQueue.Dequeue();
				currentCell.mbIsMarked = true;
				
				List<GridCell> neighborCells = GetNeighborCells(currentCell);
				exitCellCnt = neighborCells.Count();
				for( int i = 0; i < exitCellCnt; i++ ) {
					GridCell neighborCell = neighborCells[i];
					float currentCellCost = ComputeCost( currentCell, neighborCell);
					if( neighborCell.mIsEverInOpenList == false ) {
						neighborCell.mIsEverInOpenList = true;
						openQueue.Enqueue( neighborCell );
					}
					// Enqueueing and cost lowering are separate: a neighbour already in the queue
					// can still get a cheaper cost and new direction from a later source.
					if( currentCellCost < neighborCell.mCost) {
						neighborCell.mCost = currentCellCost;
						neighborCell.mFlowDirection = new Vector2(currentCell.mCol - neighborCell.mCol,
							currentCell.mRow - neighborCell.mRow);
					}
				}
			}
		}
		
		public void Render() {
		}
		
		/// <summary>
		/// Both axes are divided by the tile height, the scale UnityPosToGridPos writes.
		/// Out-of-range points clamp to edge cells; -30 truncates to 0 before the Max.
		/// </summary>
		public GridCell GetCellAtPoint( Vector2 inPosition ) {
			int row = Math.Max( 0, (int)(inPosition.y / Grid.MAP_TILE_HEIGHT));
			int col = Math.Max( 0, (int)(inPosition.x / Grid.MAP_TILE_HEIGHT));
			row = Math.Min( row, mNumRows - 1);
			col = Math.Min( col, mNumColumns - 1);
			return mGridCells[row,col];
		}

		/// <summary>
		/// No bounds check; callers must pass valid indices.
		/// </summary>
		public GridCell GetCell(int row, int col){
			return mGridCells[row,col];
		}
		
		/// <summary>
		/// Expects a point already in grid space from UnityPosToGridPos, not a world position.
		/// </summary>
		public Vector2 GetDirVecForPoint( Vector2 inPoint ) {
			GridCell gridCell = GetCellAtPoint(inPoint);
			return gridCell.mFlowDirection;
		}
		
		
		/// <summary>
		/// Measures the route along flow directions from a transform's cell to the first exit cell,
		/// in world units.
		/// </summary>
		public float GetDistance( Transform tsf ) {
			float distance = 0f;
			GridCell dstCell = mExitCells[0];
			Vector2 tlPos=tsf.position;
			UnityPosToGridPos(ref tlPos);
			GridCell srcCell = GetCellAtPoint( tlPos );
			// A start cell with no direction is only acceptable if it is the exit itself;
			// otherwise nearby cells are searched.
			bool isFind = srcCell.mFlowDirection.magnitude > 0 || srcCell == dstCell;
			// Steps outward up to five cells along row and column offsets and stops at the first
			// cell that has a nonzero direction.
			for( int i = 1; i < 6 && !isFind; i++) {
				for( int row = -1; row <= 1; row++ ) {
					int tempRow = srcCell.mRow + row * i;
					if( tempRow < 0 || tempRow > mNumRows - 1) {
						continue;
					}
					for( int col = -1; col <= 1; col++) {
						int tempCol = srcCell.mCol + col * i;
						if( tempCol < 0 || tempCol > mNumColumns - 1 ) {
							continue;
						}
						srcCell = GetCell(tempRow, tempCol);
						if( srcCell.mFlowDirection.magnitude > 0 ) {
							isFind = true;
							break;
						}
					}
					if( isFind == true ) {
						break;
					}
				}
				if( isFind == true ) {
					break;
				}
			}
			if( srcCell.mFlowDirection.magnitude == 0 ) {
				Extensions.LogError("No road out!");
			}
			
			bool findPath = false;
			// Walks at most 1000 steps, each adding 1 for a straight step or √2 for a diagonal
			// one, and stops when the exit is reached.
			for( int count = 0; count < 1000; count++ ) {
				if( srcCell.mCol == dstCell.mCol && srcCell.mRow == dstCell.mRow ) {
					findPath = true;
					break;
				}
				distance += srcCell.mFlowDirection.magnitude;
				// The flow vector holds the column step in x and the row step in y.
				srcCell = GetCell(srcCell.mRow + (int)srcCell.mFlowDirection.y,
					srcCell.mCol + (int)srcCell.mFlowDirection.x);
			}
			if( findPath == false ) {
				Extensions.LogError("Path not find");
			}
			// Converts from cell steps to world units. Three straight and two diagonal steps
			// (5.828) with a tile size of 64 give 5.828 × 64 / 100 ≈ 3.73.
			distance = distance * MAP_TILE_SIZE / 100;
			return distance;
		}
		
		/// <summary>
		/// Passes column + 0.5 and row + 0.5 to GridIdx2UnityPos, so the result is the cell's
		/// centre in world units.
		/// </summary>
		public Vector2 getCellCenterPos_World( GridCell cell ) {
			Vector2 pos=new Vector2();
			pos.x = cell.mCol + 0.5f;
			pos.y = cell.mRow + 0.5f;
			GridIdx2UnityPos(ref pos);
			return pos;
		}
		
		/// <summary>
		/// Follows flow directions from the free cell nearest srcCell until endCell is reached. It
		/// then thins the cell list and converts it to world points. The walk stops early if
		/// endCell is unreachable, and an empty list is returned if getNearstRoadCell returns null.
		/// </summary>
		public List<Vector2> generatePath( GridCell srcCell, GridCell endCell ) {
			// The start is always a cell other than srcCell, chosen from its 5 by 5 surroundings
			// even if srcCell itself is free.
			GridCell nearstRoadCell = getNearstRoadCell( srcCell );
			if( nearstRoadCell == null ) {
				return new List<Vector2>();
			}
			List<Vector2> pathPoolDataA = new List<Vector2>();
			
			List<GridCell> pointCellsList = new List<GridCell>();
			pointCellsList.Add(nearstRoadCell);
			
			int currentCell_Row = nearstRoadCell.mRow;
			int currentCell_Col = nearstRoadCell.mCol;
			
			
			//利用向量场生成路径
			while( currentCell_Row != endCell.mRow ||
			      currentCell_Col != endCell.mCol ) {
				GridCell currentCell = GetCell(currentCell_Row, currentCell_Col);
				if( currentCell.mFlowDirection == Vector2.zero ) {
					break;
				}
				currentCell_Row = currentCell_Row + (int)currentCell.mFlowDirection.y;
				currentCell_Col = currentCell_Col + (int)currentCell.mFlowDirection.x;
				pointCellsList.Add(GetCell(currentCell_Row, currentCell_Col));
			}
			
			//每格GridCell中心点需要包含其上所有阻挡格子，从轮子触碰范围中剔除
			processBuildBlockCell( ref pointCellsList );
			//首尾相连，连线上的点剔除
			removeLineMiddle( ref pointCellsList );
			
			//合并直线路径，减少拐点
			pointCellsList = genMoreDirectLinePath( pointCellsList );
			//差值增大障碍物边缘的压力
			pathPoolDataA  = processObstaclePresure( pointCellsList );
			
			return pathPoolDataA;
		}
		
		//差值增大障碍物边缘的压力
		private List<Vector2> processObstaclePresure( List<GridCell> cellList ) {
			List<Vector2> renturnList = new List<Vector2>();
			int cnt = cellList.Count;
			GridCell firstCell = cellList[0];
			GridCell lastCell = cellList[cnt-1];
			//first cell
			Vector2 pos ;
			pos = new Vector2 ();
			pos.x = firstCell.mCol+0.5f;
			pos.y = firstCell.mRow+0.5f;
			GridIdx2UnityPos(ref pos);
			renturnList.Add(pos);
			//middle cell
			for (int i = 1; i <= cnt-2; i++) {
				GridCell cell = cellList[i];
				Vector2 tempPos;
				tempPos = new Vector2 ();
				tempPos.x = cell.mCol+0.5f;
				tempPos.y = cell.mRow+0.5f;
				GridIdx2UnityPos(ref tempPos);
				renturnList.Add(tempPos);
			}
			//last cell
			Vector2 endPos ;
			endPos = new Vector2 ();
			endPos.x = lastCell.mCol+0.5f;
			endPos.y = lastCell.mRow+0.5f;
			GridIdx2UnityPos(ref endPos);
			renturnList.Add(endPos);
			
			return renturnList ;
		}
		
		//每格GridCell中心点需要包含其上所有阻挡格子，从轮子触碰范围中剔除
		private void processBuildBlockCell( ref List<GridCell> cellList ) {
			List<int> rmList = new List<int>();
			GridCell firstCell = cellList[0];
			int cnt = cellList.Count;
			for (int i = 1; i <= cnt-2; i++) {
				GridCell cell = cellList[i];
				int disSqr = (cell.mCol-firstCell.mCol)*(cell.mCol-firstCell.mCol);
				disSqr += (cell.mRow-firstCell.mRow)*(cell.mRow-firstCell.mRow);
				if(disSqr<=18){
					rmList.Add(i);
				}
			}
			cnt = rmList.Count;
			for (int i = cnt-1; i >=0; i--) {
				cellList.RemoveAt(rmList[i]);
			}
		}
		
		
		
		/// 合并直线路径，减少拐点
		private List<GridCell> genMoreDirectLinePath( List<GridCell> cellList ) {
			if(cellList.Count <= 2)
				return cellList;
			
			int cellCnt = cellList.Count;
			GridCell firstCell = cellList[0];
			GridCell lastCell = cellList[cellCnt-1];
			
			List<GridCell> retList = new List<GridCell>();
			retList.Add(cellList[0]);
			
			int startCellIndex = 0;
			int endCellIndex = startCellIndex + 2;
			while (endCellIndex <= cellCnt-1) {
				GridCell startCell = cellList[startCellIndex];
				GridCell endCell = cellList[endCellIndex];
				
				if( hasBarrier(startCell, endCell, firstCell, lastCell) == true ) {
					GridCell endCell_New = cellList[endCellIndex-1];
					retList.Add(endCell_New);
					startCellIndex = endCellIndex - 1;
					endCellIndex = startCellIndex + 2;
				} else {
					endCellIndex++;
				}
			}
			retList.Add(lastCell);
			return retList;
		}
		
		//首尾相连，连线上的点剔除
		private void removeLineMiddle( ref List<GridCell> cellList ) {
			if(cellList.Count <= 2)
				return;
			
			int cellCnt = cellList.Count;
			int currentIndex = cellCnt - 1;
			int nextIndex = cellCnt - 2;
			int nexnextIndex = cellCnt - 3;
			
			/*
				 * 如果CellA(row,col), CellB(row,col), CellC(row,col), CellD(row,col)中
				 * CellA与CellB或CellC在同一直线上。则去掉该B,如果B和C在同一直线上，则去掉C
				 *  D-->C-->B->A
				 */
			List<int> rmList = new List<int>();
			while( nexnextIndex >= 0 ) {
				GridCell currentCell = cellList[currentIndex];
				GridCell nextCell = cellList[nextIndex];
				GridCell nexnextCell = cellList[nexnextIndex];
				// The same-column test comes first so the slope below never divides by a zero
				// column difference between the anchor and the next cell.
				if( currentCell.mCol == nextCell.mCol ) {
					if( nexnextCell.mCol == currentCell.mCol ) {
						rmList.Add(nextIndex);
						nextIndex--;
						nexnextIndex--;
					}
					else {
						currentIndex = nextIndex;
						nextIndex--;
						nexnextIndex--;
					}
				} else {
					float slopeA = (float)(nextCell.mRow - currentCell.mRow) / (nextCell.mCol - currentCell.mCol);
					float slopeB = (float)(nexnextCell.mRow - currentCell.mRow) / (nexnextCell.mCol - currentCell.mCol);
					// Example: anchor (5,5), next (4,4) and the one after (3,3) give slopes of 1
					// and 1, so (4,4) is marked.
					if( slopeA == slopeB ) {
						rmList.Add(nextIndex);
						nextIndex--;
						nexnextIndex--;
					} else {
						currentIndex = nextIndex;
						nextIndex--;
						nexnextIndex--;
					}
				}
			}
			cellCnt = rmList.Count;
			// Marked indices were added in strictly falling order, so removing them in list order
			// shifts none still waiting.
			for (int i = 0; i < cellCnt; i++) {
				int rmIndex = rmList[i];
				cellList.RemoveAt(rmIndex);
			}
		}
		
		// 两格子是否有阻挡
		/// <summary>
		/// 两个目标格子是否有阻挡，在阻挡附近总是有杂波，通过 firstCell,lastCell 剔除
		/// </summary>
		/// <returns><c>true</c>, if barrier was hased, <c>false</c> otherwise.</returns>
		/// <param name="startCell">Start cell.</param>
		/// <param name="endCell">End cell.</param>
		/// <param name="firstCell">First cell.</param>
		/// <param name="lastCell">Last cell.</param>
		private bool hasBarrier(GridCell startCell, GridCell endCell, GridCell firstCell, GridCell lastCell) {
			Vector2 delCell_f;
			bool isNearFirst = false;
			bool isNearLast = false;
			bool primaryDirIsX = true;
			int distCol = Math.Abs(startCell.mCol-endCell.mCol);
			int distRow = Math.Abs(startCell.mRow-endCell.mRow);
			
			Vector2 startPos = new Vector2();
			startPos.x = startCell.mCol + 0.5f;
			startPos.y = startCell.mRow + 0.5f;
			Vector2 endPos = new Vector2();
			endPos.x = endCell.mCol + 0.5f;
			endPos.y = endCell.mRow + 0.5f;
			
			// The same-column case gets its own loop, since the line's slope would be infinite.
			// Here x steps along the rows and y holds the fixed column.
			if(startPos.x == endPos.x) {
				int step = startPos.y<endPos.y ? 1:-1;
				float x = startPos.y + step;
				float y = startPos.x;
				// The sum of distances equals the span only while the sample lies between the two
				// endpoints. Centres at n + 0.5 stepped by 1 stay exact in float, so the equality
				// holds.
				while( Math.Abs(startPos.y-endPos.y) == Math.Abs(startPos.y - x) + Math.Abs(endPos.y - x) ) {							
					int i = (int)Math.Floor(y);
					int j = (int)Math.Floor(x);
					
					delCell_f.x = i - firstCell.mCol;
					delCell_f.y = j - firstCell.mRow;
					isNearFirst = delCell_f.sqrMagnitude < SQR_NEAR_BEGIN_CELL_DIS;
					
					delCell_f.x = i - lastCell.mCol;
					delCell_f.y = j - lastCell.mRow;
					isNearLast = isNearFirst || delCell_f.sqrMagnitude < SQR_NEAR_END_CELL_DIS;
					
					if( GetCell(j, i).mbIsBlocked && !isNearLast ) {
						return true;
					}
					
					x += step;
				}
				return false;
			}
			
			// Stepping along the longer axis samples one point per cell in that direction; y = kx
			// + b or x = (y - b) / k gives the other coordinate.
			primaryDirIsX = distCol > distRow;
			float k = (endPos.y - startPos.y) / (endPos.x - startPos.x);
			float b = startPos.y - k*startPos.x;
			
			if( primaryDirIsX ) {
				int step = startPos.x<endPos.x ? 1:-1;
				float x = startPos.x + step;
				while( Math.Abs(startPos.x-endPos.x) == Math.Abs(startPos.x - x) + Math.Abs(endPos.x - x) ) {
					float y = k*x+b;
					
					int i = (int)Math.Floor(x);
					int j = (int)Math.Floor(y);
					
					delCell_f.x = i - firstCell.mCol;
					delCell_f.y = j - firstCell.mRow;
					isNearFirst = delCell_f.sqrMagnitude < SQR_NEAR_BEGIN_CELL_DIS;
					
					delCell_f.x = i - lastCell.mCol;
					delCell_f.y = j - lastCell.mRow;
					isNearLast = isNearFirst || delCell_f.sqrMagnitude < SQR_NEAR_END_CELL_DIS;
					
					if( GetCell(j, i).mbIsBlocked && !isNearLast ) {
						return true;
					}
					x += step;
				}
			}
			else {
				int step = startPos.y<endPos.y ? 1:-1;
				float y = startPos.y + step;
				while( Math.Abs(startPos.y-endPos.y) == Math.Abs(startPos.y - y) + Math.Abs(endPos.y - y) ) {
					float x = (y-b)/k;
					
					int i = (int)Math.Floor(x);
					int j = (int)Math.Floor(y);
					
					delCell_f.x = i - firstCell.mCol;
					delCell_f.y = j - firstCell.mRow;
					isNearFirst = delCell_f.sqrMagnitude < SQR_NEAR_BEGIN_CELL_DIS;
					
					delCell_f.x = i - lastCell.mCol;
					delCell_f.y = j - lastCell.mRow;
					isNearLast = isNearFirst || delCell_f.sqrMagnitude < SQR_NEAR_END_CELL_DIS;
					
					if( GetCell(j, i).mbIsBlocked && !isNearLast ) {
						return true;
					}
					y += step;
				}				
			} 
			return false;
		}
		
		/// <summary>
		/// Scans offsets from (-2,-2) to (2,2), columns in the outer loop, skipping srcCell and
		/// cells off the grid. It returns the first unblocked cell in scan order, so a corner two
		/// cells away can come before an adjacent cell. It returns null when none is free.
		/// </summary>
		private GridCell getNearstRoadCell( GridCell srcCell ) {
			for (int i = -2; i <= 2; i++) {
				for (int j = -2; j <= 2; j++) {
					if( i==0 && j==0)
						continue;
					int col = srcCell.mCol + i;
					int row = srcCell.mRow + j;
					if (col < 0 || row < 0 || col >= mNumColumns || row >= mNumRows)
						continue;
					GridCell nbCell = GetCell(row,col);
					if( !nbCell.mbIsBlocked ) {
						return nbCell;
					}
				}
			}
			return null;
		}
	}
}
