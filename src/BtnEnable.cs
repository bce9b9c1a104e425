/*
 * While pressed, shows the btn renderer and shrinks num to the down scale (0.85 by default); on
 * release it hides btn and restores the up scale. Either reference may be left unset.
 */
using UnityEngine;

public class BtnEnable : MonoBehaviour
{
	[SerializeField]
	private SpriteRenderer btn					;
	[SerializeField]
	private SpriteRenderer num					;

	public float down	= 0.85f	;
	public float up		= 1.0f	;

	private void Start ()
	{

	}

	private void OnMouseDown()
	{
		if(btn != null)btn.enabled = true ;
		if(num != null)num.transform.localScale = new Vector3(down,down,1) ;
	}

	private void OnMouseUp()
	{
		if(btn != null)btn.enabled = false ;
		if(num != null)num.transform.localScale = new Vector3(up,up,1) ;
	}
}
