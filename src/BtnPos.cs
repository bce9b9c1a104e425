/*
 * At Start, moves this object to Btn's world position.
 */
using UnityEngine;

public class BtnPos : MonoBehaviour
{

	[SerializeField]
	private GameObject Btn						;

	// Use this for initialization
	void Start ()
	{
		gameObject.transform.position = Btn.transform.position ;
	}
}
