/*
 * Stores a sample size and returns each input from Update unchanged.
 */
using UnityEngine;

namespace game.modules.battle.pathFinding {
	class Smoother {
		public int mSampleSize;
		public Smoother( int inSampleSize )
		{
			mSampleSize = inSampleSize;
		}
		
		public Vector2 Update( Vector2 inValue )
		{
			return inValue;
		}
	}
}
