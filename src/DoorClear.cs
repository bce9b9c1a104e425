/*
 * Relays a door animation's end, via SendMessage, to the object tagged GameManager, which is found
 * at Start.
 */
using UnityEngine;

public class DoorClear : MonoBehaviour {

	private GameObject GM					;

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager") ;
	}


	public void DoorAnimeEnd()
	{
		GM.SendMessage("DoorAnimeEnd") ;
	}
}
