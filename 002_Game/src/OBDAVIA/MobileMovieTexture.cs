using UnityEngine;

namespace OBDAVIA
{
	/// <summary>
	/// Movie texture component registered for Lua; OnFinished is the delegate Lua builds for it.
	/// </summary>
	public class MobileMovieTexture : MonoBehaviour
	{
		public delegate void OnFinished(MobileMovieTexture sender);
	}
}
