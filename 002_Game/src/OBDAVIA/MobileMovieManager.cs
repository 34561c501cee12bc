using UnityEngine;
using System.Collections;

namespace OBDAVIA
{
	/// <summary>
	/// MobileMovieManager component issues the native decode event at the end of every frame while enabled.
	/// </summary>
	public class MobileMovieManager : MonoBehaviour
	{
		public static MobileMovieManager Instance;

		void Awake()
		{
			Instance = this;
		}

		void OnDestroy()
		{
			Instance = null;
		}

		void OnEnable ()
		{
			StartCoroutine ("DecodeCoroutine");
		}
		
		void OnDisable ()
		{
			StopCoroutine ("DecodeCoroutine");
		}

		// Forcely decode each frame
		IEnumerator DecodeCoroutine()
		{
			while (true)
			{
				yield return new WaitForEndOfFrame();
				GL.IssuePluginEvent(7);
			}
		}
	}
}
