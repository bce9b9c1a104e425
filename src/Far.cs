 /*
  * Serializable set of scene references, grouped under letter-tagged sections, that Unity fills
  * from the Inspector; it holds no logic, so any behavior lives in code reading these fields.
  */
 using UnityEngine;

[System.Serializable]
public class Far
{
	//B:
	public SpriteRenderer livingBox;

	//G:
	public GameObject TV;
	public Collider2D GoBtn4;

	//F:
	public Collider2D BG1DoorTenkey;

	//C:
	public Collider2D GoBtn3;
	public Collider2D BG2DoorTenkey;

	//Y:
	public Collider2D GoBtn6;

	//AC:
	public Collider2D Carpet;
	public Collider2D UnderDoor;
	public SpriteRenderer BG3BG;
	public Sprite[] BG3BGSprite;

	//H:
	public Collider2D GoBtn5;
	public SpriteRenderer ReizoukoLock;

	//U:
	public Collider2D BG4DoorTenkey;

	//Q:
	public GameObject Bath,SteamObj;
	public SpriteRenderer BG5bg;
}
