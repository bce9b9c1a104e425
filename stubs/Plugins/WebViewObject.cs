// Stand-in for the WebViewObject plug-in (an in-app browser): it keeps its callback, page and
// margins, and prints the page it loads and each change of visibility.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> callback;
	public string url { get; private set; }
	public int top { get; private set; }
	public bool visible { get; private set; }

	public void Init(Action<string> cb)
	{
		callback = cb;
	}

	public void LoadURLWithData(string url)
	{
		this.url = url;
		Engine.Print("web: " + url);
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		this.top = top;
	}

	public void SetVisibility(bool v)
	{
		visible = v;
		Engine.Print("web visible: " + (v ? "true" : "false"));
	}
}
