// Stand-in for the NGUI plug-in's widgets: colours, sprite names, 2D sprites, label text and the
// anchor offset are kept as plain values; there is no art, so nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);

	public virtual void MakePixelPerfect()
	{
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset;
}
