 /*
  * Inspector-assigned references to a toolbar object, two labels and a frame.
  */
 using UnityEngine;

[System.Serializable]
public class UI
{
	public GameObject Toolbar_T;
	public UILabel Loading;
	public UILabel LoadingText;
	public UI2DSprite RectangleFrame;
}
