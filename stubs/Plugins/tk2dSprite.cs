// Stand-in for the 2D Toolkit sprite: it keeps the name of the sprite it was set to.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string spriteName { get; private set; }

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}
