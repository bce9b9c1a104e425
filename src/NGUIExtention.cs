using UnityEngine;

public static class NGUIExtention
{
	/// <summary>
	/// Sets only the alpha of the widget's colour.
	/// </summary>
	public static void SetColor(this UIWidget widget, float alpha)
	{
		Color color = widget.color;
		color.a = alpha;
		widget.color = color;
	}
}
