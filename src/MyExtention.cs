/*
 * Lets any component show or hide its whole game object in one call.
 */
using UnityEngine;

public static class MyExtention
{
	public static void SetActive(this Component component, bool active)
	{
		component.gameObject.SetActive(active);
	}
}
