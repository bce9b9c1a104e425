/*
 * Swaps the sprite to down while pressed and back to up on release; Unity only sends OnMouseDown
 * and OnMouseUp to an object that has a collider.
 */
using UnityEngine;

public class BtnChange : MonoBehaviour
{

	[SerializeField]
	private Sprite down							;
	[SerializeField]
	private Sprite up							;
	private SpriteRenderer btn					;



	private void Start()
	{
		btn = gameObject.GetComponent<SpriteRenderer>() ;
	}

	private void OnMouseDown()
	{
		btn.sprite = down ;
	}

	private void OnMouseUp()
	{
		btn.sprite = up ;
	}
}
