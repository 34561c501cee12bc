using UnityEngine;

namespace Game
{
	public class Vector2Ext
	{
		public Vector2Ext()
		{
		}

		/// <summary>
		/// Returns the angle in degrees between /from/ and /to/
		/// </summary>
		public static float Angle(Vector2 from, Vector2 to)
		{
			float angle = Vector2.Angle(from, to);

			// Vector2.Angle is unsigned (0 to 180). The sign comes from the
			// turn direction relative to from.
			if(from.x * to.y - from.y * to.x < 0)
			{
				angle = -angle;
			}
			return angle;
		}

		public static float Angle(Vector2 from, Vector3 to)
		{
			// The z of to is ignored.
			float angle = Vector2.Angle(from, new Vector2(to.x, to.y));
			if(from.x * to.y - from.y * to.x < 0)
			{
				angle = -angle;
			}
			return angle;
		}
	}
}
