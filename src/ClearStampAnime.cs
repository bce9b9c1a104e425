/*
 * Plays the stamp sound, then the default clip of the Rectangle Animation.
 */
using UnityEngine;

public class ClearStampAnime : MonoBehaviour
{
	[SerializeField]
	private Animation Rectangle	;

	public void PlayCameraQuake()
	{
		AudioController.Play("レクタングル判子");

		Rectangle.Play() ;
	}
}
