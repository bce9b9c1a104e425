/*
 * On start, shows the text after "st" in the scene name on a label; "st12" shows "12".
 */
using UnityEngine;

public class NoChange : MonoBehaviour {

	[SerializeField]
	UILabel Nums;

	void Start()
	{
		if(Application.loadedLevelName.Substring(0,2) == "st")
		{
			Nums.text = Application.loadedLevelName.Substring(2);
		}
	}
}
