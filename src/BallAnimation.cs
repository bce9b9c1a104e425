/*
 * Forwards an animation's end to SlingshotBallAnimeEnd on the assigned gm field.
 */
using UnityEngine;

public class BallAnimation : MonoBehaviour
{
	public	GM_First gm;
		
	public void AnimationEnd()
	{
		gm.SlingshotBallAnimeEnd() ;
	}
}
