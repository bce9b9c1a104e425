/*
 * Lets the player drag the object sideways along local x from 0 to 2.65 while a text sprite fades
 * in with the distance. At 2.65 dragging stops for good and the text is fully shown.
 */
using UnityEngine;

public class SumahoMove : MonoBehaviour
{
	private Vector3 screenPoint;
	
	private Vector3 offset;

	bool BtnOn;

	Vector3 Pos;

	public GM_Latter gm;
	
	public SpriteRenderer SumahoText;

	void Start()
	{
		// The starting local y and z are kept so each drag can restore them.
		Pos = transform.localPosition;
	}
	
	void OnMouseDown()
	{
		BtnOn = true;
		
		screenPoint = Camera.main.WorldToScreenPoint(transform.position);
		// The offset keeps the grab point under the cursor, so the object does not jump to center
		// on the cursor.
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z + 1f));
	}
	
	void OnMouseUp()
	{
		BtnOn = false;
	}
	
	void OnMouseDrag()
	{
		if(BtnOn)
		{
			Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;

			transform.position = cursorPosition;

			Vector3 localpos = transform.localPosition;

			localpos.x = Mathf.Clamp(transform.localPosition.x,0,2.65f);

			// Alpha is x divided by 2.65, so x 1.325 gives half-opaque text.
			SumahoText.color = new Color(1,1,1,localpos.x/2.65f);
			localpos.y = Pos.y;
			localpos.z = Pos.z;

			transform.localPosition = localpos;
			
			// Exact equality holds because Clamp returns the bound itself once the drag passes it.
			// Turning the collider off stops further mouse events.
			if(localpos.x == 2.65f)
			{
				GetComponent<Collider2D>().enabled = false;
				BtnOn = false;

				SumahoText.color = new Color(1,1,1,1);
			}
		}

	}
}
