// Stand-ins for the ad and promotion plug-ins (AdManager, AdEscapeBaner, ActPackage) and the
// install checker: nothing is shown, each call prints "ad: METHOD PLACE".
using UnityEngine;

public class AdManager : MonoBehaviour
{
	static void Print(string method, string place = null)
	{
		Engine.Print("ad: " + method + (place == null ? string.Empty : " " + place));
	}

	public void BannerShow(string place) { Print("BannerShow", place); }
	public void BannerHide(string place) { Print("BannerHide", place); }
	public void RectangleShow(string place) { Print("RectangleShow", place); }
	public void RectangleHide(string place) { Print("RectangleHide", place); }
	public void MoreAppShow() { Print("MoreAppShow"); }
	public void NendInterstitialShow() { Print("NendInterstitialShow"); }
	public void GoodAdShow() { Print("GoodAdShow"); }
}

public class AdEscapeBaner : MonoBehaviour
{
	public void AdEscapeBanerCreate() { Engine.Print("ad: AdEscapeBanerCreate"); }
	public void Hide() { Engine.Print("ad: Hide"); }
}

public class ActPackage : MonoBehaviour
{
	/// <summary>There is nothing to promote, so the package asks for no display.</summary>
	public bool EnableDisplay()
	{
		Engine.Print("ad: EnableDisplay");
		return false;
	}

	public void Display() { Engine.Print("ad: Display"); }
}

public class InstallCheckPlugin
{
}
