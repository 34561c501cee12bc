using UnityEngine;

namespace game.modules.battle.pathFinding
{
    public class GridCell
    {
        // row & col start from zero
        public int mRow;
        public int mCol;
        public bool mbIsBlocked;
        public bool mbIsEntance;
        public bool mbIsExit;

        // DisToDest - the cost of reaching the destination from this point on the flow field
        public float mCost;

        // If this cell has been seen by dijkstra
        public bool mbIsMarked;

        // Direction a unit should walk in at this point
        public Vector2 mFlowDirection;

        /** the gridcell is ever in the openlist */
        public bool mIsEverInOpenList;

        /// <summary>
        /// A new cell is open, not an exit or entrance, with infinite cost until the search reaches
        /// it.
        /// </summary>
        public GridCell(int row, int col)
        {
            // Initially an unobstructed tile
            mRow = row;
            mCol = col;
            mbIsBlocked = false;
            mbIsEntance = false;
            mbIsExit = false;

            // MaxValue marks the cell as not yet reached, so any real path cost is lower.
            mCost = float.MaxValue;

            mbIsMarked = false;

            mFlowDirection = new Vector2(0, 0);
            this.mIsEverInOpenList = false;
        }
    }
}
