/*
 * Drags the object horizontally with the mouse, keeping the grab offset, limiting local x to -2.8
 * to 2.8 and holding local y at 0 and z at -0.01.
 */
using UnityEngine;

public class TelescopeViewMove : MonoBehaviour {

	private Vector3 screenPoint;
	
	private Vector3 offset;

	bool BtnOn;

	void OnMouseDown()
	{
		BtnOn = true;

		screenPoint = Camera.main.WorldToScreenPoint(transform.position);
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
			
			// The world position is set first and then read back in local space, so the clamp uses
			// the parent's axes. A drag to local x 3.5 stops at 2.8.
			transform.position = cursorPosition;
			
			Vector3 localpos = transform.localPosition;

			localpos.x = Mathf.Clamp(transform.localPosition.x,-2.8f,2.8f);

			localpos.y = 0.0f;
			
			localpos.z = -0.01f;
			
			transform.localPosition = localpos;

		}		
	}
}
