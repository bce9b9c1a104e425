/*
 * Passes an AnimationEnd call on to the assigned GM_First's PenFallAnimeEnd.
 */
using UnityEngine;

public class PenFallAnimation : MonoBehaviour
{
		#region
		public GM_First gm;

		public void AnimationEnd()
		{
			gm.PenFallAnimeEnd();
		}
		#endregion

}
