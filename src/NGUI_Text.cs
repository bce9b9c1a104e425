/*
 * Returns an entry from a one-element array, so only index 0 is in range.
 */
using UnityEngine;

public class NGUI_Text : MonoBehaviour {
		string[] Linetext = new string[]{string.Empty};

		public string Line(int no)
		{
			return Linetext[no];
		}
}
